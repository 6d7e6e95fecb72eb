using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DalvoTro;
using NoteEditEngine;
using NoteEditEngine.Notes;
using PowerCam;
using Xunit;

// The window's project (Global) and Mono's forms are shared: these tests run alone.
[CollectionDefinition("MainBar", DisableParallelization = true)]
public class MainBarCollection { }

[Collection("MainBar")]
public class MainBarTests
{
    // Job: the window opens on the project Program opened, titled with its file, with the notes
    // saved in it; Save writes them into the project file and Exit drops the working folder.
    [Fact]
    public void SavedNotesComeBackWhenTheProjectIsOpenedAgain()
    {
        WithWindow((frm, canvas) =>
        {
            string strFolder = Global.ProjectFolder;
            Draw(frm, canvas, "mnuParallelogram");
            Click(frm, "mnuSave");
            Click(frm, "mnuExit");
            Assert.False(Directory.Exists(strFolder));

            Assert.True(Project.OpenProject(Global.SingleProjectFile));
            using (frmMainBar frmAgain = new frmMainBar())
            {
                frmAgain.Show();
                Assert.EndsWith(" - " + Global.SingleProjectFile, frmAgain.Text);
                Assert.IsType<CNoteParallelogram>(Assert.Single(Canvas(frmAgain).m_listNote));
            }
        });
    }

    // Job: each note tool of the Insert menu draws its note on the canvas.
    [Fact]
    public void EachInsertToolDrawsItsNote()
    {
        WithWindow((frm, canvas) =>
        {
            ToolStripMenuItem insert = (ToolStripMenuItem)frm.MainMenuStrip.Items["mnuInsert"];
            List<string> tools = insert.DropDownItems.Cast<ToolStripItem>().Select(i => i.Name.Substring(3)).Except(new[] { "Image", "Video" }).ToList();
            Assert.Equal(27, tools.Count);
            foreach (string strTool in tools)
            {
                TypeOfNote expected = strTool.Contains("Text") ? TypeOfNote.Text : strTool == "Arrow" ? TypeOfNote.Line : (TypeOfNote)Enum.Parse(typeof(TypeOfNote), strTool);
                CNoteObject note = Draw(frm, canvas, "mnu" + strTool);
                Assert.True(note != null && note.m_type == expected, strTool + " drew " + (note == null ? "nothing" : note.m_type.ToString()));
                Assert.Equal(strTool == "LayoutText" || strTool == "Grid", note.m_bLayoutObj);
            }
        });
    }

    // Job: a new text box takes the characters typed and the editing keys the window passes on.
    [Fact]
    public void TextIsTypedAndEditedWithTheKeys()
    {
        WithWindow((frm, canvas) =>
        {
            CNoteShape note = (CNoteShape)Draw(frm, canvas, "mnuText");
            canvas.Refresh();
            MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo cmdKey = typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
            keyPress.Invoke(canvas, new object[] { new KeyPressEventArgs('a') });
            keyPress.Invoke(canvas, new object[] { new KeyPressEventArgs('b') });
            canvas.Refresh();
            Message msg = new Message();
            Assert.True((bool)cmdKey.Invoke(frm, new object[] { msg, Keys.Left }));
            keyPress.Invoke(canvas, new object[] { new KeyPressEventArgs('X') });
            Assert.Equal("aXb", note.m_ntNoteText.m_strText);
        });
    }

