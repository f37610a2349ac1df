/*
 * EJ pairs a name with a NodeType. Both are set once by the constructor and exposed read-only, so
 * an instance never changes after it is built.
 */
using System;
using SelbeZo.Data;

namespace A
{
    public sealed class EJ
    {
        private string name;

        private NodeType type;

        public EJ(string name, NodeType type)
        {
            this.name = name;
            this.type = type;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public NodeType Type
        {
            get
            {
                return this.type;
            }
        }

    }
}
