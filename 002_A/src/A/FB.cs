/*
 * Holds plain node records, each pairing a node type with an integer index, and groups a list of
 * them under a group index of its own. Every property stores and returns values as given, with no
 * checks.
 */
using System;
using System.Collections.Generic;

using SelbeZo.Data;
using VirtualNodeEntry = A.PX;

namespace A
{
    public sealed partial class PX
    {
        private VirtualNodeType m_nodeType;
        private int m_index;

        public PX(VirtualNodeType nodeType, int index)
        {
            this.m_nodeType = nodeType;
            this.m_index = index;
        }

        public VirtualNodeType NodeType
        {
            get { return this.m_nodeType; }
            set { this.m_nodeType = value; }
        }

        public int Index
        {
            get { return this.m_index; }
            set { this.m_index = value; }
        }
    }

    public sealed class VirtualNodeGroup
    {
        private int m_index;
        /// <summary>
        /// Starts null because the constructor leaves it unset, so callers must assign Nodes before
        /// adding to or reading from it.
        /// </summary>
        private List<VirtualNodeEntry> m_nodes;

        public VirtualNodeGroup() { }

        public int Index
        {
            get { return this.m_index; }
            set { this.m_index = value; }
        }

        public List<VirtualNodeEntry> Nodes
        {
            get { return this.m_nodes; }
            set { this.m_nodes = value; }
        }
    }
}
