using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using PowerCam;
using Xunit;

// Program.Main shows modal forms that RunMain answers through Application.OpenForms: no other
// test's forms may be open meanwhile.
[CollectionDefinition("DalvoTro start", DisableParallelization = true)]
public class DalvoTroStartCollection { }

[Collection("DalvoTro start")]
public class DalvoTroStartTests
{
    private static readonly string SuiteRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../.."));

    // Job: after a run that did not end cleanly, the start zips the logs written since its
    // open_time and the dialog sends them to the dump server (stubs/dump_receiver.py on 127.0.0.1).
    [Fact]
    public void UncleanEndSendsTheNewerLogsToTheDumpServer()
    {
        string recvDir = Path.Combine(Path.GetTempPath(), "dt_recv_" + Guid.NewGuid().ToString("N"));
        string newLog = Path.Combine(Path.GetTempPath(), "DalvoTro_10_t" + Guid.NewGuid().ToString("N") + ".log");
        string oldLog = Path.Combine(Path.GetTempPath(), "DalvoTro_10_t" + Guid.NewGuid().ToString("N") + ".log");
        File.WriteAllText(newLog, "written after the unclean start");
        File.WriteAllText(oldLog, "written before it");
        File.SetLastWriteTime(oldLog, DateTime.Now.AddHours(-2));
        Process receiver = Start("python3", "\"" + Path.Combine(SuiteRoot, "stubs/dump_receiver.py") + "\" --port 0 --dir \"" + recvDir + "\"");
        string savedUrl = FsRegistry.GetSetting(@"settings\PowerCam", "dump_url", null);
        try
        {
            string port = receiver.StandardOutput.ReadLine().Split(' ').Last();
            FsRegistry.SaveSetting(@"settings\PowerCam", "dump_url", "http://127.0.0.1:" + port + "/dump");
            FsRegistry.SaveSetting(@"tokens\PowerPoint", "recording", "0");
            FsRegistry.SaveSetting(@"tokens\PowerCam", "open_time", DateTime.Now.AddHours(-1).ToString("yyyyMMddHHmmss"));

            bool sent = false;
            RunMain(f =>
            {
                if (f.GetType().Name == "frmDumpUpload")
                {
                    f.AcceptButton.PerformClick();
                    sent = true;
                }
                else
                    f.Close();  // the project dialog: cancelled
            });

            Assert.True(sent, "the dump dialog was shown");
            string zip = Directory.GetFiles(recvDir).Single();
            using (ZipArchive za = ZipFile.OpenRead(zip))
            {
                Assert.Contains(za.Entries, en => en.Name == Path.GetFileName(newLog));
                Assert.DoesNotContain(za.Entries, en => en.Name == Path.GetFileName(oldLog));
            }
        }
        finally
        {
            receiver.Kill();
            if (savedUrl != null)
                FsRegistry.SaveSetting(@"settings\PowerCam", "dump_url", savedUrl);
            else
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\DalvoTro\settings\PowerCam", true))
                    rk.DeleteValue("dump_url", false);
            FsRegistry.SaveSetting(@"tokens\PowerCam", "open_time", "");
            File.Delete(newLog);
            File.Delete(oldLog);
            Directory.Delete(recvDir, true);
        }
    }

    // Job: while PowerPoint records (token set and PowerPoint running) the start is refused with
    // its message, before it marks itself open.
    [Fact]
    public void RecordingTokenWithPowerPointRunningRefusesTheStart()
    {
        // PowerPoint stand-in: a process of that name.
        string dir = Path.Combine(Path.GetTempPath(), "dt_pp_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.Copy("/bin/sleep", Path.Combine(dir, "PowerPoint"));
        Process.Start("chmod", "+x \"" + Path.Combine(dir, "PowerPoint") + "\"").WaitForExit();
        Process powerPoint = Start(Path.Combine(dir, "PowerPoint"), "60");
        try
        {
            FsRegistry.SaveSetting(@"tokens\PowerPoint", "recording", "1");
            FsRegistry.SaveSetting(@"tokens\PowerCam", "open_time", "untouched");

            string shown = null;
            RunMain(f =>
            {
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                shown = text != null ? (string)text.GetValue(f) : f.GetType().Name;
                f.Close();
            });

            Assert.Equal(Lang.GetResource("frmCommon", "reEntryWin", "(missing)"), shown);
            Assert.Equal("untouched", FsRegistry.GetSetting(@"tokens\PowerCam", "open_time", ""));
        }
        finally
        {
            powerPoint.Kill();
            FsRegistry.SaveSetting(@"tokens\PowerPoint", "recording", "0");
            FsRegistry.SaveSetting(@"tokens\PowerCam", "open_time", "");
            Directory.Delete(dir, true);
        }
    }

    // Job: the power and logoff handlers Program attaches keep the open project with the notes
    // drawn on its window since the last save: a suspend packs them with project.fsp into the
    // project file, a logoff too, and it also ends the run cleanly (open_time cleared).
    [Fact]
    public void SuspendAndLogoffSaveTheNotesOfTheOpenWindowAndLogoffEndsTheRunCleanly()
    {
        MainBarTests.WithWindow((frm, canvas) =>
        {
            MainBarTests.Draw(frm, canvas, "mnuRect");
            Global.SystemEvents_PowerModeChanged(null, new PowerModeChangedEventArgs(PowerModes.Suspend));
            Assert.Equal(1, SavedNoteCount());

            MainBarTests.Draw(frm, canvas, "mnuEllipse");
            FsRegistry.SaveSetting(@"tokens\PowerCam", "open_time", DateTime.Now.ToString("yyyyMMddHHmmss"));
            Global.SystemEvents_SessionEnding(null, new SessionEndingEventArgs(SessionEndReasons.Logoff));
            Assert.Equal(2, SavedNoteCount());
            Assert.Equal("", FsRegistry.GetSetting(@"tokens\PowerCam", "open_time", "unset"));
        });
    }

    /// <summary>
    /// The notes in the project.fsp of the open project's file.
    /// </summary>
    private static int SavedNoteCount()
    {
        XmlDocument xd = new XmlDocument();
        using (ZipArchive za = ZipFile.OpenRead(Global.SingleProjectFile))
        using (Stream s = za.GetEntry("project.fsp").Open())
            xd.Load(s);
        return xd.SelectNodes("powercam/project/objects/object").Count;
    }

    /// <summary>
    /// Runs DalvoTro's Program.Main without arguments; each form it shows is handed to onForm,
    /// which must close it.
    /// </summary>
    private static void RunMain(Action<Form> onForm)
    {
        MethodInfo main = typeof(DalvoTro.frmDumpUpload).Assembly.GetType("DalvoTro.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        using (Timer timer = new Timer { Interval = 300 })
        {
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible);
                if (f != null)
                    onForm(f);
            };
            timer.Start();
            main.Invoke(null, new object[] { new string[0] });
        }
    }

    private static Process Start(string file, string args)
    {
        return Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
    }
}
