/*
 * Extends PJ so that after the base stores a value for IP, AP or either SP overload, a refresh
 * runs only when the new value differs by more than a tolerance from the last value that triggered
 * one. Refreshes find the plane through PP.JM.EM(QP) and call FX, UM or PX on it, doing nothing
 * when no plane comes back; ZC replaces the single lookup with a group lookup and repeats the call
 * for each member index. LuminaireGroupEvents carries one int index for event handlers.
 */
using System.Windows.Forms;
using System;

namespace A
{
    /// <summary>
    /// this class contains an option with the corresponding lighting value
    /// </summary>
    public class OC : PJ
    {
        /// <summary>
        /// The -1 start means the first IP assignment refreshes unless it lies within 0.01 of -1:
        /// assigning 0 gives |0 - (-1)| = 1, which exceeds 0.01.
        /// </summary>
        private float intensityHistory = -1.0f;
        /// <summary>
        /// AP uses an integer tolerance of 2, measured from the last value that refreshed, so small
        /// steps add up: from 10, assigning 12 does nothing (difference 2), then 14 refreshes
        /// (difference 4) and becomes the new reference.
        /// </summary>
        private int rotationHistory = -1;
        /// <summary>
        /// Starts empty, so the first array SP refreshes for any non-empty array because the
        /// lengths differ.
        /// </summary>
        private float[] contourHistory = new float[0];

        public override float IP
        {
            get
            {
                return base.IP;
            }
            set
            {
                base.IP = value;
                if (Math.Abs(value - this.intensityHistory) > 0.01)
                {
                    // The refresh runs before the history is updated, so if it throws, the old
                    // reference stays and the next assignment tries again.
                    this.UpdateLuminotechnicalValues();
                    this.intensityHistory = value;
                }
            }
        }

        public override int AP
        {
            get
            {
                return base.AP;
            }
            set
            {
                base.AP = value;
                if (Math.Abs(value - this.rotationHistory) > 2)
                {
                    this.UpdateLuminotechnicalValues();
                    this.rotationHistory = value;
                }
            }
        }

        public override void SP(float[] values)
        {
            base.SP(values);

            bool flag = false;
            if (this.contourHistory.Length != values.Length)
            {
                flag = true;
            }
            else
            {
                for (int i = 0; i < this.contourHistory.Length; i++)
                {
                    if (Math.Abs(this.contourHistory[i] - values[i]) > 0.01f)
                    {
                        flag = true;
                        break;
                    }
                }
            }

            if (flag)
            {
                this.UpdateLuminotechnicalValues();
                // Keeps a copy of the caller's array, so later changes to that array do not
                // change the stored history.
                this.contourHistory = (float[])values.Clone();
            }
        }

        public override void SP(int index, float value)
        {
            base.SP(index, value);
            // An index past the stored history refreshes every time but does not grow the array,
            // so repeated calls at that index keep refreshing until an array SP stores a longer
            // history.
            if (index >= this.contourHistory.Length)
            {
                this.UpdateLuminotechnicalValues();
            }
            else if (Math.Abs(this.contourHistory[index] - value) > 0.01f)
            {
                this.UpdateLuminotechnicalValues();
                this.contourHistory[index] = value;
            }
        }
        /// <summary>
        /// updates the euluminotechnical values
        /// </summary>
        public virtual void UpdateLuminotechnicalValues()
        {
            // A missing plane is skipped silently; only the lookup by QP decides which plane is
            // touched.
            OS objPlane = PP.JM.EM(this.QP);
            if (objPlane != null)
            {
                objPlane.FX();
            }
        }
        public virtual void UpdatePlane()
        {
            OS objPlane = PP.JM.EM(this.QP);
            if (objPlane != null)
            {
                objPlane.UM();
            }
        }
        public virtual void UpdateLightDistributionChart()
        {
            OS objPlane = PP.JM.EM(this.QP);
            if (objPlane != null)
            {
                objPlane.PX();
            }
        }

        // The names the rest of the program uses; they hand on to the refreshes above.
        public void RP()
        {
            this.UpdateLuminotechnicalValues();
        }

        public void TP()
        {
            this.UpdatePlane();
        }

    }


    /// <summary>
    /// class containing a group
    /// </summary>
    public sealed class ZC : OC
    {
        /// <summary>
        /// updates the eulu values
        /// </summary>
        public override void UpdateLuminotechnicalValues()
        {
            // If ZM returns null or something other than TD, the as cast yields null and no plane
            // is refreshed; members whose EM lookup fails are skipped while the rest still run.
            TD group = PP.JM.ZM(this.QP) as TD;
            if (group != null)
            {
                foreach (int index in group.D)
                {
                    OS objPlane = PP.JM.EM(index);
                    if (objPlane != null)
                    {
                        objPlane.FX();
                    }
                }
            }
        }

        public override void UpdatePlane()
        {
            TD group = PP.JM.ZM(this.QP) as TD;
            if (group != null)
            {
                foreach (int index in group.D)
                {
                    OS objPlane = PP.JM.EM(index);
                    if (objPlane != null)
                    {
                        objPlane.UM();
                    }
                }
            }
        }

        public override void UpdateLightDistributionChart()
        {
            TD group = PP.JM.ZM(this.QP) as TD;
            if (group != null)
            {
                foreach (int index in group.D)
                {
                    OS objPlane = PP.JM.EM(index);
                    if (objPlane != null)
                    {
                        objPlane.PX();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Class to handle event related to luminaire group
    /// </summary>
    public sealed class LuminaireGroupEvents : EventArgs
    {
        private int index;
        /// <summary>
        /// CTOR
        /// </summary>
        public LuminaireGroupEvents(int index)
        {
            this.index = index;
        }
        /// <summary>
        /// gets the group index
        /// </summary>
        public int luminaireIndex
        {
            get
            {
                return this.index;
            }
        }
    }
}
