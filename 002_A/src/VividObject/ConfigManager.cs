namespace VividConfig
{
    /// <summary>
    /// ConfigManager.VividConfigManager: the open project's contacts (A.ZL: JP the editor, MP the
    /// client) as the contact panel names them.
    /// </summary>
    internal static partial class ConfigManager
    {
        public static readonly ProjectConfig VividConfigManager = new ProjectConfig();

        internal sealed partial class ProjectConfig
        {
            public ProjectConfig VividMapObjectHandler { get { return this; } }
            public A.GJ VividContact { get { return A.PP.JM.IM.MP; } }
            public A.GJ DirectorContact { get { return A.PP.JM.IM.JP; } }
            public void SetChanged() { A.PP.JM.SetChanged(); }
        }
    }
}

namespace VividMap
{
    /// <summary>
    /// VividGlobal.UIManager.ContactShowDialog.EditContact: the contact the options dialog edits,
    /// the program settings' own contact (A.GC.IM).
    /// </summary>
    internal static class VividGlobal
    {
        public static readonly ContactDialogs UIManager = new ContactDialogs();

        internal sealed class ContactDialogs
        {
            public ContactDialogs ContactShowDialog { get { return this; } }
            public A.GJ EditContact { get { return A.HD.W.H.IM; } }
        }
    }
}

namespace VividMap.Operations
{
}
