using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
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

    // Job: the project file carries the videos of the notes and their thumbnails: saved with two
    // video notes, the project opens again with both, at their sizes and lengths, over their files.
    [Fact]
    public void SavedVideoNotesOpenAgainWithTheirFiles()
    {
        WithWindow((frm, canvas) =>
        {
            ImportVideo(frm, "a.mp4", "64x48", "1.5");
            ImportVideo(frm, "b.mp4", "32x24", "1");
            Click(frm, "mnuSave");
            Click(frm, "mnuExit");

            Assert.True(Project.OpenProject(Global.SingleProjectFile));
            using (frmMainBar frmAgain = new frmMainBar())
            {
                frmAgain.Show();
                List<CNoteVideo> notes = Canvas(frmAgain).m_listNote.Cast<CNoteVideo>().ToList();
                Assert.Equal(new[] { "64x48 1500", "32x24 1000" }, notes.Select(n => n.m_nSrcWidth + "x" + n.m_nSrcHeight + " " + n.m_nVideoDuration));
                Assert.All(notes, n => Assert.True(File.Exists(Path.Combine(n.m_strReferencePath, n.m_strFilePath))));
            }
        });
    }

    // Job: the player gets the media of the notes it feeds, so that a project with a teacher note
    // and a video note over media in its working folder opens and draws both.
    [Fact]
    public void TeacherAndVideoNotesOfAnOpenedProjectAreDrawn()
    {
        WithWindow((frm, canvas) =>
        {
            ImportVideo(frm, "clip.mp4", "64x48", "1");
            CNoteVideo video = (CNoteVideo)canvas.m_listNote[0];
            CNoteTeacher teacher = new CNoteTeacher(video.m_strReferencePath) { m_strFilePath = video.m_strFilePath, m_nEndTime = video.m_nEndTime, m_rcRect = new Area(0, 0, 64, 48) };
            teacher.SetSavedCrop(0, 0, 64, 48);
            canvas.m_listNote.Add(teacher);
            Click(frm, "mnuSave");
            Click(frm, "mnuExit");

            Assert.True(Project.OpenProject(Global.SingleProjectFile));
            using (frmMainBar frmAgain = new frmMainBar())
            {
                frmAgain.Show();
                BaseEditWnd canvasAgain = Canvas(frmAgain);
                Assert.Equal(2, canvasAgain.m_listNote.Count);
                Assert.All(canvasAgain.m_listNote, note => Assert.Equal(Color.DimGray.ToArgb(), DrawnCentre(canvasAgain, note).ToArgb()));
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

            // From the end of the first of the lines the text wraps into, Left takes the caret to
            // the start, where it is drawn and the next letter goes.
            Assert.True((bool)cmdKey.Invoke(frm, new object[] { msg, Keys.End }));
            foreach (char c in " words that wrap in the box")
                keyPress.Invoke(canvas, new object[] { new KeyPressEventArgs(c) });
            foreach (Keys key in new[] { Keys.Home, Keys.Up, Keys.Up, Keys.Up, Keys.End }.Concat(Enumerable.Repeat(Keys.Left, 10)))
                Assert.True((bool)cmdKey.Invoke(frm, new object[] { msg, key }));
            DrawnCentre(canvas, note);
            keyPress.Invoke(canvas, new object[] { new KeyPressEventArgs('>') });
            Assert.Equal(">aXb words that wrap in the box", note.m_ntNoteText.m_strText);
        });
    }

    // Job: a click into the text of a text box puts the caret there, the letters typed go in at
    // it, and Down, Home, Up and End move it.
    [Fact]
    public void ClickIntoTheTextPutsTheCaretThere()
    {
        WithWindow((frm, canvas) =>
        {
            CNoteShape note = (CNoteShape)Draw(frm, canvas, "mnuText");
            MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo cmdKey = typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
            Action<string> type = s => { foreach (char c in s) keyPress.Invoke(canvas, new object[] { new KeyPressEventArgs(c) }); };
            type("Hello\rWorld");
            ThemeEditorTests.Mouse(canvas, "OnMouseDown", MouseButtons.Left, 600, 400);
            ThemeEditorTests.Mouse(canvas, "OnMouseUp", MouseButtons.Left, 600, 400);

            // The click falls between H and e; each key's initial is typed where it put the caret.
            ThemeEditorTests.Mouse(canvas, "OnMouseDown", MouseButtons.Left, 115, 114);
            ThemeEditorTests.Mouse(canvas, "OnMouseUp", MouseButtons.Left, 115, 114);
            type("1");
            foreach (Keys key in new[] { Keys.Down, Keys.Home, Keys.Up, Keys.End })
            {
                Assert.True((bool)cmdKey.Invoke(frm, new object[] { new Message(), key }));
                type(key.ToString().Substring(0, 1));
            }
            Assert.Equal("HU1elloE\nHWoDrld", note.m_ntNoteText.m_strText);
        });
    }

    // Job: Ctrl+Down, pressed on the X keyboard, moves the selected note down by one pixel.
    [Fact]
    public void CtrlDownMovesTheSelectedNoteByOnePixel()
    {
        WithWindow((frm, canvas) =>
        {
            CNoteObject note = Draw(frm, canvas, "mnuRect");
            Area before = note.m_rcRect;
            // A menu another test closed by code keeps Mono's keyboard capture (a user's click or
            // Escape would have dismissed it), and the loop would hand it the keys.
            typeof(Application).GetProperty("KeyboardCapture", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            IntPtr display = XOpenDisplay(null);
            uint[] keys = { XKeysymToKeycode(display, (IntPtr)0xffe3), XKeysymToKeycode(display, (IntPtr)0xff54) };   // Control_L, Down
            // The keys go through the window's own message loop; they are let go and the window
            // closed once the note moved, or after a second.
            int nTicks = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20, Enabled = true };
            timer.Tick += (s, e) =>
            {
                if (nTicks++ == 0)
                {
                    XSetInputFocus(display, frm.Handle, 2, IntPtr.Zero);   // RevertToParent, CurrentTime
                    canvas.Focus();
                    foreach (uint key in keys)
                        XTestFakeKeyEvent(display, key, true, IntPtr.Zero);
                    XFlush(display);
                }
                else if (note.m_rcRect.top != before.top || nTicks > 50)
                {
                    timer.Stop();
                    foreach (uint key in keys.Reverse())
                        XTestFakeKeyEvent(display, key, false, IntPtr.Zero);
                    XCloseDisplay(display);
                    frm.Close();
                }
            };
            Application.Run(frm);
            Assert.Equal(new Area(before.left, before.top + 1, before.right, before.bottom + 1), note.m_rcRect);
        });
    }

    [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(string strName);
    [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
    [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);
    [DllImport("libX11.so.6")] private static extern int XSetInputFocus(IntPtr display, IntPtr window, int nRevertTo, IntPtr time);
    [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
    [DllImport("libXtst.so.6")] private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool bPress, IntPtr delay);

    // Job: the picture tool puts the picked picture into the project's images folder.
    [Fact]
    public void PictureToolStoresThePictureInTheProjectImages()
    {
        WithWindow((frm, canvas) =>
        {
            string strPng = Path.Combine(Path.GetDirectoryName(Global.SingleProjectFile), "pic.png");
            new Bitmap(40, 30).Save(strPng);
            ImportPicture(frm, canvas, strPng);

            CNoteImage note = Assert.IsType<CNoteImage>(Assert.Single(canvas.m_listNote));
            Assert.True(File.Exists(Path.Combine(Global.ProjectFolder, "images", note.m_strFilePath)));
        });
    }

    // Job: Change Picture... draws the new picture at once, also when it has the old one's size.
    [Fact]
    public void ChangePictureDrawsTheNewPictureOfTheSameSize()
    {
        WithWindow((frm, canvas) =>
        {
            string strDir = Path.GetDirectoryName(Global.SingleProjectFile);
            foreach (Color clr in new[] { Color.Blue, Color.Yellow })
                using (Bitmap bmp = new Bitmap(20, 10))
                {
                    Graphics.FromImage(bmp).Clear(clr);
                    bmp.Save(Path.Combine(strDir, clr.Name + ".png"));
                }
            ImportPicture(frm, canvas, Path.Combine(strDir, "Blue.png"));
            CNoteImage note = (CNoteImage)canvas.m_listNote[0];
            Assert.Equal(Color.Blue.ToArgb(), DrawnCentre(canvas, note).ToArgb());

            PickFile(Path.Combine(strDir, "Yellow.png"));
            ClickNoteMenu(canvas, note, "ChangePicItem");
            Assert.Equal(Color.Yellow.ToArgb(), DrawnCentre(canvas, note).ToArgb());
        });
    }

    // Job: the video tool imports the picked video with the size, length and first frame the
    // player gives, and the canvas draws it through the player.
    [Fact]
    public void VideoToolImportsThroughThePlayerAndTheCanvasDrawsIt()
    {
        WithWindow((frm, canvas) =>
        {
            ImportVideo(frm, "clip.mp4", "64x48", "1.5");

            CNoteVideo note = Assert.IsType<CNoteVideo>(Assert.Single(canvas.m_listNote));
            Assert.Equal(new[] { 64, 48, 1500 }, new[] { note.m_nSrcWidth, note.m_nSrcHeight, note.m_nVideoDuration });
            Assert.Equal(Color.DimGray.ToArgb(), note.m_bmpThumbnail.GetPixel(32, 24).ToArgb());
            Assert.True(File.Exists(Path.Combine(note.m_strReferencePath, note.m_strFilePath)));

            canvas.UnSelectAll();
            Assert.Equal(Color.DimGray.ToArgb(), DrawnCentre(canvas, note).ToArgb());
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

    // An undo step that holds a video note gives it back with its thumbnail (parsing the notes
    // again reads it from the working folder).
    [Fact]
    public void UndoGivesBackAVideoNoteWithItsThumbnail()
    {
        WithWindow((frm, canvas) =>
        {
            ImportVideo(frm, "clip.mp4", "64x48", "1");
            Draw(frm, canvas, "mnuRect");
            Click(frm, "mnuUndo");
            Assert.Equal(new Size(64, 48), Assert.IsType<CNoteVideo>(Assert.Single(canvas.m_listNote)).m_bmpThumbnail.Size);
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
            foreach (bool bMedia in new[] { false, true })
            {
                if (bMedia)
                    Click(frm, "mnuMediaEditMode");
                Assert.Equal(bMedia, NoteMenuItem(canvas, 150, 130, "TeacherVideoHideItem").Available);
            }
        });
    }

    // Job: Crop on the selected picture: its right handle dragged to the middle and Crop chosen
    // again keep its left half, drawn and saved; undo gives back the whole picture.
    [Fact]
    public void CropKeepsTheLeftHalfOfThePicture()
    {
        WithWindow((frm, canvas) =>
        {
            string strPng = Path.Combine(Path.GetDirectoryName(Global.SingleProjectFile), "halves.png");
            using (Bitmap bmp = new Bitmap(400, 300))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Blue);
                g.FillRectangle(Brushes.Red, 0, 0, 200, 300);
                bmp.Save(strPng);
            }
            ImportPicture(frm, canvas, strPng);
            CNoteImage note = Assert.IsType<CNoteImage>(Assert.Single(canvas.m_listNote));
            canvas.Refresh();

            float fScale = (float)canvas.Width / NoteEditUtility.nSlideCanvasWidth;
            int y = (int)((note.m_rcRect.top + note.m_rcRect.bottom) / 2 * fScale);
            Click(frm, "mnuCrop");
            ThemeEditorTests.Mouse(canvas, "OnMouseDown", MouseButtons.Left, (int)(note.m_rcRect.right * fScale), y);
            ThemeEditorTests.Mouse(canvas, "OnMouseMove", MouseButtons.Left, (int)((note.m_rcRect.left + note.m_rcRect.right) / 2 * fScale), y);
            ThemeEditorTests.Mouse(canvas, "OnMouseUp", MouseButtons.Left, (int)((note.m_rcRect.left + note.m_rcRect.right) / 2 * fScale), y);
            Click(frm, "mnuCrop");

            Assert.Equal(new RectangleF(0, 0, 200, 300), note.GetSavedCrop(0));
            canvas.UnSelectAll();
            using (Bitmap bmp = new Bitmap(canvas.Width, canvas.Height))
            {
                canvas.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel((int)((note.m_rcRect.left + note.m_rcRect.right * 3) / 4 * fScale), y).ToArgb());
            }
            Click(frm, "mnuSave");
            Assert.Equal("200", ((XmlElement)Global.Fsp.XmlDoc.SelectSingleNode("powercam/project/objects/object")).GetAttribute("cropWidth"));

            Click(frm, "mnuUndo");
            Assert.Equal(new RectangleF(0, 0, 400, 300), ((CNoteImage)Assert.Single(canvas.m_listNote)).GetSavedCrop(0));
        });
    }

    // Job: in media edit mode "Video object" moves the project's main-role recording among the
    // ordinary notes, and undo makes it the main role again.
    [Fact]
    public void VideoObjectMovesTheMainRoleRecordingAmongTheNotes()
    {
        WithWindow((frm, canvas) =>
        {
            Click(frm, "mnuMediaEditMode");
            ToolStripItem item = NoteMenuItem(canvas, 150, 130, "VideoObjectItem");
            Assert.True(item.Available);
            item.PerformClick();
            Assert.IsType<CNoteFsPlayer>(Assert.Single(canvas.m_listNote));
            Assert.Empty(canvas.m_listMainRole);
            Assert.Contains("MainRole=\"False\"", canvas.SaveNoteListBuff());

            Click(frm, "mnuUndo");
            Assert.IsType<CNoteFsPlayer>(Assert.Single(canvas.m_listMainRole));
            Assert.Empty(canvas.m_listNote);
        }, "<object type=\"11\" MainRole=\"True\" start=\"0\" end=\"60000\" left=\"0\" top=\"0\" width=\"1280\" height=\"720\" status=\"0\" srcWidth=\"1280\" srcHeight=\"720\""
            + " startani=\"0\" endani=\"0\" startanidur=\"0\" endanidur=\"0\" startanioption=\"0\" endanioption=\"0\" />");
    }

    // Job: in media edit mode "Zoom Video" on a teacher note makes its key at the current position
    // an interpolation point, saved with its positions, and a second click switches it back.
    [Fact]
    public void ZoomVideoSwitchesTheKeyAtTheCurrentPosition()
    {
        WithWindow((frm, canvas) =>
        {
            Click(frm, "mnuMediaEditMode");
            foreach (TypeOfNoteAni ani in new[] { TypeOfNoteAni.Interpolation, TypeOfNoteAni.AutoMultiPosEffect })
            {
                ToolStripItem item = NoteMenuItem(canvas, 200, 170, "VideoZoomItem");
                Assert.True(item.Available);
                item.PerformClick();
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(canvas.SaveNoteListBuff());
                Assert.Equal(((int)ani).ToString(), ((XmlElement)xd.SelectSingleNode("//object/posinfo[@time='0']")).GetAttribute("StartAni"));
            }
        }, "<object type=\"10\" start=\"0\" end=\"60000\" left=\"100\" top=\"100\" width=\"320\" height=\"240\" status=\"0\" srcWidth=\"320\" srcHeight=\"240\""
            + " startani=\"0\" endani=\"0\" startanidur=\"0\" endanidur=\"0\" startanioption=\"0\" endanioption=\"0\">"
            + "<posinfo left=\"100\" top=\"100\" right=\"420\" bottom=\"340\" status=\"0\" time=\"0\" /></object>");
    }

    // Job: Volume… of a video note opens its dialog at the canvas's bottom-right corner; the
    // volume set there is kept on the note and saved.
    [Fact]
    public void VolumeOfAVideoNoteIsSetInItsDialogAndSaved()
    {
        WithWindow((frm, canvas) =>
        {
            ImportVideo(frm, "clip.mp4", "64x48", "1.5");
            CNoteVideo note = (CNoteVideo)canvas.m_listNote.Last();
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
            ImportPicture(frm, canvas, strPng);
            ClickNoteMenu(canvas, Assert.IsType<CNoteImage>(Assert.Single(canvas.m_listNote)), "DeleteTeacherKeyframeItem");

            ImportVideo(frm, "clip.mp4", "64x48", "1.5");
            CNoteVideo note = (CNoteVideo)canvas.m_listNote.Last();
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
    /// Makes a new project in a folder of its own, whose project.fsp holds the objects given,
    /// opens the window on it as Program does, and shows it.
    /// </summary>
    internal static void WithWindow(Action<frmMainBar, BaseEditWnd> test, string strObjects = "")
    {
        string strDir = Path.Combine(Path.GetTempPath(), "mainbar_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(strDir);
        Assert.True(Project.NewProject(strDir + "/lesson.ecmx"));
        XmlDocumentFragment xfObjects = Global.Fsp.XmlDoc.CreateDocumentFragment();
        xfObjects.InnerXml = "<objects>" + strObjects + "</objects>";
        Global.Fsp.XmlDoc.DocumentElement["project"].AppendChild(xfObjects);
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
    internal static CNoteObject Draw(Form frm, BaseEditWnd canvas, string strTool)
    {
        Click(frm, strTool);
        ThemeEditorTests.Mouse(canvas, "OnMouseDown", MouseButtons.Left, 100, 100);
        CNoteObject note = canvas.GetSelectedNote();
        ThemeEditorTests.Mouse(canvas, "OnMouseMove", MouseButtons.Left, 200, 160);
        ThemeEditorTests.Mouse(canvas, "OnMouseUp", MouseButtons.Left, 200, 160);
        return note;
    }

    /// <summary>
    /// The item of the canvas's menu as a right click there shows it.
    /// </summary>
    private static ToolStripItem NoteMenuItem(BaseEditWnd canvas, int x, int y, string strItem)
    {
        ContextMenuStrip menu = (ContextMenuStrip)typeof(BaseEditWnd).GetField("mnuContextMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(canvas);
        ThemeEditorTests.Mouse(canvas, "OnMouseDown", MouseButtons.Right, x, y);
        ThemeEditorTests.Mouse(canvas, "OnMouseUp", MouseButtons.Right, x, y);
        Assert.True(menu.Visible);
        menu.Close();
        return menu.Items.Cast<ToolStripItem>().Single(i => i.Name == strItem);
    }

    /// <summary>
    /// Inserts the picture with the picture tool, picked in the canvas's image dialog, which
    /// starts in the picture's folder.
    /// </summary>
    private static void ImportPicture(Form frm, BaseEditWnd canvas, string strPng)
    {
        ((OpenFileDialog)typeof(BaseEditWnd).GetField("OpenImageDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(canvas)).InitialDirectory = Path.GetDirectoryName(strPng);
        PickFile(strPng);
        Click(frm, "mnuImage");
    }

    /// <summary>
    /// Makes a video of that size and length beside the project file and imports it with the
    /// video tool.
    /// </summary>
    private static void ImportVideo(Form frm, string strName, string strSize, string strSeconds)
    {
        string strVideo = Path.Combine(Path.GetDirectoryName(Global.SingleProjectFile), strName);
        Process.Start(new ProcessStartInfo("ffmpeg", "-v quiet -f lavfi -i testsrc=size=" + strSize + ":rate=10 -t " + strSeconds + " -pix_fmt yuv420p \"" + strVideo + "\"") { UseShellExecute = false }).WaitForExit();
        PickFile(strVideo);
        Click(frm, "mnuVideo");
    }

    /// <summary>
    /// The colour the canvas draws at the centre of the note.
    /// </summary>
    private static Color DrawnCentre(BaseEditWnd canvas, CNoteObject note)
    {
        float fScale = (float)canvas.Width / NoteEditUtility.nSlideCanvasWidth;
        using (Bitmap bmp = new Bitmap(canvas.Width, canvas.Height))
        {
            canvas.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            return bmp.GetPixel((int)((note.m_rcRect.left + note.m_rcRect.right) / 2 * fScale), (int)((note.m_rcRect.top + note.m_rcRect.bottom) / 2 * fScale));
        }
    }

    /// <summary>
    /// Right-clicks the middle of the note and picks the item of the canvas's menu.
    /// </summary>
    private static void ClickNoteMenu(BaseEditWnd canvas, CNoteObject note, string strItem)
    {
        float fScale = (float)canvas.Width / NoteEditUtility.nSlideCanvasWidth;
        ToolStripItem item = NoteMenuItem(canvas, (int)((note.m_rcRect.left + note.m_rcRect.right) / 2 * fScale), (int)((note.m_rcRect.top + note.m_rcRect.bottom) / 2 * fScale), strItem);
        Assert.True(item.Available, strItem);
        item.PerformClick();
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
