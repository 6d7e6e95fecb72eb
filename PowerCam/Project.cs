using System;
using System.IO;
using System.Windows.Forms;

namespace PowerCam
{
    public static class Project
    {
        /// <summary>
        /// Opens a project file (.ecmx) into a new working folder: loads its project.fsp into
        /// Global.Fsp and sets Global.SingleProjectFile and Global.ProjectFolder. Old projects (an
        /// .ecm file or .ecmx of an older version, or a project folder with project.fsp and
        /// media.fs) are upgraded first through frmFmtCvt and the upgraded file is opened. A
        /// missing or unreadable file is refused with a message.
        /// </summary>
        public static bool OpenProject(string strFile)
        {
            return OpenProject(strFile, true);
        }

        /// <summary>
        /// Makes a new project file from default.fsp, the default template's cursor and the
        /// default photo, and opens it.
        /// </summary>
        public static bool NewProject(string strFile)
        {
            string strFolder = NewWorkingFolder();
            File.Copy(Global.AppPath + "\\default.fsp", strFolder + "\\project.fsp", true);
            ProjectFsp fsp = new ProjectFsp();
            fsp.Load(strFolder + "\\project.fsp", false, "project/");
            File.Copy(Global.AppPath + "\\template\\" + fsp.Template + "\\icons\\cursor.gif", strFolder + "\\icons\\cursor.gif", true);
            File.Copy(Global.AppPath + "\\encfiles\\photo.gif", strFolder + "\\" + fsp.PhotoFile, true);
            Global.FsDeleteFile(strFile);
            FsApi.SetExtendDataInProject(strFile, strFolder + "\\project.fsp", strFolder + "\\icons\\cursor.gif", strFolder + "\\" + fsp.PhotoFile,
                strFolder + "\\inteIndex.txt", strFolder + "\\BGM.fsa", strFolder + "\\images");
            Global.FsDeleteFolder(strFolder);
            return OpenProject(strFile, false);
        }

        private static bool OpenProject(string strFile, bool bUpgrade)
        {
            if (bUpgrade && Directory.Exists(strFile) && File.Exists(strFile + "\\project.fsp") && File.Exists(strFile + "\\media.fs")
                && MajorVersion(ProjectFsp.GetFspVer(strFile + "\\project.fsp")) < MajorVersion(ProjectFsp.GetFspVer(Global.AppPath + "\\default.fsp")))
                return Upgrade(strFile, FreeProjectName(strFile), "fsp");
            if (!File.Exists(strFile))
            {
                MessageBox.Show(Lang.GetResource("frmNewProject", "msgNoProject", "The project file does not exist:") + "\n" + strFile, Global.MsgTitle);
                return false;
            }
            if (!Global.IsZipFile(strFile))
            {
                // Before this version a project file was a recording with the project inside (an
                // .ecm, or an older .ecmx), in the format only FmtConvert.dll reads.
                int nVer = FsApi.GetFileFormatVersion(strFile) / 256;
                bool bEcm = Path.GetExtension(strFile).ToLower() == ".ecm";
                if (bUpgrade && nVer > 0 && nVer < MajorVersion(ProjectFsp.GetFspVer(Global.AppPath + "\\default.fsp")))
                    return Upgrade(strFile, bEcm ? FreeProjectName(strFile) : strFile, bEcm ? "ecm" : "ecmX");
                MessageBox.Show(Lang.GetResource("frmCommon", "msgVerifyProjectErr", "Verify project error!") + "\n" + strFile, Global.MsgTitle);
                return false;
            }

            string strFolder = NewWorkingFolder();
            ProjectFsp fsp = new ProjectFsp();
            if (FsApi.GetExtendDataFromProject(strFile, strFolder + "\\project.fsp", strFolder + "\\icons\\cursor.gif", strFolder + "\\photo.gif",
                    strFolder + "\\inteIndex.txt", strFolder + "\\BGM.fsa", strFolder + "\\images", strFolder + "\\video") == -1
                || !fsp.Load(strFolder + "\\project.fsp", false, "project/"))
            {
                Global.FsDeleteFolder(strFolder);
                MessageBox.Show(Lang.GetResource("frmCommon", "msgVerifyProjectErr", "Verify project error!") + "\n" + strFile, Global.MsgTitle);
                return false;
            }

            // The photo comes out under photo.gif and takes the name project.fsp gives it.
            if (fsp.PhotoFile != "" && fsp.PhotoFile != "photo.gif" && File.Exists(strFolder + "\\photo.gif"))
                Global.FsMoveFile(strFolder + "\\photo.gif", strFolder + "\\" + fsp.PhotoFile, true);

            Global.Fsp = fsp;
            Global.SingleProjectFile = Path.GetFullPath(strFile);
            Global.ProjectFolder = strFolder;
            return true;
        }

        /// <summary>
        /// Runs the upgrade form, then opens what it wrote (without upgrading again).
        /// frmFmtCvt uses Global.ProjectFolder as its own working folder; it is left empty.
        /// </summary>
        private static bool Upgrade(string strSource, string strUpgradeFile, string strSourceType)
        {
            using (fsFmtCvt.frmFmtCvt frm = new fsFmtCvt.frmFmtCvt(strSource, strUpgradeFile, strSourceType))
                frm.ShowDialog();
            Global.ProjectFolder = "";
            return OpenProject(strUpgradeFile, false);
        }

        /// <summary>
        /// The .ecmx beside an .ecm file or a project folder, with the same name, or with a
        /// number added when that is taken: lesson.ecmx, lesson1.ecmx, ...
        /// </summary>
        private static string FreeProjectName(string strSource)
        {
            string strBase = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(strSource).TrimEnd(Path.DirectorySeparatorChar)),
                Path.GetFileNameWithoutExtension(strSource.TrimEnd('\\', '/')));
            if (!File.Exists(strBase + ".ecmx"))
                return strBase + ".ecmx";
            return Global.GenerateFileName(Path.GetDirectoryName(strBase), Path.GetFileName(strBase), ".ecmx");
        }

        private static string NewWorkingFolder()
        {
            string strFolder;
            do
            {
                strFolder = Path.GetTempPath() + "_fsproj_" + Path.GetRandomFileName();
            } while (Directory.Exists(strFolder));
            Global.FsCreateFolder(strFolder + "\\icons", true);
            return strFolder;
        }

        private static int MajorVersion(string strVersion)
        {
            int n;
            int.TryParse(strVersion.Split('.')[0], out n);
            return n;
        }
    }
}
