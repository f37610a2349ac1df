/*
 * Pairs a ControllableData item with its control settings, held as plain get/set properties: a
 * decimal I, an On flag and R, G, B integers.
 */
namespace SelbeZo.Output.Data
{
    public class ControlData
    {
        private ControllableData luminaire;
        private decimal i = 0;
        private bool on = true;
        private int r = 255;
        private int g = 255;
        private int b = 255;

        /// <summary>
        /// This reads through luminaire, so Luminaire must be set before Name is read.
        /// </summary>
        public string Name
        {
            get { return luminaire.Name; }
        }

        public ControllableData Luminaire
        {
            get { return luminaire; }
            set { luminaire = value; }
        }

        public decimal I
        {
            get { return i; }
            set { i = value; }
        }

        public bool On
        {
            get { return on; }
            set { on = value; }
        }

        public int R
        {
            get { return r; }
            set { r = value; }
        }

        public int G
        {
            get { return g; }
            set { g = value; }
        }

        public int B
        {
            get { return b; }
            set { b = value; }
        }
    }
}
