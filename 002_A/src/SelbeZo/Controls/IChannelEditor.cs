// The contracts of the channel editors (ChannelEditor, TemperatureChannelEditor) as
// LuminaireController uses them, and the shared focus handler of their number boxes.
namespace SelbeZo.Controls
{
    using System;
    using System.Drawing;

    public interface IChannelEditor
    {
        float Value { get; set; }

        Color ChannelColor { get; set; }

        /// <summary>Lower end of the range (kelvin for the temperature editor).</summary>
        float KelvinLowValue { get; set; }

        float KelvinHighValue { get; set; }

        /// <summary>Whether the editor takes part in the group: its Enabled.</summary>
        bool VGroupMember { get; set; }

        bool ClampVisible { get; set; }

        int ClampLeft { get; set; }
    }

    public interface ICheckSecure : IChannelEditor
    {
        bool Enabled { get; set; }

        bool Visible { get; set; }

        int Left { get; set; }
    }

    internal static class ControlFocus
    {
        /// <summary>Selects the segment under the caret, as A.F.J does.</summary>
        internal static void OnGotFocus(object sender, EventArgs e)
        {
            A.F.J(sender, e);
        }
    }
}
