using System;
using System.Collections.Generic;
using System.Drawing;

using A;
using SelbeZo.Data;

namespace SelbeZo.UI
{
    /// <summary>The names the control panel calls a luminaire controller by.</summary>
    public partial class LuminaireController
    {
        private bool selected;

        /// <summary>The controller has no close button of its own, so nothing raises this.</summary>
        public event EventHandler<CL> CloseRequested { add { } remove { } }

        /// <summary>The luminaire (or group) node the controller sets.</summary>
        public int RefId { get { return m_nNodeID; } }

        public bool IsSelected
        {
            get { return selected; }
            set
            {
                selected = value;
                BackColor = value ? SystemColors.Highlight : SystemColors.Control;
            }
        }
    }

    internal enum ProjectType
    {
        Standard,
        LxProject
    }

    internal enum ValueDisplay
    {
        Percent,
        Absolute
    }

    /// <summary>AppSettings.Instance.Preferences: how the controller shows channel values.</summary>
    internal sealed partial class AppSettings
    {
        public static readonly AppSettings Instance = new AppSettings();

        public readonly ValuePreferences Preferences = new ValuePreferences();

        /// <summary>The display preferences have no editor, so nothing raises this.</summary>
        public event EventHandler<SettingChangedEventArgs> SettingChanged { add { } remove { } }

        internal sealed class ValuePreferences
        {
            public ValueDisplay ChannelValueDisplay = ValueDisplay.Percent;
            public ValueDisplay RgbChannelValueDisplay = ValueDisplay.Percent;
        }
    }

    /// <summary>
    /// DataManager.Instance: the nodes, luminaires, groups and scenes ("facades") the luminaire
    /// controller reads, handed on to the node tables (A.PP).
    /// </summary>
    internal sealed class DataManager
    {
        public static readonly DataManager Instance = new DataManager();

        public ProjectType ProjectType { get { return ProjectType.Standard; } }

        public NodeType GetNodeType(int id) { return PP.JM.LM(id); }
        public KL GetNode(int id) { return PP.JM.XM(id); }
        public RD GetControlGroup(int id) { return PP.JM.ZM(id); }
        public UC GetFacade(int id) { return PP.JM.KM(id); }

        public Luminaire GetLuminaire(int id)
        {
            return PP.JM.TM(id) != null ? new Luminaire(id) : null;
        }

        public event EventHandler<CS> NodeNameChanged { add { PP.JM.NodeRenamed += value; } remove { PP.JM.NodeRenamed -= value; } }
        public event EventHandler<CS> NodeLuminairesChanged { add { PP.JM.GroupMembersChanged += value; } remove { PP.JM.GroupMembersChanged -= value; } }
        public event EventHandler<CS> NodeLinkChanged { add { PP.JM.NodesIndexesChanged += value; } remove { PP.JM.NodesIndexesChanged -= value; } }
    }

    /// <summary>A luminaire's link state, colour-temperature range and colour channels.</summary>
    internal sealed partial class Luminaire
    {
        /// <summary>The luminaire's own flag (MJ.QJ, which PP.LT reads as dimmable), as a group's RD.Linked is its first member's.</summary>
        public bool Linked { get { return this.Data.QJ; } }
        /// <summary>The tunable-white range of the program's colour settings.</summary>
        public float MinColorTemperature { get { return 2700f; } }
        public float MaxColorTemperature { get { return 6500f; } }

        public List<Emitter> Emitters
        {
            get { return this.Data.EJ.ConvertAll(channel => new Emitter(channel)); }
        }
    }

    /// <summary>A colour channel of a luminaire (A.TS): its colour and ranges.</summary>
    internal sealed class Emitter
    {
        private readonly TS channel;

        public Emitter() : this(new TS())
        {
        }

        public Emitter(TS channel)
        {
            this.channel = channel;
        }

        public float Red { get { return channel.Red; } }
        public float Green { get { return channel.Green; } }
        public float Blue { get { return channel.Blue; } }
        public float RedMin { get { return channel.ShadowRed; } }
        public float RedMax { get { return channel.HighlightRed; } }
        public float GreenMin { get { return channel.ShadowGreen; } }
        public float GreenMax { get { return channel.HighlightGreen; } }
        public float BlueMin { get { return channel.ShadowBlue; } }
        public float BlueMax { get { return channel.HighlightBlue; } }
        /// <summary>The channel's lowest and highest level (AS.XP, AS.LP) as fractions, the editors' range.</summary>
        public float MinIntensity { get { return channel.XP; } }
        public float MaxIntensity { get { return channel.LP; } }

        public Color ToRgb()
        {
            return Color.FromArgb(ToByte(channel.Red), ToByte(channel.Green), ToByte(channel.Blue));
        }

        private static int ToByte(float value)
        {
            return (int)Math.Max(0f, Math.Min(255f, value * 255f));
        }
    }

    /// <summary>The colour of a colour temperature (Recipe.ColorTemperature).</summary>
    internal static class ColorMath
    {
        public static int[] CctToRgb(int kelvin) { return Recipe.ColorTemperature.GetRgb(kelvin); }
    }

    /// <summary>The colour a luminaire's channels give at the light's channel levels (0..1 each).</summary>
    internal static class ChannelMixer
    {
        public static float[] ComputeRgb(Luminaire luminaire, PJ light)
        {
            float[] rgb = new float[3];
            List<Emitter> emitters = luminaire.Emitters;
            for (int i = 0; i < emitters.Count && i < light.Values.Count; i++)
            {
                float level = light.Values[i];
                rgb[0] += level * emitters[i].Red;
                rgb[1] += level * emitters[i].Green;
                rgb[2] += level * emitters[i].Blue;
            }
            for (int i = 0; i < 3; i++)
            {
                rgb[i] = Math.Max(0f, Math.Min(1f, rgb[i]));
            }
            return rgb;
        }
    }
}

namespace A
{
    /// <summary>FacadeNodeEventArgs: the scene ("facade") and the node.</summary>
    public sealed partial class CL
    {
        public int FacadeID { get { return J; } }
    }

    /// <summary>ControlGroup: its luminaire type and whether its members are linked.</summary>
    public partial class RD
    {
        public LuminaireType Type { get { return LuminaireType; } }
        public bool? Linked { get { return IsSymmetric; } }
        /// <summary>The group's channel count (RD.T).</summary>
        public int ChannelCount { get { return T; } }
    }

    /// <summary>Facade: the scene's lights.</summary>
    public sealed partial class UC
    {
        public List<PJ> Luminaires { get { return ScenePresets; } }
    }

    /// <summary>FacadeLuminaire: a scene light under the controller's names.</summary>
    public partial class PJ
    {
        public List<float> ChannelLevels { get { return Values; } }
        /// <summary>Whether the controller shows the light's single channels.</summary>
        public bool ChannelsExpanded { get; set; }
    }
}
