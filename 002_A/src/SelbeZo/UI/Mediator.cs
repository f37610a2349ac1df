using System;
using System.Collections.Generic;

using A;

namespace SelbeZo.UI
{
    /// <summary>
    /// Mediator: where the luminaire controller sends its levels. There is no lighting hardware
    /// here, so this plain receiver stands in for it: it keeps every command it gets (Sent), sets
    /// the scene's light (A.PJ, found through A.CC) to the value and tells the controllers.
    /// </summary>
    internal sealed class Mediator
    {
        public static readonly Mediator Instance = new Mediator();

        /// <summary>The commands received, oldest first: "scene node what value".</summary>
        public readonly List<string> Sent = new List<string>();

        public event EventHandler<CL> LuminaireLevelsChanged;
        /// <summary>Levels set for a whole facade; the controller sets single lights only.</summary>
        public event EventHandler<CL> FacadeLevelsChanged;

        public void SetLuminaireEnabled(int sceneId, int nodeId, bool enabled)
        {
            PJ light = Receive(sceneId, nodeId, "Enabled", enabled ? 1f : 0f);
            if (light != null)
            {
                light.Enabled = enabled;
            }
            Raise(sceneId, nodeId);
        }

        public void SetIntensity(int sceneId, int nodeId, float value)
        {
            PJ light = Receive(sceneId, nodeId, "Intensity", value);
            if (light != null)
            {
                light.Intensity = value;
            }
            Raise(sceneId, nodeId);
        }

        public void SetColorTemperature(int sceneId, int nodeId, int kelvin)
        {
            PJ light = Receive(sceneId, nodeId, "ColorTemperature", kelvin);
            if (light != null)
            {
                light.ColorTemperature = kelvin;
            }
            Raise(sceneId, nodeId);
        }

        public void SetColorChannel(int sceneId, int nodeId, int channel, float value)
        {
            PJ light = Receive(sceneId, nodeId, "Color" + channel, value);
            if (light != null && channel < light.Color.Length)
            {
                light.SetColor(channel, value);
            }
            Raise(sceneId, nodeId);
        }

        public void SetChannelLevel(int sceneId, int nodeId, int channel, float value)
        {
            PJ light = Receive(sceneId, nodeId, "Channel" + channel, value);
            if (light != null)
            {
                while (light.Values.Count <= channel)
                {
                    light.Values.Add(0f);
                }
                light.Values[channel] = value;
            }
            Raise(sceneId, nodeId);
        }

        private PJ Receive(int sceneId, int nodeId, string what, float value)
        {
            Sent.Add(sceneId + " " + nodeId + " " + what + " " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return CC.RP.FindDirect(sceneId, nodeId);
        }

        private void Raise(int sceneId, int nodeId)
        {
            LuminaireLevelsChanged?.Invoke(this, new CL(sceneId, nodeId));
            // The view shows the new levels.
            Controller.Current.OnViewChanged();
        }
    }
}
