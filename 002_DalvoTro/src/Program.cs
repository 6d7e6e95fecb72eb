/*
 * Starts DalvoTro. It refuses to run beside another instance of itself, or while the stored
 * PowerPoint recording flag is "1" and Global.IsAppTouching("PowerPoint") holds. It offers to
 * upload log files written since a run-start stamp kept in the registry, then opens or creates a
 * project and runs the main bar. The "open_time" stamp is written before the project step and
 * cleared only after the main form closes, so any start that gets past the checks leaves a stamp
 * for the next start to find until a full run ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using PowerCam;

namespace DalvoTro
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Returning here happens before the stamp is rewritten, so a refused start keeps the
            // earlier run's stamp.
            if (PrevInstance())
            {
                MessageBox.Show(Lang.GetResource("frmNewProject", "msgStartErr", "Can not start another DalvoTro since there is another instance running."));
                return;
            }

            if (FsRegistry.GetSetting(@"tokens\PowerPoint", "recording", "0") == "1"
                && Global.IsAppTouching("PowerPoint"))
            {
                MessageBox.Show(Lang.GetResource("frmCommon", "reEntryWin", ""));
                return;
            }

            // send crash file
            string stringTime = FsRegistry.GetSetting(@"tokens\PowerCam", "open_time", "");
            DateTime time;
            // An empty or missing stamp fails this exact 14-digit parse, so no upload is offered
            // after a run that ended normally.
            if (DateTime.TryParseExact(stringTime, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None, out time))
            {
                // The pattern matches the log names built below as "DalvoTro_10_" plus a stamp
                // plus ".log".
                List<string> dumpFiles = Global.GetLogFileAfterTime(time, "DalvoTro_10*");
                if (dumpFiles.Count > 0)
                {
                    // Every found log goes into this one zip in the temp folder, which is then
                    // handed to the upload dialog.
                    string toFile = Global.GenerateFileName(Path.GetTempPath(), "DalvoTroDump", ".zip");
                    foreach (string f in dumpFiles)
                    {
                        Global.AddFileToZip(toFile, f);
                    }
                    frmDumpUpload frm = new frmDumpUpload(toFile);
                    frm.ShowDialog();
                }
            }

            // save open time
            FsRegistry.SaveSetting(@"tokens\PowerCam", "open_time", DateTime.Now.ToString("yyyyMMddHHmmss"));

            // prepare for new project
            Global.Caller = "";
            // Emptied first so the check after the dialog can tell whether it opened or created a
            // project.
            Global.ProjectFolder = "";
            frmNewProject frm1;
            if (args.Length == 0)
            {
                frm1 = new frmNewProject();
                frm1.ShowDialog();
                if (Global.ProjectFolder == "")//no project is opened or created.
                    return;
            }
            else
            {
                // A command-line argument is treated as a project path, and failing either check
                // ends the start without further messages.
                if (!Global.CheckDriveType_DalvadexSpecialForMacVer(args[0]))
                    return;

                if (!Project.OpenProject(args[0]))
                    return;
            }

            // open the log where GetLogFileAfterTime looks, so a next start can send it;
            // opened only once a project is open, so a start cancelled before leaves nothing to send
            NoteEditEngine.NoteEditLog.LogFilePath = Path.Combine(Path.GetTempPath(), "DalvoTro_10_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log");
            NoteEditEngine.NoteEditLog.LogFileWriter = new StreamWriter(NoteEditEngine.NoteEditLog.LogFilePath, true) { AutoFlush = true };

            // These static system events are subscribed only for the life of the main form and
            // removed after Application.Run returns.
            Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(Global.SystemEvents_PowerModeChanged);
            Microsoft.Win32.SystemEvents.SessionEnding += new Microsoft.Win32.SessionEndingEventHandler(Global.SystemEvents_SessionEnding);

            Application.Run(new frmMainBar());

            Microsoft.Win32.SystemEvents.PowerModeChanged -= new Microsoft.Win32.PowerModeChangedEventHandler(Global.SystemEvents_PowerModeChanged);
            Microsoft.Win32.SystemEvents.SessionEnding -= new Microsoft.Win32.SessionEndingEventHandler(Global.SystemEvents_SessionEnding);

            // clear open time
            FsRegistry.SaveSetting(@"tokens\PowerCam", "open_time", "");
        }

        /// <summary>
        /// Counts running processes with this process's name; the current one is among them, so
        /// more than one means another copy is running.
        /// </summary>
        static bool PrevInstance()
        {
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName);
            if (processes.Length > 1)
            {
                return true;
            }
            return false;
        }
    }
}
