using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Xml;

namespace PowerCam
{
    /// <summary>
    /// The project file (.ecmx) and the recording inside it. The project file is a zip
    /// container: the recording and its media beside the extend data (project.fsp, cursor.gif,
    /// the photo, inteIndex.txt, BGM.fsa, images/) and the videos of its notes (video/), which a
    /// project opens into its working folder and writes back on save. The recording's own format is known only to the native
    /// FmtConvert.dll: those calls hand on to it.
    /// </summary>
    public static class FsApi
    {
        [DllImport("FmtConvert.dll", EntryPoint = "GetFileHeaderDim", CharSet = CharSet.Unicode)]
        static extern int GetFileHeaderDim_Native(string strFileName, ref int nWidth, ref int nHeight);
        [DllImport("FmtConvert.dll", EntryPoint = "GetFileFormatVersion", CharSet = CharSet.Unicode)]
        static extern int GetFileFormatVersion_Native(string strFileName);
        [DllImport("FmtConvert.dll", EntryPoint = "GetFsLength", CharSet = CharSet.Unicode)]
        static extern int GetFsLength(string strFileName);
        [DllImport("FmtConvert.dll", EntryPoint = "EncryptFsFile", CharSet = CharSet.Unicode)]
        static extern int EncryptFsFile_Native(string strFileName);

        // Names of the extend data in the container.
        private const string ENTRY_FSP = "project.fsp";
        private const string ENTRY_CURSOR = "icons/cursor.gif";
        private const string ENTRY_INDEX = "inteIndex.txt";
        private const string ENTRY_BGM = "BGM.fsa";
        private const string ENTRY_IMAGES = "images/";
        private const string ENTRY_VIDEO = "video/";

        /// <summary>
        /// Size of the recorded screen from the recording's header.
        /// </summary>
        public static void GetFileHeaderDim(string strFileName, ref int nWidth, ref int nHeight)
        {
            GetFileHeaderDim_Native(strFileName, ref nWidth, ref nHeight);
        }

        /// <summary>
        /// Format version of the recording: the major version in the high byte (2304 = 9.0).
        /// </summary>
        public static int GetFileFormatVersion(string strFileName)
        {
            return GetFileFormatVersion_Native(strFileName);
        }

        /// <summary>
        /// Length of the recording in milliseconds.
        /// </summary>
        public static int GetLength(string strFileName)
        {
            return GetFsLength(strFileName);
        }

        public static void EncryptFsFile(string strFileName)
        {
            EncryptFsFile_Native(strFileName);
        }

        /// <summary>
        /// Takes the extend data out of the project file into the given files and folder; parts
        /// the project does not have are left out; the videos only when a folder is given for them.
        /// -1 when the file is no project file.
        /// </summary>
        public static int GetExtendDataFromProject(string strProjectFile, string strFspFile, string strCursorFile, string strPhotoFile,
            string strInteIndexFile, string strBGMFile, string strImageFolder, string strVideoFolder = null)
        {
            try
            {
                using (ZipArchive za = ZipFile.OpenRead(strProjectFile))
                {
                    if (za.GetEntry(ENTRY_FSP) == null)
                        return -1;
                    Extract(za, ENTRY_FSP, strFspFile);
                    Extract(za, ENTRY_CURSOR, strCursorFile);
                    Extract(za, PhotoEntry(za), strPhotoFile);
                    Extract(za, ENTRY_INDEX, strInteIndexFile);
                    Extract(za, ENTRY_BGM, strBGMFile);
                    Directory.CreateDirectory(strImageFolder);
                    foreach (ZipArchiveEntry ze in za.Entries)
                    {
                        if (ze.FullName.StartsWith(ENTRY_IMAGES) && ze.Name != "")
                            Extract(za, ze.FullName, Path.Combine(strImageFolder, ze.FullName.Substring(ENTRY_IMAGES.Length)));
                        else if (strVideoFolder != null && ze.FullName.StartsWith(ENTRY_VIDEO) && ze.Name != "")
                            Extract(za, ze.FullName, Path.Combine(strVideoFolder, ze.FullName.Substring(ENTRY_VIDEO.Length)));
                    }
                }
                return 0;
            }
            catch (Exception ex) when (ex is InvalidDataException || ex is XmlException || ex is IOException || ex is UnauthorizedAccessException)
            {
                return -1;
            }
        }