    // Job: the picture tool puts the picked picture into the project's images folder.
    [Fact]
    public void PictureToolStoresThePictureInTheProjectImages()
    {
        WithWindow((frm, canvas) =>
        {
            string strPng = Path.Combine(Path.GetDirectoryName(Global.SingleProjectFile), "pic.png");
            new Bitmap(40, 30).Save(strPng);
            ((OpenFileDialog)typeof(BaseEditWnd).GetField("OpenImageDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(canvas)).InitialDirectory = Path.GetDirectoryName(strPng);
            PickFile(strPng);
            Click(frm, "mnuImage");

            CNoteImage note = Assert.IsType<CNoteImage>(Assert.Single(canvas.m_listNote));
            Assert.True(File.Exists(Path.Combine(Global.ProjectFolder, "images", note.m_strFilePath)));
        });
    }

    // Job: the video tool imports the picked video with the size, length and first frame the
    // player gives, and the canvas draws it through the player.
    [Fact]
    public void VideoToolImportsThroughThePlayerAndTheCanvasDrawsIt()
    {
        WithWindow((frm, canvas) =>
        {
            CNoteVideo note = ImportVideo(frm, canvas);
            Assert.Equal(new[] { 64, 48, 1500 }, new[] { note.m_nSrcWidth, note.m_nSrcHeight, note.m_nVideoDuration });
            Assert.Equal(Color.DimGray.ToArgb(), note.m_bmpThumbnail.GetPixel(32, 24).ToArgb());
            Assert.True(File.Exists(Path.Combine(note.m_strReferencePath, note.m_strFilePath)));

            canvas.UnSelectAll();
            float fScale = (float)canvas.Width / NoteEditUtility.nSlideCanvasWidth;
            using (Bitmap bmp = new Bitmap(canvas.Width, canvas.Height))
            {
                canvas.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                Color centre = bmp.GetPixel((int)((note.m_rcRect.left + note.m_rcRect.right) / 2 * fScale), (int)((note.m_rcRect.top + note.m_rcRect.bottom) / 2 * fScale));
                Assert.Equal(Color.DimGray.ToArgb(), centre.ToArgb());
            }
        });
    }

    // Job: undo takes back what the canvas checked in, redo does it again.
    [Fact]
    public void UndoTakesBackANoteAndRedoBringsItAgain()
    {
        WithWindow((frm, canvas) =>
        {
            Draw(frm, canvas, "mnuRightTriangle");
            Click(frm, "mnuUndo");
            Assert.Empty(canvas.m_listNote);
            Click(frm, "mnuRedo");
            Assert.IsType<CNoteRightTriangle>(Assert.Single(canvas.m_listNote));
        });
    }

    // Job: the animation settings of the selected note are set in FrmAniSetting, and can be undone.
    [Fact]
    public void EntryAnimationOfTheSelectedNoteIsSetInTheDialog()
    {
        WithWindow((frm, canvas) =>
        {
            CNoteObject note = Draw(frm, canvas, "mnuEchelon");
            TypeOfNoteAni before = note.m_StartAni;
            Answer(dlg =>
            {
                ((ComboBox)dlg.Controls.Find("AniNameCmb", true)[0]).SelectedIndex = 3;
                ((Button)dlg.Controls.Find("OkBtn", true)[0]).PerformClick();
            });
            Click(frm, "mnuStartAni");
            Assert.Equal(TypeOfNoteAni.Zoom, note.m_StartAni);

            Click(frm, "mnuUndo");
            Assert.Equal(before, Assert.Single(canvas.m_listNote).m_StartAni);
        });
    }

    // Job: the teacher items of the canvas's menu show in media edit mode only.
    [Fact]
    public void TeacherItemsOfTheNoteMenuShowInMediaEditModeOnly()
    {
        WithWindow((frm, canvas) =>
        {
            CNoteObject note = Draw(frm, canvas, "mnuRect");
            ContextMenuStrip menu = (ContextMenuStrip)typeof(BaseEditWnd).GetField("mnuContextMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(canvas);
            foreach (bool bMedia in new[] { false, true })
            {
                if (bMedia)
                    Click(frm, "mnuMediaEditMode");
                Mouse(canvas, "OnMouseDown", 150, 130, MouseButtons.Right);
                Mouse(canvas, "OnMouseUp", 150, 130, MouseButtons.Right);
                Assert.True(menu.Visible);
                Assert.Equal(bMedia, menu.Items.Cast<ToolStripItem>().Single(i => i.Name == "TeacherVideoHideItem").Available);
                menu.Close();
            }
        });
    }

    // Job: Volume… of a video note opens its dialog at the canvas's bottom-right corner; the
    // volume set there is kept on the note and saved.
    [Fact]
    public void VolumeOfAVideoNoteIsSetInItsDialogAndSaved()
    {
        WithWindow((frm, canvas) =>
        {
            CNoteVideo note = ImportVideo(frm, canvas);
            Point ptDialogCorner = Point.Empty;
            Answer(dlg =>
            {
                ptDialogCorner = dlg.Location + dlg.Size;
                TrackBar slider = (TrackBar)dlg.Controls.Find("VolumeSlider", true)[0];
                slider.Value = 50;
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(slider, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                dlg.Close();
            });
            ClickNoteMenu(canvas, note, "AudioVolumeItem");
            Assert.Equal(canvas.PointToScreen(new Point(canvas.Width, canvas.Height)), ptDialogCorner);
            Assert.Equal(0.5f, note.m_fAudioVolume);

            Click(frm, "mnuSave");
            XmlDocument xd = new XmlDocument();
            using (ZipArchive za = ZipFile.OpenRead(Global.SingleProjectFile))
                xd.Load(za.GetEntry("project.fsp").Open());
            Assert.Equal("0.5", ((XmlElement)xd.SelectSingleNode("powercam/project/objects/object")).GetAttribute("AudioVolume"));
        });
    }

    // Job: in media edit mode Delete keyframe leaves a picture note as it is, and takes away the
    // keyframe a video note got from Hide.
    [Fact]
    public void DeleteKeyframeSparesAPictureAndActsOnAVideo()
    {
        WithWindow((frm, canvas) =>
        {
            Click(frm, "mnuMediaEditMode");
            string strPng = Path.Combine(Path.GetDirectoryName(Global.SingleProjectFile), "pic.png");
            new Bitmap(40, 30).Save(strPng);
            ((OpenFileDialog)typeof(BaseEditWnd).GetField("OpenImageDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(canvas)).InitialDirectory = Path.GetDirectoryName(strPng);
            PickFile(strPng);
            Click(frm, "mnuImage");
            ClickNoteMenu(canvas, Assert.IsType<CNoteImage>(Assert.Single(canvas.m_listNote)), "DeleteTeacherKeyframeItem");

            CNoteVideo note = ImportVideo(frm, canvas);
            // The time a player would stand at: past the note's start, a change is a keyframe.
            canvas.SetCurPos(1000, 0, int.MaxValue);
            ClickNoteMenu(canvas, note, "TeacherVideoHideItem");
            Assert.Single(note.m_listPosInfo);
            ClickNoteMenu(canvas, note, "DeleteTeacherKeyframeItem");
            Assert.Empty(note.m_listPosInfo);
        });
    }

    // Job: "edit themes" runs ThemeEditor on the project with this working folder and the themes
    // in use, waits for it, and takes back the themes and images it saved into the project file.
    [Fact]
    public void EditThemesRunsThemeEditorAndTakesBackWhatItSaved()
    {
        WithWindow((frm, canvas) =>
        {
            XmlElement xeCfg = (XmlElement)Global.Fsp.XmlDoc.SelectSingleNode("powercam/project/themescfg");
            xeCfg.SetAttribute("DefaultThemeID", "g1");
            ((XmlElement)xeCfg.AppendChild(Global.Fsp.XmlDoc.CreateElement("item"))).SetAttribute("themeID", "g2");
            string[] arrArgs = null;
            // The user of ThemeEditor: once it runs, a theme and its picture are saved into the
            // project file, and it ends.
            Thread user = new Thread(() =>
            {
                int nPid = 0;
                for (int i = 0; i < 300 && nPid == 0; i++, Thread.Sleep(100))
                {
                    foreach (string strProc in Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit)))
                    {
                        try { arrArgs = File.ReadAllText(strProc + "/cmdline").Split('\0'); } catch (IOException) { continue; }
                        if (arrArgs.Any(a => a.EndsWith("ThemeEditor.exe")) && arrArgs.Contains(Global.SingleProjectFile))
                        {
                            nPid = int.Parse(Path.GetFileName(strProc));
                            break;
                        }
                    }
                }
                if (nPid == 0)
                    return;
                SaveThemeIntoProjectFile(Global.SingleProjectFile);
                Process.GetProcessById(nPid).Kill();
            });
            user.Start();
            Click(frm, "mnuEditThemes");
            user.Join();

            Assert.Equal(new[] { Global.SingleProjectFile, Global.ProjectFolder, "from:editor", "g1,g2", "" }, arrArgs.Skip(arrArgs.Length - 5));
            Assert.Equal("saved", ((XmlElement)Global.Fsp.XmlDoc.SelectSingleNode("powercam/project/themes/theme")).GetAttribute("title"));
            Assert.True(File.Exists(Path.Combine(Global.ProjectFolder, "images", "theme.png")));
        });
    }

    private static void SaveThemeIntoProjectFile(string strFile)
    {
        string strTemp = Path.Combine(Path.GetTempPath(), "mainbar_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(strTemp);
        FsApi.GetExtendDataFromProject(strFile, strTemp + "/project.fsp", strTemp + "/cursor.gif", strTemp + "/photo.gif", strTemp + "/inteIndex.txt", strTemp + "/BGM.fsa", strTemp + "/images");
        XmlDocument xd = new XmlDocument();
        xd.Load(strTemp + "/project.fsp");
        XmlElement xeTheme = (XmlElement)xd.SelectSingleNode("powercam/project/themes").AppendChild(xd.CreateElement("theme"));
        xeTheme.SetAttribute("title", "saved");
        xd.Save(strTemp + "/project.fsp");
        new Bitmap(8, 8).Save(strTemp + "/images/theme.png");
        FsApi.SetExtendDataInProject(strFile, strTemp + "/project.fsp", strTemp + "/cursor.gif", strTemp + "/photo.gif", strTemp + "/inteIndex.txt", strTemp + "/BGM.fsa", strTemp + "/images");
        Directory.Delete(strTemp, true);
    }

    /// <summary>
    /// Makes a new project in a folder of its own, opens the window on it as Program does, and
    /// shows it.
    /// </summary>
    private static void WithWindow(Action<frmMainBar, BaseEditWnd> test)
    {
        string strDir = Path.Combine(Path.GetTempPath(), "mainbar_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(strDir);
        Assert.True(Project.NewProject(strDir + "/lesson.ecmx"));
        try
        {
            using (frmMainBar frm = new frmMainBar())
            {
                frm.Show();
                test(frm, Canvas(frm));
                Global.FsDeleteFolder(Global.ProjectFolder);
            }
        }
        finally
        {
            Directory.Delete(strDir, true);
        }
    }

    private static BaseEditWnd Canvas(Form frm)
    {
        return frm.Controls.OfType<BaseEditWnd>().Single();
    }

    private static void Click(Form frm, string strItem)
    {
        List<ToolStripMenuItem> items = frm.MainMenuStrip.Items.Cast<ToolStripMenuItem>().ToList();
        for (int i = 0; i < items.Count; i++)
            items.AddRange(items[i].DropDownItems.OfType<ToolStripMenuItem>());
        items.Single(item => item.Name == strItem).PerformClick();
    }

    /// <summary>
    /// Picks the tool and drags it over the canvas; gives the note it added.
    /// </summary>
    private static CNoteObject Draw(Form frm, BaseEditWnd canvas, string strTool)
    {
        Click(frm, strTool);
        Mouse(canvas, "OnMouseDown", 100, 100, MouseButtons.Left);
        CNoteObject note = canvas.GetSelectedNote();
        Mouse(canvas, "OnMouseMove", 200, 160, MouseButtons.Left);
        Mouse(canvas, "OnMouseUp", 200, 160, MouseButtons.Left);
        return note;
    }

    /// <summary>
    /// Imports a video made with ffmpeg through the video tool; gives its note.
    /// </summary>
    private static CNoteVideo ImportVideo(Form frm, BaseEditWnd canvas)
    {
        string strVideo = Path.Combine(Path.GetDirectoryName(Global.SingleProjectFile), "clip.mp4");
        Process.Start(new ProcessStartInfo("ffmpeg", "-v quiet -f lavfi -i testsrc=size=64x48:rate=10 -t 1.5 -pix_fmt yuv420p \"" + strVideo + "\"") { UseShellExecute = false }).WaitForExit();
        PickFile(strVideo);
        Click(frm, "mnuVideo");
        return Assert.IsType<CNoteVideo>(canvas.m_listNote.Last());
    }

    /// <summary>
    /// Right-clicks the middle of the note and picks the item of the canvas's menu.
    /// </summary>
    private static void ClickNoteMenu(BaseEditWnd canvas, CNoteObject note, string strItem)
    {
        float fScale = (float)canvas.Width / NoteEditUtility.nSlideCanvasWidth;
        int x = (int)((note.m_rcRect.left + note.m_rcRect.right) / 2 * fScale), y = (int)((note.m_rcRect.top + note.m_rcRect.bottom) / 2 * fScale);
        Mouse(canvas, "OnMouseDown", x, y, MouseButtons.Right);
        Mouse(canvas, "OnMouseUp", x, y, MouseButtons.Right);
        ContextMenuStrip menu = (ContextMenuStrip)typeof(BaseEditWnd).GetField("mnuContextMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(canvas);
        ToolStripItem item = menu.Items[strItem];
        Assert.True(item.Available, strItem);
        menu.Close();
        item.PerformClick();
    }

    private static void Mouse(BaseEditWnd canvas, string strEvent, int x, int y, MouseButtons button)
    {
        typeof(Control).GetMethod(strEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(canvas, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
    }

    /// <summary>
    /// Answers the next modal dialog once it shows.
    /// </summary>
    private static void Answer(Action<Form> answer)
    {
        EventHandler idle = null;
        idle = (s, e) =>
        {
            Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
            if (dlg == null)
                return;
            Application.Idle -= idle;
            answer(dlg);
        };
        Application.Idle += idle;
    }

    /// <summary>
    /// Picks the file in the next file dialog, as a user types it into Mono's dialog.
    /// </summary>
    private static void PickFile(string strFile)
    {
        Answer(dlg =>
        {
            List<Control> controls = new List<Control>();
            for (int i = -1; i < controls.Count; i++)
                controls.AddRange((i < 0 ? dlg : controls[i]).Controls.Cast<Control>());
            controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = strFile;
            controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
        });
    }
}
