/*
 * Keeps a list of QC items and a float D. L scans the list on each read and returns the largest W;
 * it returns 0 when the list is empty or every W is at most 0, because the scan starts at 0.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelbeZo;

namespace A
{
    public sealed partial class ZI
    {
        private float factor;
        /// <summary>
        /// J hands out this same list, so callers add and remove items directly and L sees those
        /// changes on its next read.
        /// </summary>
        private System.Collections.Generic.List<QC> items = new System.Collections.Generic.List<QC>();
        public System.Collections.Generic.List<QC> J
        {
            get
            {
                return items;
            }
        }
        public float L
        {
            get
            {
                float num = 0f;
                using (System.Collections.Generic.List<QC>.Enumerator enumerator = items.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        QC current = enumerator.Current;
                        if (current.W > num)
                        {
                            num = current.W;
                        }
                    }
                }
                return num;
            }
        }
        public float D
        {
            get
            {
                return factor;
            }
            set
            {
                factor = value;
            }
        }

    }
}
