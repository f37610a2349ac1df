/*
 * Names the main form's messages; no member sets a value, so each takes its position, from 0 for
 * DS_NoImportDir to 10.
 */
namespace SelbeZo.UI
{
    /// <summary>The messages of MainForm.CustomCode (UIDescriptions.Localization).</summary>
    public enum DisplayStringID
    {
        DS_NoImportDir,
        DS_VIVALDIError,
        DS_lni_cant_exp_this,
        DS_Questioring,
        DS_wrong_obj_file,
        DS_wrong_obj_file2,
        DS_Requirement_hemisphere,
        DS_Warning,
        DS_UI_cfg_load_failed,
        DS_UI_cfg_save_failed,
        DS_ConfigurationExists
    }
}
