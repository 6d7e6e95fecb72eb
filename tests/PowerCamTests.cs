/*
 * Tests project files, the project container, registry settings, log file lookup, and the path by
 * which projects are created, opened and upgraded. Each test class works in a temporary folder of
 * its own, made in the constructor and removed in Dispose; ProjectTests also clears
 * Global.ProjectFolder first and deletes whatever folder a test opened. Tests that show forms run
 * on an STA thread of their own, where a timer closes message boxes and counts them, so the counts
 * asserted are the boxes that came up. Older project folders and recordings are built on disk by
 * helpers and then opened through Project.OpenProject, which upgrades or refuses them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;
using PowerCam;
using Xunit;

public class PowerCamTests : IDisposable
{
    /// <summary>
    /// A random name keeps each instance's folder apart; xUnit makes a new instance for every test,
    /// so every test gets a fresh folder.
    /// </summary>
    private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "pctest_" + Path.GetRandomFileName());

    public PowerCamTests()
    {
        Directory.CreateDirectory(m_strDir);
    }

    public void Dispose()
    {
        Global.FsDeleteFolder(m_strDir);
    }

    [Fact]
    public void ProjectFileWrittenAndReadBack()
    {
        ProjectFsp fsp = new ProjectFsp();
        // The third argument is the node path the values are read under: project/ for files that
        // keep them under project, and an empty path for the version 5 file below, whose values
        // sit under the root.
        Assert.True(fsp.Load(Global.AppPath + "\\default.fsp", false, "project/"));
        fsp.MaxScreenSize = "1024x768";
        fsp.Template = "bird";
        // Inserted at the front, so IndexList[0] is this entry when read back and its time 1500
        // can be checked.
        fsp.IndexList.Insert(0, new FspIndex("----", 1500, "2026/1/2 03:04:05", "", ""));
        ProjectFileInfo pfi = new ProjectFileInfo();
        pfi.strFsPath = "Fs1.mp4";
        pfi.strVideoPath = "Video1.mp4";
        pfi.nVideoWidth = 320;
        pfi.nVideoHeight = 240;
        fsp.FileList.Add(pfi);
        // Saved to a new file and read into a fresh ProjectFsp, so only what the file holds can
        // come back.
        fsp.Save(m_strDir + "\\project.fsp");

        ProjectFsp fspRead = new ProjectFsp();
        Assert.True(fspRead.Load(m_strDir + "\\project.fsp", false, "project/"));
        int w = 0, h = 0, vw = 0, vh = 0;
        fspRead.GetFileHeaderDim(ref w, ref h);
        fspRead.GetVideoResolution(ref vw, ref vh);
        // The header size comes from MaxScreenSize "1024x768" and the video resolution from the
        // 320 x 240 entry in the file list.
        Assert.Equal(new[] { 1024, 768, 320, 240 }, new[] { w, h, vw, vh });
        Assert.Equal("bird", fspRead.Template);
        Assert.Equal(1500, fspRead.IndexList[0].Time);
        // Saving keeps the version that default.fsp carries.
        Assert.Equal(ProjectFsp.GetFspVer(Global.AppPath + "\\default.fsp"), ProjectFsp.GetFspVer(m_strDir + "\\project.fsp"));
    }

    [Fact]
    public void Version5ValuesMoveUnderProjectOnSave()
    {
        // A version 5 file holds template and photo right under the root, with no project node.
        File.WriteAllText(m_strDir + "\\project.fsp", "<powercam ver=\"5.0\"><template>bird</template><photo>me.gif</photo></powercam>");
        ProjectFsp fsp = new ProjectFsp();
        Assert.True(fsp.Load(m_strDir + "\\project.fsp", false, ""));
        fsp.Version = "10.0.0";
        // Save with an empty path writes back to the loaded file; with the version raised, the
        // values are written under project, where the read with "project/" finds the photo.
        fsp.Save("");

        ProjectFsp fspRead = new ProjectFsp();
        Assert.True(fspRead.Load(m_strDir + "\\project.fsp", false, "project/"));
        Assert.Equal("me.gif", fspRead.PhotoFile);
    }

    [Fact]
    public void ContainerRoundTrip()
    {
        string src = m_strDir + "\\src", dst = m_strDir + "\\dst", ecmx = m_strDir + "\\p.ecmx";
        Directory.CreateDirectory(src + "\\images\\sub");
        File.WriteAllText(src + "\\project.fsp", "<powercam ver=\"10.0.0\"><project><photo>me.gif</photo></project></powercam>");
        File.WriteAllText(src + "\\cursor.gif", "cursor");
        File.WriteAllText(src + "\\me.gif", "photo");
        File.WriteAllText(src + "\\images\\sub\\a.png", "image");
        Directory.CreateDirectory(src + "\\video\\fs");
        File.WriteAllText(src + "\\video\\fs\\v.mp4", "video");
        // The recording stays in the container when the extend data is written again, and so do
        // the videos when it is written without them (as the theme editor saves).
        Global.AddFileToZip(ecmx, Global.AppPath + "\\res.xml");

        // inteIndex.txt and BGM.fsa are never created in src, so these calls name items that are
        // absent.
        FsApi.SetExtendDataInProject(ecmx, src + "\\project.fsp", src + "\\cursor.gif", src + "\\me.gif",
            src + "\\inteIndex.txt", src + "\\BGM.fsa", src + "\\images", src + "\\video");
        FsApi.SetExtendDataInProject(ecmx, src + "\\project.fsp", src + "\\cursor.gif", src + "\\me.gif",
            src + "\\inteIndex.txt", src + "\\BGM.fsa", src + "\\images");

        // 0 means success; the destination names differ from the source ones (the cursor goes into
        // icons, the photo becomes photo.gif), so each item lands at the path given here.
        Assert.Equal(0, FsApi.GetExtendDataFromProject(ecmx, dst + "\\project.fsp", dst + "\\icons\\cursor.gif", dst + "\\photo.gif",
            dst + "\\inteIndex.txt", dst + "\\BGM.fsa", dst + "\\images", dst + "\\video"));
        Assert.Equal("cursor", File.ReadAllText(dst + "\\icons\\cursor.gif"));
        Assert.Equal("photo", File.ReadAllText(dst + "\\photo.gif"));
        Assert.Equal("image", File.ReadAllText(dst + "\\images\\sub\\a.png"));
        Assert.Equal("video", File.ReadAllText(dst + "\\video\\fs\\v.mp4"));
        // No music file was in the source, so none is extracted.
        Assert.False(File.Exists(dst + "\\BGM.fsa"));
        // Unpacking the whole container shows that res.xml survived both writes of the extend
        // data.
        Assert.True(Global.UnZipFileTo(ecmx, dst + "\\all", null));
        Assert.True(File.Exists(dst + "\\all\\res.xml"));
    }

    [Fact]
    public void NoContainerIsRefused()
    {
        // A plain text file, not a zip archive.
        File.WriteAllText(m_strDir + "\\bad.ecmx", "not a container");
        // Reading extend data from a file that is not a container returns -1 rather than throwing.
        Assert.Equal(-1, FsApi.GetExtendDataFromProject(m_strDir + "\\bad.ecmx", m_strDir + "\\project.fsp", m_strDir + "\\cursor.gif",
            m_strDir + "\\photo.gif", m_strDir + "\\inteIndex.txt", m_strDir + "\\BGM.fsa", m_strDir + "\\images"));
        Assert.False(Global.VerifyFile(m_strDir + "\\bad.ecmx", true));
    }

    [Fact]
    public void RegistrySettingKept()
    {
        // A random key under tests keeps runs apart; before any save, the read returns the given
        // default "none".
        string strKey = @"tests\" + Path.GetRandomFileName();
        Assert.Equal("none", FsRegistry.GetSetting(strKey, "open_time", "none"));
        FsRegistry.SaveSetting(strKey, "open_time", "20261214093000");
        Assert.Equal("20261214093000", FsRegistry.GetSetting(strKey, "open_time", "none"));
    }

    [Fact]
    public void LogFilesNewerThanTime()
    {
        // The dot is removed from the random part so the prefix plus "*" matches just these two
        // files.
        string strPrefix = "pctestlog_" + Path.GetRandomFileName().Replace(".", "");
        string strOld = Path.Combine(Path.GetTempPath(), strPrefix + "_old.log");
        string strNew = Path.Combine(Path.GetTempPath(), strPrefix + "_new.log");
        try
        {
            File.WriteAllText(strOld, "old");
            File.WriteAllText(strNew, "new");
            // The old file's write time is set a minute before the cut-off, while the new file
            // keeps the current time, so only the new one is later than it.
            DateTime time = DateTime.Now.AddMinutes(-10);
            File.SetLastWriteTime(strOld, time.AddMinutes(-1));

            List<string> listFiles = Global.GetLogFileAfterTime(time, strPrefix + "*");
            // Compared by file name, so the list may hold full or bare paths.
            Assert.Equal(new[] { Path.GetFileName(strNew) }, listFiles.ConvertAll(Path.GetFileName).ToArray());
        }
        finally
        {
            // Deleted in finally, since these files sit in the shared temp folder and not in the
            // test folder.
            File.Delete(strOld);
            File.Delete(strNew);
        }
    }
}

// Forms and message boxes of Mono's WinForms do not bear other tests' forms on other threads
// at the same time: these tests run alone.
[CollectionDefinition("PowerCam forms", DisableParallelization = true)]
public class PowerCamFormsCollection { }

[Collection("PowerCam forms")]
public class ProjectTests : IDisposable
{
    private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "pctest_" + Path.GetRandomFileName());
    /// <summary>
    /// Counts message boxes closed by the timer; it adds up over all calls within one test, which
    /// is why one test asserts 2 and then 4.
    /// </summary>
    private int m_nMessages;

    public ProjectTests()
    {
        Directory.CreateDirectory(m_strDir);
        // An empty ProjectFolder is the state with no project open, as the refused-project test
        // checks.
        Global.ProjectFolder = "";
    }

    /// <summary>
    /// Runs a test on a thread of its own (the forms of a thread other tests used may find its
    /// message queue ended), answering and counting the message boxes that come up.
    /// </summary>
    private void RunWithMessageBoxes(Action test)
    {
        // An exception on the test thread is kept here and rethrown on the xUnit thread with its
        // own stack trace, so a failing assert inside still fails the test.
        Exception exTest = null;
        System.Threading.Thread th = new System.Threading.Thread(() =>
        {
            using (Timer tmr = new Timer())
            {
                tmr.Interval = 100;
                // The WinForms timer ticks on this thread's message loop, which modal dialogs and
                // message boxes keep running; the break closes one box per tick, because closing a
                // form changes OpenForms while it is being enumerated.
                tmr.Tick += (sender, e) =>
                {
                    foreach (Form frm in Application.OpenForms)
                    {
                        if (frm.GetType().Name == "MessageBoxForm")
                        {
                            m_nMessages++;
                            frm.Close();
                            break;
                        }
                    }
                };
                tmr.Start();
                try
                {
                    test();
                }
                catch (Exception ex)
                {
                    exTest = ex;
                }
            }
        });
        // WinForms needs an STA thread; a background thread does not keep the process alive if the
        // form hangs.
        th.SetApartmentState(System.Threading.ApartmentState.STA);
        th.IsBackground = true;
        th.Start();
        // A thread still running after 60 seconds fails the test as a hang instead of blocking the
        // run.
        Assert.True(th.Join(60000), "the form hangs");
        if (exTest != null)
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exTest).Throw();
    }

    public void Dispose()
    {
        Global.FsDeleteFolder(Global.ProjectFolder);
        Global.FsDeleteFolder(m_strDir);
    }

    /// <summary>
    /// Reads a private instance field declared on the object's own type, such as a designer control
    /// of a form.
    /// </summary>
    private static T Field<T>(object o, string strName)
    {
        return (T)o.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }

    [Fact]
    public void NewProjectCreatedThenOpenedAgain()
    {
        string strFile = Path.Combine(m_strDir, "lesson.ecmx");
        RunWithMessageBoxes(() =>
        {
            using (frmNewProject frm = new frmNewProject())
            {
                frm.Show();
                Field<TextBox>(frm, "txtProjectFile").Text = strFile;
                // Clicking New with a file path creates the project; the form hides itself once
                // that succeeds.
                Field<Button>(frm, "btnNew").PerformClick();
                Assert.False(frm.Visible);
            }
        });
        // Creation sets ProjectFolder to a working folder holding project.fsp and
        // icons\cursor.gif.
        string strFirstFolder = Global.ProjectFolder;
        Assert.True(File.Exists(strFirstFolder + "\\project.fsp"));
        Assert.True(File.Exists(strFirstFolder + "\\icons\\cursor.gif"));

        // Back to the no-project state with an empty ProjectFsp, so opening has to fill both from
        // the container.
        Global.ProjectFolder = "";
        Global.Fsp = new ProjectFsp();
        bool bOpened = false;
        RunWithMessageBoxes(() => bOpened = Project.OpenProject(strFile));
        Assert.True(bOpened);
        // The open unpacks into a new working folder, so its path differs from the first one.
        Global.FsDeleteFolder(strFirstFolder);
        Assert.NotEqual(strFirstFolder, Global.ProjectFolder);
        // SingleProjectFile holds the full path of the container that was opened.
        Assert.Equal(Path.GetFullPath(strFile), Global.SingleProjectFile);
        Assert.Equal(ProjectFsp.GetFspVer(Global.AppPath + "\\default.fsp"), Global.Fsp.Version);
        Assert.Equal("default", Global.Fsp.Template);
        // Creating and then opening a project brings up no message box.
        Assert.Equal(0, m_nMessages);
    }

    [Fact]
    public void MissingProjectRefused()
    {
        bool bOpened = true;
        RunWithMessageBoxes(() => bOpened = Project.OpenProject(Path.Combine(m_strDir, "none.ecmx")));
        // A missing file is refused with one message and leaves no project open.
        Assert.False(bOpened);
        Assert.Equal("", Global.ProjectFolder);
        Assert.Equal(1, m_nMessages);
    }

    /// <summary>
    /// Writes a recording in the format the FmtConvert/fsOptimize stand-ins read (stubs/fsfile.h),
    /// holding the given media; nMediaSize larger than the media makes it a damaged one.
    /// </summary>
    private static void WriteRecording(string strFile, byte[] media, int nVersion = 0x0900, int nHeight = 600, int nMediaSize = -1)
    {
        using (BinaryWriter bw = new BinaryWriter(File.Create(strFile)))
        {
            bw.Write(new byte[] { (byte)'F', (byte)'S', (byte)'S', (byte)'B' });
            // Nine header integers follow; the media size field takes the real length unless one
            // is given, and a larger one claims more bytes than follow.
            foreach (int n in new[] { nVersion, 800, nHeight, 1000, 0, 0, nMediaSize < 0 ? media.Length : nMediaSize, 0, 0 })
                bw.Write(n);
            bw.Write(media);
        }
    }

    /// <summary>
    /// Makes a project folder of the given major version (project.fsp naming a photo it lacks,
    /// index.html, the recording media.fs and, when music is given, the music recording BGM.fsa).
    /// </summary>
    private string MakeOldFolder(int nVersion, int nHeight, byte[] music)
    {
        // Makes sure the Temp environment variable names a folder; where it is already set it is
        // left alone.
        if (Environment.GetEnvironmentVariable("Temp") == null)
            Environment.SetEnvironmentVariable("Temp", Path.GetTempPath());
        string strOld = Path.Combine(m_strDir, "old" + nVersion);
        Directory.CreateDirectory(Path.Combine(strOld, "icons"));
        // The version is written as nVersion.0.1 with the values under project; the named
        // teacher.gif is never written, and soundfile is BGM.wav only when music is given.
        File.WriteAllText(Path.Combine(strOld, "project.fsp"), "<powercam ver=\"" + nVersion + ".0.1\"><project><template>bird</template>"
            + "<photo>teacher.gif</photo><maxscreensize>800x" + nHeight + "</maxscreensize><realcursor>0</realcursor><cursoryellowbg>0</cursoryellowbg>"
            + "<cursorclickredborder>0</cursorclickredborder><soundfile>" + (music == null ? "" : "BGM.wav") + "</soundfile><soundvolume>100</soundvolume>"
            + "<soundbitrate>128</soundbitrate><soundrepeat>1</soundrepeat></project></powercam>");
        File.WriteAllText(Path.Combine(strOld, "index.html"), "<html></html>");
        // nVersion * 256 puts the major version in the high byte: 9 gives 0x0900, the same as the
        // default; the height matches maxscreensize.
        WriteRecording(Path.Combine(strOld, "media.fs"), new byte[] { 1, 2, 3, 4 }, nVersion * 256, nHeight);
        if (music != null)
            WriteRecording(Path.Combine(strOld, "BGM.fsa"), music);
        return strOld;
    }

    /// <summary>
    /// Makes a version 9 project folder and opens it, which upgrades it.
    /// </summary>
    private void OpenVersion9Folder(byte[] music)
    {
        string strOld = MakeOldFolder(9, 600, music);
        bool bOpened = false;
        RunWithMessageBoxes(() => bOpened = Project.OpenProject(strOld));
        Assert.True(bOpened);
        // A good upgrade brings up exactly one message box.
        Assert.Equal(1, m_nMessages);   // "Upgrade Complete!"
        // The upgraded container is written beside the folder, under the folder name plus .ecmx.
        Assert.Equal(Path.GetFullPath(strOld + ".ecmx"), Global.SingleProjectFile);
    }

    [Fact]
    public void OldProjectUpgradedAndOpened()
    {
        OpenVersion9Folder(null);
        Assert.Equal(ProjectFsp.GetFspVer(Global.AppPath + "\\default.fsp"), Global.Fsp.Version);
        // The recording media.fs becomes Fs1.mp4 in the file list.
        Assert.Equal("Fs1.mp4", Global.Fsp.FileList[0].strFsPath);
        // The project named a photo it lacked: the upgraded project names the default photo instead.
        Assert.Equal("photo.gif", Global.Fsp.PhotoFile);
        Assert.True(File.Exists(Global.ProjectFolder + "\\photo.gif"));
        int w = 0, h = 0;
        Global.Fsp.GetFileHeaderDim(ref w, ref h);
        // The header size comes from maxscreensize 800x600 of the old project.
        Assert.Equal(new[] { 800, 600 }, new[] { w, h });
        // Length 4 is the four media bytes written by MakeOldFolder.
        using (ZipArchive za = ZipFile.OpenRead(Global.SingleProjectFile))
            Assert.Equal(4, za.GetEntry("Fs1.mp4").Length);
    }

    [Fact]
    public void OldProjectMusicConvertedToMp3()
    {
        // The music recording BGM.fsa holds a second of 8 kHz 8-bit mono silence as a WAV file.
        MemoryStream msWav = new MemoryStream();
        using (BinaryWriter bw = new BinaryWriter(msWav))
        {
            bw.Write("RIFF".ToCharArray());
            // The RIFF size is the 36 header bytes after this field plus the 8000 data bytes.
            bw.Write(36 + 8000);
            bw.Write("WAVEfmt ".ToCharArray());
            foreach (int n in new[] { 16, 0x10001, 8000, 8000, 0x80001 })
                bw.Write(n);
            bw.Write("data".ToCharArray());
            bw.Write(8000);
            // 128 is the midpoint of unsigned 8-bit samples, so 8000 of them are a second of
            // silence at 8 kHz.
            for (int i = 0; i < 8000; i++)
                bw.Write((byte)128);
        }
        OpenVersion9Folder(msWav.ToArray());
        // The music is renamed BGM.mp3 in the project and is stored non-empty in the container.
        Assert.Equal("BGM.mp3", Global.Fsp.SoundFile);
        using (ZipArchive za = ZipFile.OpenRead(Global.SingleProjectFile))
            Assert.True(za.GetEntry("BGM.mp3").Length > 0);
    }

    // The cursor picture of a recording taller than 768 is scaled for the conversion; Cancel puts
    // it back as it was.
    [Fact]
    public void UpgradeCanceledInTheConversionLeavesTheCursorAsItWas()
    {
        // Height 1024 is above 768, so the cursor is scaled during conversion.
        string strOld = MakeOldFolder(9, 1024, null);
        string strCursor = Path.Combine(strOld, "icons", "cursor.gif");
        using (FileStream fs = File.Create(strCursor))
            new System.Drawing.Bitmap(16, 24).Save(fs, System.Drawing.Imaging.ImageFormat.Gif);
        // The cursor's bytes are kept to check that Cancel restores them exactly.
        byte[] cursor = File.ReadAllBytes(strCursor);
        RunWithMessageBoxes(() =>
        {
            using (fsFmtCvt.frmFmtCvt frm = new fsFmtCvt.frmFmtCvt(strOld, strOld + ".ecmx", "fsp"))
            {
                // Cancel is clicked as soon as the status shows media.fs being converted, so the
                // upgrade stops partway, after the cursor was scaled.
                Field<Label>(frm, "lCvtState").TextChanged += (sender, e) =>
                {
                    if (((Label)sender).Text == "Converting media.fs ...")
                        Field<Button>(frm, "cmdCancel").PerformClick();
                };
                frm.ShowDialog();
            }
        });
        Assert.Equal(1, m_nMessages);   // "Upgrade has been canceled!"
        // After Cancel no container exists, the cursor is byte for byte as before, icons holds no
        // extra file, and the test folder's top level holds no files.
        Assert.False(File.Exists(strOld + ".ecmx"));
        Assert.Equal(cursor, File.ReadAllBytes(strCursor));
        Assert.Equal(new[] { "cursor.gif" }, Array.ConvertAll(Directory.GetFiles(Path.Combine(strOld, "icons")), Path.GetFileName));
        Assert.Empty(Directory.GetFiles(m_strDir));
    }

    // Projects the upgrade can't convert end with a message instead of hanging: a version 7
    // folder (its upgrade has no status to poll) and a damaged version 6 recording (no repair).
    [Fact]
    public void OldProjectsThatCannotBeUpgradedAreRefusedWithoutHanging()
    {
        bool bOpened = true;
        RunWithMessageBoxes(() => bOpened = Project.OpenProject(MakeOldFolder(7, 600, null)));
        Assert.False(bOpened);
        // The version 7 folder costs two message boxes, and nothing is opened.
        Assert.Equal(2, m_nMessages);   // "Failed to upgrade project!", then the missing project file

        string strEcm = Path.Combine(m_strDir, "damaged6.ecm");
        // The header claims 1000 media bytes while only four follow, which makes this version 6
        // recording a damaged one.
        WriteRecording(strEcm, new byte[] { 1, 2, 3, 4 }, 0x0600, 600, 1000);
        bOpened = true;
        RunWithMessageBoxes(() => bOpened = Project.OpenProject(strEcm));
        Assert.False(bOpened);
        // The count keeps adding up: two more boxes bring it to 4.
        Assert.Equal(4, m_nMessages);   // "Verify project error!", then the missing project file
        // The refused recording stays on disk.
        Assert.True(File.Exists(strEcm));
    }
}
