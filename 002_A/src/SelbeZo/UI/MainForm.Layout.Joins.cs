// The panel-configuration menu (A.CA.P(17436)) as MainForm.Setup fills it (QC, RC) and the options
// dialog reads it (its first entry and the user-definition entry are not configurations): the
// delete (HC) and define (SaveConfiguration) entries, a configuration loaded by its entry, and the
// display mode chosen in the options dialog applied when its notice (A.LJ.J) comes.
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using SelbeZo.Data;
using SelbeZo.Utils;

namespace SelbeZo.UI
{
    public partial class MainForm
    {
        /// <summary>No key is known for the delete entry: it is the menu's first, which the options dialog skips.</summary>
        private const string DeletePanelConfigurationKey = "DeletePanelConfiguration";

        private bool panelConfigurationsJoined;

        /// <summary>Run by XS: at the start the menu gets its two entries, then the saved configurations (QC).</summary>
        private void JoinPanelConfigurations()
        {
            bool start = !panelConfigurationsJoined;
            if (start)
            {
                panelConfigurationsJoined = true;
                WC(DeletePanelConfigurationKey, DeletePanelConfigurationKey, A.CA.P(17436), false);
                WC(GlobalConstants.ToolConstants.TOOL_UserDefinition, GlobalConstants.ToolConstants.TOOL_UserDefinition, A.CA.P(17436), false);
                // The ctor hid the menu while it was empty.
                ((PopupMenuTool)LX.Tools[A.CA.P(85241)]).Tools[A.CA.P(17436)].InstanceProps.Visible = DefaultableBoolean.Default;
                LX.ToolClick += PanelConfigurationToolClick;
                A.HD.W.P += DisplayModeChanged;
            }
            QC();
            // The display mode kept in the settings is applied at the start as when it was chosen.
            if (start && A.HD.W.H.PM == DisplayMode.User)
                SetDisplayMode(DisplayMode.User, A.HD.W.H.MM);
        }

        private void PanelConfigurationToolClick(object sender, ToolClickEventArgs e)
        {
            string key = e.Tool.Key;
            if (key == DeletePanelConfigurationKey)
                HC();
            else if (key == GlobalConstants.ToolConstants.TOOL_UserDefinition)
                SaveConfiguration();
            else if (O.Exists(tool => tool.Key == key))
                SetDisplayMode(DisplayMode.User, e.Tool.SharedProps.Caption);
        }

        private void DisplayModeChanged(object sender, A.DJ e)
        {
            if (e.Result == A.LJ.J)
                SetDisplayMode(A.HD.W.H.PM, A.HD.W.H.MM);
        }

        private void SetDisplayMode(DisplayMode mode, string userMode)
        {
            UIDescriptions.Layout.Instance.Settings.Layout = mode;
            UIDescriptions.Layout.Instance.Settings.UserMode = userMode;
            SetDisplayModeToolClick();
        }
    }
}
