using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using A;
using Infragistics.Win.UltraWinToolbars;

namespace SelbeZo.UI
{
    /// <summary>The name the main form calls the control panel's setup by.</summary>
    public partial class ControlPanel
    {
        /// <summary>Styles the toolbar and shows the controllers of the active scene.</summary>
        internal void VP()
        {
            ApplyToolbarStyle();
            CreateZoomlinePanel(PP.JM.GI());
        }

        /// <summary>The controllers of the scene selected in the tree (MainForm.Dispatch's luminairePanel.SetScene).</summary>
        public void SetScene(int sceneId, bool projectLevel = false)
        {
            SelbeZo.Data.NodeType type = PP.JM.LM(sceneId);
            if (type == SelbeZo.Data.NodeType.StaticScene || type == SelbeZo.Data.NodeType.DynamicScene)
            {
                CreateZoomlinePanel(sceneId);
            }
        }
    }

    /// <summary>
    /// LuminaireConfiguration.Current: the lights of a scene (a "tub": A.UC, its lights A.PJ by
    /// node id) and which of their controllers the user closed.
    /// </summary>
    internal sealed class LuminaireConfiguration
    {
        public static readonly LuminaireConfiguration Current = new LuminaireConfiguration();

        private readonly List<int> closed = new List<int>();

        public event EventHandler<DL> ConfigurationChanged { add { CC.RP.O += value; } remove { CC.RP.O -= value; } }

        public LuminairingTub GetTub(int sceneId)
        {
            UC scene = PP.JM.KM(sceneId);
            return scene != null ? new LuminairingTub(scene) : null;
        }

        /// <summary>A closed controller stays closed; null while it is open.</summary>
        public object FindConfiguredLuminaire(int nodeId)
        {
            return closed.Contains(nodeId) ? (object)nodeId : null;
        }

        public void CloseLuminaire(int nodeId)
        {
            if (!closed.Contains(nodeId))
            {
                closed.Add(nodeId);
            }
        }
    }

    /// <summary>A scene's lights (Zoomlines, each with the Id of its luminaire node).</summary>
    internal sealed class LuminairingTub
    {
        private readonly UC scene;

        public LuminairingTub(UC scene)
        {
            this.scene = scene;
        }

        public List<PJ> Zoomlines { get { return scene.ScenePresets; } }
    }

    /// <summary>ProjectNotifier.Current: lights added to and removed from scenes (A.CC).</summary>
    internal sealed class ProjectNotifier
    {
        public static readonly ProjectNotifier Current = new ProjectNotifier();

        public event EventHandler<CL> ObjectAdded { add { CC.RP.NodeAdded += value; } remove { CC.RP.NodeAdded -= value; } }
        public event EventHandler<CL> ObjectRemoved { add { CC.RP.NodeRemoved += value; } remove { CC.RP.NodeRemoved -= value; } }
        /// <summary>The program has no overview or full-screen display mode, so this is never raised.</summary>
        public event EventHandler<EventArgs> DisplayModeChanged { add { } remove { } }
    }

    /// <summary>Configurator.Current: display modes and saving the panel's image.</summary>
    internal sealed class Configurator
    {
        public static readonly Configurator Current = new Configurator();

        public bool IsOverviewMode { get { return false; } }
        public bool IsFullScreenMode { get { return false; } }

        public void SaveImageToFile(Bitmap image)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "PNG|*.png";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    image.Save(dialog.FileName, ImageFormat.Png);
                }
            }
        }
    }

    internal static class Constants
    {
        public static bool IsDesignMode() { return SelbeZo.BL.ControlHelper.IsDesignTime(); }
    }

    internal static class LuminaireControllerFactory
    {
        public static LuminaireController Create(int sceneId, int nodeId) { return new LuminaireController(sceneId, nodeId); }
    }

    /// <summary>Sets the toolbar captions in the program's language (A.JS).</summary>
    internal static class ToolbarStyler
    {
        public static void Apply(Control control, UltraToolbarsManager toolbars) { JS.LocalizeToolsCaptions(control, toolbars); }
    }
}

namespace SelbeZo.Data.UI
{
}

namespace A
{
    /// <summary>ObjectModifiedEventArgs: the luminaire (ObjectId) and its scene (TubeIndex).</summary>
    public sealed partial class CL
    {
        public int ObjectId { get { return L; } }
        public int TubeIndex { get { return J; } }
    }

    /// <summary>A scene light's node id (Zoomline.Id).</summary>
    public partial class PJ
    {
        public int Id { get { return QP; } }
    }
}
