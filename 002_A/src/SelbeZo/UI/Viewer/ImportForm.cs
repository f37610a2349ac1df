using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SelbeZo.Data;

namespace SelbeZo.UI.Viewer
{
    /// <summary>
    /// Imports a photometry file into the project as a facade luminaire library entry, read by
    /// A.PP.FA (MainForm.ProjectFile's importLDTFile; MainForm.ImportGard can hand on to Import).
    /// </summary>
    internal sealed class ImportForm
    {
        public static readonly ImportForm Instance = new ImportForm();

        /// <summary>
        /// Imports into the first facade, adding one when the project has none; returns the id of
        /// the new library entry.
        /// </summary>
        public int Open(string fileName)
        {
            List<A.KL> facades = A.PP.JM.SM(A.KL.F, NodeType.Facade);
            return Import(facades.Count > 0 ? facades[0].W : A.PP.JM.BX(), fileName);
        }

        /// <summary>
        /// Imports into the facade (or its node) given; returns the id of the new library entry. A
        /// file that gives no photometry leaves no entry and is reported as MainForm.addLightAimObjById
        /// reports a file it cannot read; then -1.
        /// </summary>
        public int Import(int facadeId, string fileName)
        {
            int entryId = A.PP.JM.NX(facadeId, NodeType.FacadeLuminaireLibraryEntry);
            string reason = null;
            try
            {
                A.PP.JM.FA(entryId, fileName);
            }
            catch (EULumdatReader.IncorrectFileException e)
            {
                reason = e.Message;
            }
            if (A.PP.JM.WM(entryId).JP.XP != null)
                return entryId;
            A.PP.JM.RL(entryId);
            MessageBox.Show(string.Format(UIDescriptions.Localization.Instance.GetDisplayString(DisplayStringID.DS_wrong_obj_file) + UIDescriptions.Localization.Instance.GetDisplayString(DisplayStringID.DS_wrong_obj_file2), Path.GetFileName(fileName), reason),
                UIDescriptions.Localization.Instance.GetDisplayString(DisplayStringID.DS_VIVALDIError), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return -1;
        }
    }
}
