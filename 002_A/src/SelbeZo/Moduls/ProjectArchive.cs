using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using A;

namespace SelbeZo.Moduls
{
    /// <summary>
    /// ProjectArchive.Instance: MainForm.ProjectFile's names for the project archive (A.DP.Q).
    /// </summary>
    internal sealed class ProjectArchive
    {
        public static readonly ProjectArchive Instance = new ProjectArchive();

        /// <summary>An archive opened read-only cannot be saved in place.</summary>
        public bool HasZipStreamChanged
        {
            get { return DP.Q.SP; }
        }

        public void Clear()
        {
            DP.Q.O();
        }

        /// <summary>A file that is no archive, or an archive without a project, is refused.</summary>
        public void Open(string fileName)
        {
            try
            {
                DP.Q.K(fileName);
            }
            catch (ZipException)
            {
                DP.Q.O();
                throw new WrongFileException(fileName);
            }
            if (!DP.Q.CP(HelpClass.M_VIVRESOURCE) && !DP.Q.CP(HelpClass.M_VIVSAVING))
            {
                DP.Q.O();
                throw new WrongFileException(fileName);
            }
        }

        public Stream GetStreamFromZip(string entryName)
        {
            return DP.Q.N(entryName);
        }

        /// <summary>Lists the archive's entries for the next save: kept, or all dropped.</summary>
        public void SaveStream(bool keepEntries)
        {
            DP.Q.FP(!keepEntries);
        }

        public void AddZipStream(string entryName, Stream stream, bool replace)
        {
            DP.Q.PP(entryName, stream, replace);
        }

        public void Save()
        {
            DP.Q.JP();
        }

        public void SaveAsStream(string fileName)
        {
            DP.Q.XP(fileName);
        }
    }

    /// <summary>The file is not a project.</summary>
    internal sealed class WrongFileException : Exception
    {
        public WrongFileException(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}
