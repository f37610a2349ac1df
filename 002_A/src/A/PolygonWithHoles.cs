/*
 * HJ keeps an ordered list of QJ vertices, each holding only an integer Index, and CopyFrom fills
 * that list from another HJ.
 */
using System;
using System.Collections.Generic;
using PolygonWithHoles = A.HJ;
using Vertex = A.HJ.QJ;


namespace A
{
    public sealed partial class HJ
    {
        private List<Vertex> vertices;

        public HJ()
        {
            this.vertices = new List<Vertex>();
        }

        public List<Vertex> Vertices
        {
            get
            {
                return this.vertices;
            }
        }

        /// <summary>
        /// Appends a new QJ with the same Index for each source vertex, without clearing this list
        /// first. Copying into a non-empty polygon keeps the old vertices ahead of the new ones.
        /// Passing this instance itself throws, because the list grows while it is being
        /// enumerated.
        /// </summary>
        public void CopyFrom(PolygonWithHoles source)
        {
            using (List<Vertex>.Enumerator enumerator = source.Vertices.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Vertex original = enumerator.Current;
                    Vertex copy = new Vertex();
                    copy.Index = original.Index;
                    this.Vertices.Add(copy);
                }
            }
        }

        public sealed partial class QJ
        {
            private int index;

            public QJ()
            {
            }

            public int Index
            {
                get
                {
                    return this.index;
                }
                set
                {
                    this.index = value;
                }
            }
        }

    }
}
