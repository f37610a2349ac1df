namespace SelbeZo.UI
{
    /// <summary>
    /// ProjectFactory: the file types MainForm.CustomCode's imports offer. A facade takes
    /// photometry (EULUMDAT, IES) and images; a room takes images.
    /// </summary>
    internal sealed class ProjectFactory
    {
        public static readonly ProjectFactory Instance = new ProjectFactory();

        private const string Photometry = "LDT (*.ldt)|*.ldt|IES (*.ies)|*.ies";
        private const string Images = "Images (*.hdr;*.png;*.jpg;*.jpeg;*.bmp;*.tif;*.tiff)|*.hdr;*.png;*.jpg;*.jpeg;*.bmp;*.tif;*.tiff";
        private const string AllFiles = "All files (*.*)|*.*";

        public string GetDialogFilter(int roomId)
        {
            if (A.PP.JM.LM(roomId) == Data.NodeType.Facade)
                return Photometry + "|" + Images + "|" + AllFiles;
            return Images + "|" + AllFiles;
        }

        /// <summary>The id of the hemisphere a daylight file describes, -1 if none: the core knows no hemispheres.</summary>
        public static int is_sphereID(string fileName)
        {
            return -1;
        }
    }

    /// <summary>The 3D set-up of a room (RoomData.Geometry3DConfiguration).</summary>
    public enum Project3DConfiguration
    {
        standard,
        daylight
    }
}
