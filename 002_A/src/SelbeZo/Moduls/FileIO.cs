using System.IO;
using A;

namespace SelbeZo.Moduls
{
    /// <summary>
    /// FileIO.ZipFile: MainForm.ProjectFile's name for the project model's file (A.LX: the nodes as XML).
    /// </summary>
    internal static class FileIO
    {
        internal sealed class ZipFile
        {
            private readonly string fileName;
            private bool legacy;

            public ZipFile(string fileName)
            {
                this.fileName = fileName;
            }

            /// <summary>The model is read whole when it is saved, so nothing is prepared.</summary>
            public void BeginUpdate()
            {
            }

            public void Save(Stream stream)
            {
                LX file = new LX(fileName);
                file.C();
                file.D(stream);
            }

            /// <summary>Rebuilds the project's nodes from the stream.</summary>
            public void Load(Stream stream)
            {
                LX file = new LX(fileName);
                file.L(stream);
                legacy = file.AJ();
            }

            /// <summary>The file lacked parts that were filled with defaults.</summary>
            public bool IsLegacy()
            {
                return legacy;
            }
        }
    }
}
