/*
 * Pairs a number J with a text L, and ToString returns L, so wherever the object is turned into a
 * string it shows its text; that text is null until L is set.
 */
using System.Windows.Forms;
using SelbeZo;

namespace A
{
    public sealed class OI
    {
        private int number = 0;

        private string text;

        public int J
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }
        public string L
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
        public override string ToString()
        {
            return L;
        }
    }
}
