using System;
using SelbeZo.Data;
using A;

namespace SelbeZo.UI
{
    // The names MappingProperties uses for tone mapping, exposure and colour temperature. They
    // hand on to the scene (A.UC: TP mapping, QP gamma, HP max white, WP key, GP/YP luminance
    // range, ZP colour temperature) and the room (A.W: GP exposure), which the image engine
    // A.ZM.VJ reads when it composes the view.

    /// <summary>A panel whose texts can be set again in the current language.</summary>
    public interface ITranslatable
    {
        void TranslateGUI();
    }

    /// <summary>SceneDO.Instance: the scene and room of a node.</summary>
    internal sealed class SceneDO
    {
        private static readonly SceneDO instance = new SceneDO();

        public static SceneDO Instance { get { return instance; } }

        public int GetParentIdOfType(int nodeId, NodeType type) { return PP.JM.CM(nodeId, type); }

        public Room GetRoom(int roomId)
        {
            W settings = PP.JM.AM(roomId);
            return settings == null ? null : new Room(roomId, settings);
        }

        /// <summary>The active scene.</summary>
        public UC GetScene() { return PP.JM.KM(PP.JM.GI()); }

        public ExposureTranslatorParams GetNodeProperties(int nodeId)
        {
            UC scene = PP.JM.KM(nodeId);
            return scene == null ? null : new ExposureTranslatorParams(scene);
        }

        /// <summary>The mapping of the active scene.</summary>
        public ExposureTranslatorParams GetRoomProperties()
        {
            UC scene = GetScene();
            return scene == null ? null : new ExposureTranslatorParams(scene);
        }
    }

    /// <summary>The tone mapping parameters of a scene.</summary>
    internal sealed class ExposureTranslatorParams
    {
        private readonly UC scene;

        public ExposureTranslatorParams(UC scene) { this.scene = scene; }

        public ToneMapping ToneMapping { get { return scene.TP; } }
        public float Gamma { get { return scene.QP > 0f ? scene.QP : 2.2f; } }
        // The page's first parameter (0..1, the only one of global photographic) is the key the
        // core's OS sets as 4353 (WP); its second, 1..100000 cd/m², is the white (4369, HP).
        public float MaxWhite { get { return scene.WP; } }
        public float Lwa { get { return scene.HP; } }
        public bool PhysicalExposureMetering
        {
            get
            {
                W room = PP.JM.AM(PP.JM.CM(PP.JM.GI(), NodeType.Room));
                return room == null || room.GP <= 0;
            }
        }
        public float L { get { return scene.GP; } set { scene.GP = value; } }
        public float LWhiteUpper { get { return scene.YP; } set { scene.YP = value; } }
        public bool UseLTone { get { return scene.YP > scene.GP; } }
        public int TemperatureKelvin { get { return scene.ZP > 0 ? scene.ZP : 6500; } set { scene.ZP = value; } }
    }

    /// <summary>Plugin.CurrentInstance: applies the mapping changes and shows them in the view.</summary>
    internal sealed class Plugin
    {
        private static readonly Plugin currentInstance = new Plugin();

        public static Plugin CurrentInstance { get { return currentInstance; } }

        public void ChangeTonemapping(int sceneId, ToneMapping mapping, float? parameter, float? lwa)
        {
            UC scene = PP.JM.KM(sceneId);
            if (scene == null)
            {
                return;
            }
            scene.TP = mapping;
            if (parameter.HasValue)
            {
                if (mapping == ToneMapping.Gamma)
                {
                    scene.QP = parameter.Value;
                }
                else
                {
                    scene.WP = parameter.Value;
                }
            }
            if (lwa.HasValue)
            {
                scene.HP = lwa.Value;
            }
            Scene_Changed(scene);
        }

        /// <summary>Physical metering takes the image's own values: exposure 0 means none set.</summary>
        public void ChangeToPhysicalMetering(int sceneId)
        {
            SetExposure(sceneId, 0d);
        }

        public void ChangeExposureValue(int sceneId, float exposure)
        {
            SetExposure(sceneId, exposure);
        }

        private void SetExposure(int sceneId, double exposure)
        {
            W room = PP.JM.AM(PP.JM.CM(sceneId, NodeType.Room));
            if (room != null)
            {
                room.GP = exposure;
            }
            Scene_Changed(PP.JM.KM(sceneId));
        }

        /// <summary>Composes the view of the open main window again.</summary>
        public void Scene_Changed(UC scene)
        {
            foreach (System.Windows.Forms.Form open in System.Windows.Forms.Application.OpenForms)
            {
                MainForm form = open as MainForm;
                if (form != null && form.MainPanel != null)
                {
                    form.MainPanel.UpdateImage(true);
                }
            }
        }
    }

    internal sealed class PluginHost
    {
        private static readonly PluginHost instance = new PluginHost();

        public static PluginHost Instance { get { return instance; } }

        public HostSettings Settings { get; } = new HostSettings();

        internal sealed class HostSettings
        {
            public bool PreviewRendererActive { get; set; }
        }
    }

    internal static class ColorTemperature
    {
        public static int[] ColorTemparature2RGB(int kelvin) { return VI.J(kelvin); }
    }
}
