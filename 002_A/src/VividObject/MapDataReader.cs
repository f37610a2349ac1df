/*
 * Derives a licensing machine code and defines two classes of light settings. MachineLockedLicense
 * hashes, in a fixed order, a machine key string, the base machine code, a constant string and the
 * system directory, using one lazily created SHA1 instance. The key string comes from the first
 * non-empty of three registry reads, with a constant string as the last fallback. PJ holds a
 * number, an enabled flag, an intensity, a selection flag, a three-element float colour, a colour
 * temperature and a list of floats. JJ extends PJ with a TimeSpan rotation and a separate default
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LogicNP.CryptoLicensing;
using VividConfig;

namespace VividObject
{
    internal sealed class MachineLockedLicense : CryptoLicense
    {
        private static System.Security.Cryptography.SHA1 sha1;

        public override byte[] GetLocalMachineCode()
        {
            byte[] baseCode = base.GetLocalMachineCode();
            string machineKey = "";

            machineKey = Convert.ToString(Microsoft.Win32.Registry.GetValue(Strings.Get(35845), Strings.Get(35946), ""));
            // Each fallback runs only when the previous source gave null or an empty string.
            if (machineKey == null || machineKey == "") machineKey = RegistrySettings.ReadValue(RegistryArea.Application, Strings.Get(35969), Strings.Get(35946));
            if (machineKey == null || machineKey == "") machineKey = RegistrySettings.ReadDefaultValue(RegistryArea.Application, Strings.Get(35969), Strings.Get(35946));
            if (machineKey == null || machineKey == "") machineKey = Strings.Get(36032);

            // The order of the four parts is part of the code: reordering them or changing any
            // part changes the 20-byte SHA1 result, and a licence bound to the earlier code no
            // longer matches.
            List<byte> data = new List<byte>(System.Text.Encoding.ASCII.GetBytes(machineKey));
            data.AddRange(baseCode);
            data.AddRange(System.Text.Encoding.ASCII.GetBytes(Strings.Get(36035)));
            data.AddRange(System.Text.Encoding.ASCII.GetBytes(Environment.SystemDirectory));
            return MachineLockedLicense.Sha1.ComputeHash(data.ToArray());
        }

        public static System.Security.Cryptography.SHA1 Sha1
        {
            get
            {
                // Created on first access and reused by every later call.
                if (sha1 == null)
                {
                    sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                }
                return sha1;
            }
        }
    }
}

namespace A
{
    /// <summary>
    /// The base class for lights.
    /// </summary>
    public partial class PJ
    {
        private int number;
        private bool enabled;
        private float intensity;
        private bool selected;
        /// <summary>
        /// Always three elements, and Color returns this same array, so callers that change
        /// elements change the light directly.
        /// </summary>
        private float[] color = new float[3];
        private int colorTemperature = 6500;
        private List<float> values = new List<float>();

        public int Number
        {
            get { return this.number; }
            set { this.number = value; }
        }
        public virtual bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }
        public virtual float[] Color
        {
            get { return this.color; }
        }
        public virtual void SetColor(float[] newColor)
        {
            // Copies only as many elements as both arrays hold: passing {1, 0.5} changes indices 0
            // and 1 and leaves index 2 as it was; extra input elements are ignored.
            for (int i = 0; i < Math.Min(this.Color.Length, newColor.Length); i++)
            {
                this.Color[i] = newColor[i];
            }
        }
        public virtual void SetColor(int index, float value)
        {
            // Has no range check, so an index outside 0 to 2 throws IndexOutOfRangeException from
            // the array.
            this.Color[index] = value;
        }
        public virtual float Intensity
        {
            get { return intensity; }
            set { intensity = value; }
        }
        public virtual int ColorTemperature
        {
            get { return colorTemperature; }
            set { colorTemperature = value; }
        }
        /// <summary>
        /// Returns the live list with no setter, so callers add to or clear it in place.
        /// </summary>
        public List<float> Values
        {
            get { return this.values; }
        }
        public bool IsSelected
        {
            get { return this.selected; }
            set { this.selected = value; }
        }
    }
}

namespace A
{
    /// <summary>
    /// A light with a rotation given as a time span.
    /// </summary>
    public sealed partial class JJ : PJ
    {
        private TimeSpan rotation;
        private bool rotationIsDefault;

        public TimeSpan Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }
        /// <summary>
        /// Independent of Rotation: setting Rotation does not change this flag.
        /// </summary>
        public bool RotationIsDefault
        {
            get { return rotationIsDefault; }
            set { rotationIsDefault = value; }
        }

    }
}