        /// <summary>
        /// Writes the extend data into the project file, replacing what it held; the recording
        /// and the other media stay, and so do the videos unless a folder is given for them. Files
        /// that are not there are removed from it. A project file that is not there yet is made.
        /// </summary>
        public static void SetExtendDataInProject(string strProjectFile, string strFspFile, string strCursorFile, string strPhotoFile,
            string strInteIndexFile, string strBGMFile, string strImageFolder, string strVideoFolder = null)
        {
            using (ZipArchive za = ZipFile.Open(strProjectFile, File.Exists(strProjectFile) ? ZipArchiveMode.Update : ZipArchiveMode.Create))
            {
                if (za.Mode == ZipArchiveMode.Update)
                {
                    string strOldPhoto = PhotoEntry(za);
                    foreach (ZipArchiveEntry ze in new System.Collections.Generic.List<ZipArchiveEntry>(za.Entries))
                    {
                        if (ze.FullName == ENTRY_FSP || ze.FullName == ENTRY_CURSOR || ze.FullName == strOldPhoto
                            || ze.FullName == ENTRY_INDEX || ze.FullName == ENTRY_BGM || ze.FullName.StartsWith(ENTRY_IMAGES)
                            || (strVideoFolder != null && ze.FullName.StartsWith(ENTRY_VIDEO)))
                            ze.Delete();
                    }
                }
                Add(za, strFspFile, ENTRY_FSP);
                Add(za, strCursorFile, ENTRY_CURSOR);
                Add(za, strPhotoFile, Path.GetFileName(strPhotoFile));
                Add(za, strInteIndexFile, ENTRY_INDEX);
                Add(za, strBGMFile, ENTRY_BGM);
                AddFolder(za, strImageFolder, ENTRY_IMAGES);
                if (strVideoFolder != null)
                    AddFolder(za, strVideoFolder, ENTRY_VIDEO);
            }
        }

        /// <summary>
        /// The photo lies at the top of the container under the name project.fsp gives it.
        /// </summary>
        private static string PhotoEntry(ZipArchive za)
        {
            if (za.GetEntry(ENTRY_FSP) == null)
                return "photo.gif";
            XmlDocument xd = new XmlDocument();
            using (Stream s = za.GetEntry(ENTRY_FSP).Open())
                xd.Load(s);
            XmlNode xn = xd.SelectSingleNode("powercam/project/photo");
            return (xn == null || xn.InnerText == "") ? "photo.gif" : xn.InnerText;
        }

        private static void Extract(ZipArchive za, string strEntry, string strDstFile)
        {
            ZipArchiveEntry ze = za.GetEntry(strEntry);
            if (ze == null)
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(strDstFile)));
            ze.ExtractToFile(strDstFile, true);
        }

        private static void Add(ZipArchive za, string strFile, string strEntry)
        {
            if (File.Exists(strFile))
                za.CreateEntryFromFile(strFile, strEntry);
        }

        /// <summary>
        /// The files of the folder and its subfolders, under strEntryFolder and their paths in it.
        /// </summary>
        private static void AddFolder(ZipArchive za, string strFolder, string strEntryFolder)
        {
            if (!Directory.Exists(strFolder))
                return;
            string strRoot = Path.GetFullPath(strFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            foreach (string strFile in Directory.GetFiles(strFolder, "*", SearchOption.AllDirectories))
                Add(za, strFile, strEntryFolder + Path.GetFullPath(strFile).Substring(strRoot.Length).Replace(Path.DirectorySeparatorChar, '/'));
        }
    }
}
