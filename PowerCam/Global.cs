using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PowerCam
{
    /// <summary>
    /// Application and project state shared by the programs, the upgrade form and the theme
    /// editor, with the file and zip helpers they use.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// Folder of the installed application; the data files (res.xml, default.fsp, template,
        /// encfiles, Editor) lie beside it.
        /// </summary>
        public static string AppPath = BasicUtility.FSUtility.AppFolder;

        /// <summary>
        /// "" for DalvoTro, "fseditor" for the theme editor.
        /// </summary>
        public static string Caller = "";

        /// <summary>
        /// Working folder the open project is extracted to; "" when no project is open.
        /// </summary>
        public static string ProjectFolder = "";

        /// <summary>
        /// The project file (.ecmx) the working folder belongs to.
        /// </summary>
        public static string SingleProjectFile = "";

        /// <summary>
        /// project.fsp of the open project.
        /// </summary>
        public static ProjectFsp Fsp = new ProjectFsp();

        public static string MsgTitle
        {
            get { return Caller == "fseditor" ? "DalvoTro ThemeEditor" : "DalvoTro"; }
        }

        /// <summary>
        /// Loads the strings of res.xml for the program.
        /// </summary>
        public static void PowerCamInit()
        {
            BasicUtility.Lang.Init(AppPath + "\\res.xml");
        }

        #region Files and folders

        public static void FsCopyFolder(string strSrcFolder, string strDstFolder, bool bOverwrite)
        {
            if (!Directory.Exists(strSrcFolder))
                return;
            Directory.CreateDirectory(strDstFolder);
            foreach (string strFile in Directory.GetFiles(strSrcFolder))
                File.Copy(strFile, Path.Combine(strDstFolder, Path.GetFileName(strFile)), bOverwrite);
            foreach (string strFolder in Directory.GetDirectories(strSrcFolder))
                FsCopyFolder(strFolder, Path.Combine(strDstFolder, Path.GetFileName(strFolder)), bOverwrite);
        }

        /// <summary>
        /// With bCreateParent false the parent folder must already exist.
        /// </summary>
        public static void FsCreateFolder(string strFolder, bool bCreateParent)
        {
            if (!bCreateParent && !Directory.Exists(Path.GetDirectoryName(strFolder)))
                return;
            Directory.CreateDirectory(strFolder);
        }

        /// <summary>
        /// Deletes the file if it is there, read-only or not; a file in use is left.
        /// </summary>
        public static void FsDeleteFile(string strFile)
        {
            try
            {
                if (File.Exists(strFile))
                {
                    File.SetAttributes(strFile, FileAttributes.Normal);
                    File.Delete(strFile);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        /// <summary>
        /// Deletes the folder and everything in it if it is there; files in use are left.
        /// </summary>
        public static void FsDeleteFolder(string strFolder)
        {
            if (string.IsNullOrEmpty(strFolder) || !Directory.Exists(strFolder))
                return;
            foreach (string strFile in Directory.GetFiles(strFolder))
                FsDeleteFile(strFile);
            foreach (string strSub in Directory.GetDirectories(strFolder))
                FsDeleteFolder(strSub);
            try
            {
                Directory.Delete(strFolder, false);
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        public static void FsMoveFile(string strSrc, string strDst, bool bOverwrite)
        {
            if (File.Exists(strDst))
            {
                if (!bOverwrite)
                    return;
                FsDeleteFile(strDst);
            }
            File.Move(strSrc, strDst);
        }

        /// <summary>
        /// A full path in strFolder that is not in use: strPrefix, a number from 1 up, strExt.
        /// For example Fs1.mp4, then Fs2.mp4.
        /// </summary>
        public static string GenerateFileName(string strFolder, string strPrefix, string strExt)
        {
            string strFile;
            int n = 1;
            do
            {
                strFile = Path.Combine(strFolder, strPrefix + n.ToString() + strExt);
                n++;
            } while (File.Exists(strFile) || Directory.Exists(strFile));
            return strFile;
        }

        /// <summary>
        /// Removes the temporary folders the theme editor leaves behind when it does not end
        /// cleanly (imports and theme packages).
        /// </summary>
        public static void ClearFolder()
        {
            foreach (string strPattern in new string[] { "_fsThemeImport_*", "_fsThemeSaveAs_*" })
            {
                foreach (string strFolder in Directory.GetDirectories(Path.GetTempPath(), strPattern))
                    FsDeleteFolder(strFolder);
            }
        }

        /// <summary>
        /// True when the drive of strPath has nSize bytes free. Otherwise a message is shown,
        /// unless bQuiet.
        /// </summary>
        public static bool CheckFreeSpace(string strPath, long nSize, bool bQuiet)
        {
            string strFull = Path.GetFullPath(strPath);
            DriveInfo diBest = null;
            foreach (DriveInfo di in DriveInfo.GetDrives())
            {
                string strRoot = di.RootDirectory.FullName;
                if (strFull.StartsWith(strRoot, StringComparison.OrdinalIgnoreCase)
                    && (diBest == null || strRoot.Length > diBest.RootDirectory.FullName.Length))
                    diBest = di;
            }
            if (diBest == null || diBest.AvailableFreeSpace >= nSize)
                return true;
            if (!bQuiet)
                MessageBox.Show(Lang.GetResource("frmCommon", "msgNoFreeSpace", "Not enough free space on disk.") + "\n" + diBest.RootDirectory.FullName, MsgTitle);
            return false;
        }

        /// <summary>
        /// Shortens str in the middle with "..." until it fits nWidth pixels in the font of
        /// lblMeasure, so both ends of a path stay readable.
        /// </summary>
        public static string contractStr(string str, int nWidth, Label lblMeasure)
        {
            if (TextRenderer.MeasureText(str, lblMeasure.Font).Width <= nWidth)
                return str;
            int nKeep = str.Length;
            string strShort = str;
            while (nKeep > 0)
            {
                nKeep--;
                int nHead = nKeep / 2;
                strShort = str.Substring(0, nHead) + "..." + str.Substring(str.Length - (nKeep - nHead));
                if (TextRenderer.MeasureText(strShort, lblMeasure.Font).Width <= nWidth)
                    break;
            }
            return strShort;
        }

        #endregion

        #region Zip

        /// <summary>
        /// Writes the contents of strFolder (not the folder itself) into the zip strZipFile.
        /// </summary>
        public static void ZipFolderTo(string strFolder, string strZipFile, bool bOverwrite)
        {
            if (File.Exists(strZipFile))
            {
                if (!bOverwrite)
                    return;
                FsDeleteFile(strZipFile);
            }
            ZipFile.CreateFromDirectory(strFolder, strZipFile, CompressionLevel.Optimal, false);
        }

        /// <summary>
        /// Extracts the zip into strFolder, overwriting files there; pbProgress, when given,
        /// follows the entries. False when the file is no zip.
        /// </summary>
        public static bool UnZipFileTo(string strZipFile, string strFolder, ProgressBar pbProgress)
        {
            try
            {
                using (ZipArchive za = ZipFile.OpenRead(strZipFile))
                {
                    int n = 0;
                    foreach (ZipArchiveEntry ze in za.Entries)
                    {
                        string strDst = Path.GetFullPath(Path.Combine(strFolder, ze.FullName));
                        if (ze.FullName.EndsWith("/"))
                            Directory.CreateDirectory(strDst);
                        else
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(strDst));
                            ze.ExtractToFile(strDst, true);
                        }
                        n++;
                        if (pbProgress != null)
                            pbProgress.Value = pbProgress.Minimum + (pbProgress.Maximum - pbProgress.Minimum) * n / za.Entries.Count;
                    }
                }
                return true;
            }
            catch (InvalidDataException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public static bool IsZipFile(string strFile)
        {
            try
            {
                using (ZipArchive za = ZipFile.OpenRead(strFile))
                {
                    return true;
                }
            }
            catch (InvalidDataException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds strFile under its own name to the zip strZipFile, which is made if it is not there.
        /// </summary>
        public static void AddFileToZip(string strZipFile, string strFile)
        {
            using (ZipArchive za = ZipFile.Open(strZipFile, File.Exists(strZipFile) ? ZipArchiveMode.Update : ZipArchiveMode.Create))
            {
                string strName = Path.GetFileName(strFile);
                ZipArchiveEntry zeOld = za.Mode == ZipArchiveMode.Update ? za.GetEntry(strName) : null;
                if (zeOld != null)
                    zeOld.Delete();
                // The log being written is shared, so it is read without locking it.
                using (FileStream fs = new FileStream(strFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (Stream s = za.CreateEntry(strName).Open())
                    fs.CopyTo(s);
            }
        }

        #endregion

        /// <summary>
        /// Log files matching strPattern in the log folder (the temp folder, where
        /// NoteEditLog writes) that were written after time.
        /// </summary>
        public static List<string> GetLogFileAfterTime(DateTime time, string strPattern)
        {
            List<string> listRet = new List<string>();
            foreach (string strFile in Directory.GetFiles(Path.GetTempPath(), strPattern))
            {
                if (File.GetLastWriteTime(strFile) > time)
                    listRet.Add(strFile);
            }
            return listRet;
        }

        /// <summary>
        /// True when a running process belongs to strApp: its process name or main window title
        /// holds the name (PowerPoint runs as POWERPNT with "PowerPoint" in its title).
        /// </summary>
        public static bool IsAppTouching(string strApp)
        {
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    if (p.ProcessName.IndexOf(strApp, StringComparison.OrdinalIgnoreCase) >= 0
                        || p.MainWindowTitle.IndexOf(strApp, StringComparison.OrdinalIgnoreCase) >= 0)
                        return true;
                }
                catch (InvalidOperationException) { }   // ended meanwhile
                catch (System.ComponentModel.Win32Exception) { }
                catch (NotSupportedException) { }
            }
            return false;
        }

        /// <summary>
        /// True when the keyboard focus is on the window hWnd or on a window inside it.
        /// </summary>
        public static bool IsFocusOn(IntPtr hWnd)
        {
            Control ctrl = Control.FromHandle(hWnd);
            return ctrl != null && ctrl.ContainsFocus;
        }

        /// <summary>
        /// Version of the system as major*10+minor, e.g. 61 for 6.1; 60 and up have DWM.
        /// </summary>
        public static int GetWinVersion()
        {
            Version v = Environment.OSVersion.Version;
            return v.Major * 10 + v.Minor;
        }

        /// <summary>
        /// A project on a network share (as a Mac host's folder shared into the virtual machine)
        /// or on a CD cannot be worked on: it is refused with a message.
        /// </summary>
        public static bool CheckDriveType_DalvadexSpecialForMacVer(string strPath)
        {
            bool bRemote = strPath.StartsWith("\\\\");
            if (!bRemote)
            {
                string strRoot = Path.GetPathRoot(Path.GetFullPath(strPath));
                foreach (DriveInfo di in DriveInfo.GetDrives())
                {
                    if (string.Equals(di.Name, strRoot, StringComparison.OrdinalIgnoreCase))
                        bRemote = di.DriveType == DriveType.Network || di.DriveType == DriveType.CDRom;
                }
            }
            if (bRemote)
                MessageBox.Show(Lang.GetResource("frmCommon", "msgDriveType", "Please copy the project to a local hard drive first."), MsgTitle);
            return !bRemote;
        }

        /// <summary>
        /// True when the project file is there and its container can be read. Otherwise a
        /// message is shown, unless bQuiet.
        /// </summary>
        public static bool VerifyFile(string strFile, bool bQuiet)
        {
            if (File.Exists(strFile) && IsZipFile(strFile))
                return true;
            if (!bQuiet)
                MessageBox.Show(Lang.GetResource("frmCommon", "msgVerifyProjectErr", ""), MsgTitle);
            return false;
        }

        #region Cursor picture during upgrade (64099)

        private const string CURSOR_BACKUP_EXT = ".64099";

        /// <summary>
        /// Recordings taller than 768 lines get the cursor picture scaled up by the same ratio
        /// for the conversion, so the cursor keeps its size on screen; the original is kept
        /// beside it until DoRecoverCursor_64099. With RealCursor the recording draws its own
        /// cursor and the picture is left alone.
        /// </summary>
        public static void DoDalvadexWant_64099(string strCursorFile, int nMediaWidth, int nMediaHeight, ProjectFsp fsp)
        {
            if (!File.Exists(strCursorFile) || fsp.RealCursor == "1" || nMediaHeight <= 768)
                return;
            File.Copy(strCursorFile, strCursorFile + CURSOR_BACKUP_EXT, true);
            Bitmap bmpScaled;
            using (Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(strCursorFile))))
            {
                bmpScaled = new Bitmap(img.Width * nMediaHeight / 768, img.Height * nMediaHeight / 768);
                using (Graphics g = Graphics.FromImage(bmpScaled))
                    g.DrawImage(img, 0, 0, bmpScaled.Width, bmpScaled.Height);
            }
            // Through a stream, so the path maps under Mono as well.
            using (FileStream fs = File.Create(strCursorFile))
                bmpScaled.Save(fs, ImageFormat.Gif);
            bmpScaled.Dispose();
        }

        /// <summary>
        /// Puts back the cursor picture DoDalvadexWant_64099 scaled.
        /// </summary>
        public static void DoRecoverCursor_64099(string strCursorFile)
        {
            if (File.Exists(strCursorFile + CURSOR_BACKUP_EXT))
                FsMoveFile(strCursorFile + CURSOR_BACKUP_EXT, strCursorFile, true);
        }

        #endregion

        #region System events

        /// <summary>
        /// Before the system suspends, the open project's project.fsp is written and packed into
        /// the project file, so nothing is lost if the machine does not wake up.
        /// </summary>
        public static void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend)
                SaveOpenProject();
        }

        /// <summary>
        /// At logoff or shutdown the open project is saved the same way, and the open_time token
        /// is cleared: the program ends cleanly, so the next start sends no crash files.
        /// </summary>
        public static void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            SaveOpenProject();
            FsRegistry.SaveSetting(@"tokens\PowerCam", "open_time", "");
        }

        /// <summary>
        /// Puts the notes of the open project's window into Fsp; the window hands it on while it is
        /// open, and SaveOpenProject calls it before it writes project.fsp.
        /// </summary>
        public static Action PutNotesIntoFsp = null;

        /// <summary>
        /// Writes the open project's project.fsp and packs it, with the rest of the working
        /// folder's extend data and its videos, into the project file.
        /// </summary>
        public static void SaveOpenProject()
        {
            if (ProjectFolder == "" || SingleProjectFile == "" || !File.Exists(ProjectFolder + "\\project.fsp"))
                return;
            if (PutNotesIntoFsp != null)
                PutNotesIntoFsp();
            Fsp.Save("");
            FsApi.SetExtendDataInProject(SingleProjectFile,
                ProjectFolder + "\\project.fsp",
                ProjectFolder + "\\icons\\cursor.gif",
                ProjectFolder + "\\" + Fsp.PhotoFile,
                ProjectFolder + "\\inteIndex.txt",
                ProjectFolder + "\\BGM.fsa",
                ProjectFolder + "\\images",
                ProjectFolder + "\\video");
        }

        #endregion
    }
}
