namespace SelbeZo.UI.Dialogs
{
    // The names the core and the main form call these dialogs' members by.

    public partial class CheckboxMessageBox
    {
        /// <summary>Shown by the core (A.PP).</summary>
        public static System.Windows.Forms.DialogResult S(string message, string caption, System.Windows.Forms.MessageBoxIcon icon, out bool isChecked)
        {
            return Show(message, caption, icon, out isChecked);
        }
    }

    public partial class ConfigurationForm
    {
        /// <summary>The name entered for the panel configuration.</summary>
        public string CfgName { get { return ResultString; } }
    }

    public partial class DeletePanelConfigurationForm
    {
        /// <summary>The configuration file chosen for deletion.</summary>
        public System.IO.FileInfo T { get { return SelectedFile; } }
    }
}
