// The names MainForm.CustomCode gives to parts of the form, the project and the program that have
// no other name in MainForm's files: each hands on to the one that does the work.
global using VirtualNodeKey = A.PX;
global using CustomData = A.KL;
global using FacadeItem = A.KL;
global using FacadeData = A.W;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using SelbeZo.Data;

// Namespaces MainForm.CustomCode imports from which it uses no name.
namespace I18N { }
namespace SelbeZo.Attributes { }

namespace A
{
    public sealed partial class KL
    {
        public static int RootID { get { return F; } }
        /// <summary>The control groups of the node (a facade's facade control groups).</summary>
        public List<KL> ProjectChildren { get { return PP.JM.SM(W, NodeType.FacadeControlGroup); } }
    }

    public partial class RD
    {
        /// <summary>The group's members.</summary>
        public List<int> Children { get { return D; } }
    }
}

namespace SelbeZo.UI
{
    public partial class MainForm
    {
        // The core checks every membership change on its own (A.PP.CD): nothing to batch or recheck.
        private readonly AllocationChecks allocationChecks = new AllocationChecks();
        // Generation D's loupe property grid and two display items: this window has none, so these stay hidden.
        private readonly Control loupePropertyGrid = new Control(), displayItem = new Control(), displayItem1 = new Control();
        private FacadeView facadeView;
        private FacadeView virtualFacade => facadeView ?? (facadeView = new FacadeView(mainPanel));

        private void updateFeatures() => DisableTrialOnlyElements();

        /// <summary>The dock layout as it stands, as XML.</summary>
        private string CurrentLayout()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                dockManager.SaveAsXML(stream);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private sealed class AllocationChecks
        {
            public void BatchCheckRegion() { }
            public void NotBatchCheckRegion() { }
            public void CheckRootAssociations(bool recheck) { }
        }

        /// <summary>The view of a facade: the main panel, which draws no facade geometry that could be hidden.</summary>
        private sealed class FacadeView
        {
            private readonly Control view;
            public readonly FacadeScene Scene = new FacadeScene();
            public FacadeView(Control view) { this.view = view; }
            public void UpdateView() => view.Invalidate();
        }

        private sealed class FacadeScene
        {
            public bool HideFacade;
        }

        // Generation D's built-in dock layouts are not in the tree: each mode keeps the layout as it stands.
        private static class EditMode { public static string GetLayout() => Instance.CurrentLayout(); }
        private static class PresentationMode { public static string GetLayout() => Instance.CurrentLayout(); }
        private static class EliDefinitionMode { public static string GetLayout() => Instance.CurrentLayout(); }

        private static class Building
        {
            public static Dialogs.OptionsForm getOptionsForm() => A.QV.P();
        }

        private static class Configuration
        {
            public static Dialogs.ConfigurationForm getConfigForm() => new Dialogs.ConfigurationForm();
        }

        private static class Factory
        {
            /// <summary>The dock manager's tab filter.</summary>
            public static class EditWindowCreationFilter
            {
                public static IUIElementCreationFilter Instance => A.TabItemOverlapFilter.Instance;
            }
        }

        private static class IOFolders
        {
            public static string TempPath => A.YI.MP;
            public static IWin32Window MainWindow => Instance;
        }
    }
}
