using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using NoteEditEngine;
using NoteEditEngine.Notes;
using Xunit;

public class NoteEditEngineTests
{
    // The canvas as a host form holds it: the slide (1024 x 768 source) is shown at full size,
    // so preview pixels are source pixels, and the grid of 8 keeps multiples of 8 in place.
    private class Canvas : BaseEditWnd
    {
        public void Press(int x, int y, MouseButtons button = MouseButtons.Left) { OnMouseDown(new MouseEventArgs(button, 1, x, y, 0)); }
        public void Drag(int x, int y, MouseButtons button = MouseButtons.Left) { OnMouseMove(new MouseEventArgs(button, 0, x, y, 0)); }
        public void Release(int x, int y, MouseButtons button = MouseButtons.Left) { OnMouseUp(new MouseEventArgs(button, 1, x, y, 0)); }
        public void ClickItem(string name) { ((ToolStripMenuItem)GetType().BaseType.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(this)).PerformClick(); }
        public ContextMenuStrip Menu { get { return mnuContextMenu; } }
        public void Type(string text) { foreach (char c in text) OnKeyPress(new KeyPressEventArgs(c)); }
    }

    // Host and player, as frmMainBar is for the program: a teacher note gets its size and frame
    // here. Without them its paint throws, and Mono then posts a quit that ends the next dialog.
    private class Host : IProjectOp, IUndoMgr, IGetDataFromPlayer
    {
        public int Dirty, CheckIns;
        public void SetProjectDirty() { Dirty++; }
        public void SetLoadProjectFontMissing() { }
        public void SetLoadProjectImageMissing() { }
        public string GetWorkingPath() { return "/tmp"; }
        public string GetGlobalFsPath() { return "/tmp"; }
        public bool SelectVideoToImport(ref string strVideoName, ref int nVideoWidth, ref int nVideoHeight, ref int nVideoDuration, ref Bitmap bmpThumb, ref string strOriginalVideoName) { return false; }
        public bool CanAddVideo() { return false; }
        public bool CanAddImage() { return false; }
        public bool CheckProjectCompatible(string strProjectVer) { return true; }
        public void CheckInUndo(int nType, object extraInfo = null) { CheckIns++; }
        public void ExportNoteFrame(IntPtr hdc, CNoteObject note) { }
        public void DrawNoteCursor(IntPtr hdc, CNoteObject note) { }
        public void GetCurVideoSize(ref int pnWidth, ref int pnHeight) { pnWidth = 160; pnHeight = 120; }
    }

    private static void WithCanvas(Action<Canvas, Host> test)
    {
        using (Form form = new Form { ClientSize = new Size(1024, 768) })
        using (Canvas canvas = new Canvas { Bounds = new Rectangle(0, 0, 1024, 768) })
        {
            Host host = new Host();
            BaseEditWnd.m_IProject = CNoteTeacher.m_IProject = host;
            CNoteTeacher.fsplayer = host;
            canvas.m_curUndoMgr = host;
            form.Controls.Add(canvas);
            form.Show();
            canvas.SetSizeInfo(0, 0, 1024, 768, 1024, 768);
            canvas.SetCurPos(0, 0, 60000);
            test(canvas, host);
        }
    }

    private static CNoteRect AddRect(Canvas canvas, int left, int top, int right, int bottom, Color color)
    {
        CNoteRect note = new CNoteRect();
        note.m_rcRect = new Area(left, top, right, bottom);
        note.m_nStartTime = 0;
        note.m_nEndTime = 10000;
        note.m_clrBKColor = color;
        canvas.m_listNote.Add(note);
        return note;
    }

    // Opens the property dialog of the selected note, runs the step in it and closes it.
    private static void InPropertyDialog(Canvas canvas, Action<FrmNoteProperty> step)
    {
        InDialog(() => canvas.ClickItem("ObjPropertyItem"), step);
    }

    // Opens the modal dialog, runs the step in it once it shows and closes it.
    private static void InDialog<TForm>(Action open, Action<TForm> step) where TForm : Form
    {
        using (Timer timer = new Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                TForm dlg = Application.OpenForms.OfType<TForm>().FirstOrDefault();
                if (dlg == null || !dlg.Visible)
                    return;
                timer.Stop();
                step(dlg);
                dlg.Close();
            };
            timer.Start();
            open();
        }
    }

    internal static void Pump()
    {
        for (int i = 0; i < 20; i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }

    // Job: the text tool draws a text box and the characters typed then go into it.
    [Fact]
    public void TypedCharactersGoIntoTheNewTextBox()
    {
        WithCanvas((canvas, host) =>
        {
            canvas.SetEditMode(BaseEditWndEditMode.Edit_AddNoteText);
            canvas.Press(160, 120);
            canvas.Drag(320, 240);
            canvas.Release(320, 240);
            canvas.Type("Hi\r!");

            CNoteShape note = Assert.IsAssignableFrom<CNoteShape>(Assert.Single(canvas.m_listNote));
            Assert.Equal("Hi\n!", note.m_ntNoteText.m_strText);
        });
    }

    // Job: a rectangle tool draws a note with mouse down, move and up.
    [Fact]
    public void RectangleToolDrawsANoteByDragging()
    {
        WithCanvas((canvas, host) =>
        {
            int added = 0;
            canvas.OnNoteAdd += (s, e) => added++;
            canvas.SetEditMode(BaseEditWndEditMode.Edit_AddNoteRect);
            canvas.Press(160, 120);
            canvas.Drag(240, 176);
            canvas.Drag(320, 240);
            canvas.Release(320, 240);

            CNoteObject note = Assert.Single(canvas.m_listNote);
            Assert.IsType<CNoteRect>(note);
            Assert.Equal(new Area(160, 120, 320, 240), note.m_rcRect);
            Assert.True(note.m_bSelected);
            Assert.Equal(1, added);
            Assert.Equal(BaseEditWndEditMode.Edit_Normal, canvas.GetEditMode());
        });
    }

    // Job: a note is moved by its body and resized by its south-east handle.
    [Fact]
    public void NoteMovesByItsBodyAndResizesByItsHandle()
    {
        WithCanvas((canvas, host) =>
        {
            CNoteRect note = AddRect(canvas, 160, 120, 320, 240, Color.Red);
            int finished = 0;
            canvas.OnNoteAdjustFinished += (s, e) => finished++;

            canvas.Press(240, 180);
            canvas.Drag(280, 212);
            canvas.Release(280, 212);
            Assert.Equal(new Area(200, 152, 360, 272), note.m_rcRect);

            canvas.Press(360, 272);
            canvas.Drag(400, 304);
            canvas.Release(400, 304);
            Assert.Equal(new Area(200, 152, 400, 304), note.m_rcRect);
            Assert.Equal(2, finished);
            Assert.Equal(2, host.CheckIns);

            // With the main role (the teacher) selected too, the resized note snaps from its own
            // edges to the edge of the note beside it.
            AddRect(canvas, 480, 0, 560, 80, Color.Blue);
            CNoteTeacher teacher = new CNoteTeacher("/tmp") { m_rcRect = new Area(600, 400, 760, 520), m_nEndTime = 10000, m_bSelected = true };
            canvas.m_listMainRole.Add(teacher);
            canvas.Press(400, 304);
            canvas.Drag(478, 328);
            canvas.Release(478, 328);
            Assert.Equal(new Area(200, 152, 480, 328), note.m_rcRect);
        });
    }

    // Job: the context menu groups the selected notes and ungroups them again.
    [Fact]
    public void SelectedNotesAreGroupedAndUngrouped()
    {
        WithCanvas((canvas, host) =>
        {
            CNoteRect a = AddRect(canvas, 96, 96, 192, 192, Color.Red);
            CNoteRect b = AddRect(canvas, 288, 288, 384, 384, Color.Blue);
            canvas.SelectAll();

            canvas.ClickItem("GroupNoteItem");
            CNoteGroup group = Assert.IsType<CNoteGroup>(Assert.Single(canvas.m_listNote));
            Assert.Equal(new[] { a, b }, group.m_listNote);
            Assert.Equal(new Area(96, 96, 384, 384), group.m_rcRect);
            Assert.Same(group, canvas.GetSelectedNote());

            canvas.ClickItem("UngroupNoteItem");
            Assert.Equal(new CNoteObject[] { a, b }, canvas.m_listNote);
            Assert.True(a.m_bSelected && b.m_bSelected);
        });
    }

    // Resizing a group by its handle scales its members with it.
    [Fact]
    public void ResizingAGroupScalesItsMembers()
    {
        WithCanvas((canvas, host) =>
        {
            CNoteRect a = AddRect(canvas, 96, 96, 192, 192, Color.Red);
            CNoteRect b = AddRect(canvas, 288, 288, 384, 384, Color.Blue);
            canvas.SelectAll();
            canvas.ClickItem("GroupNoteItem");

            // The group's handles sit 10 pixels outside its area.
            canvas.Press(394, 394);
            canvas.Drag(682, 682);
            canvas.Release(682, 682);

            Assert.Equal(new Area(96, 96, 288, 288), a.m_rcRect);
            Assert.Equal(new Area(480, 480, 672, 672), b.m_rcRect);
        });
    }

    // Job: the z-order items move the selected note within the layer.
    [Fact]
    public void ZOrderItemsReorderTheSelectedNote()
    {
        WithCanvas((canvas, host) =>
        {
            CNoteRect a = AddRect(canvas, 0, 0, 80, 80, Color.Red);
            CNoteRect b = AddRect(canvas, 40, 40, 120, 120, Color.Green);
            CNoteRect c = AddRect(canvas, 80, 80, 160, 160, Color.Blue);
            int changed = 0;
            canvas.OnNoteZOrderChanged += (s, e) => changed++;
            canvas.Press(20, 20);
            canvas.Release(20, 20);

            canvas.ClickItem("BringToFrontItem");
            Assert.Equal(new CNoteObject[] { b, c, a }, canvas.m_listNote);
            canvas.ClickItem("SendBackwardItem");
            Assert.Equal(new CNoteObject[] { b, a, c }, canvas.m_listNote);
            canvas.ClickItem("SendToBackItem");
            Assert.Equal(new CNoteObject[] { a, b, c }, canvas.m_listNote);
            Assert.Equal(3, changed);
        });
    }

    // Job: copy and paste through the clipboard puts a second note beside the first.
    [Fact]
    public void CopiedNoteIsPastedBesideTheOriginal()
    {
        WithCanvas((canvas, host) =>
        {
            CNoteRect a = AddRect(canvas, 96, 96, 192, 192, Color.Red);
            canvas.Press(120, 120);
            canvas.Release(120, 120);

            canvas.ClickItem("CopyNoteItem");
            canvas.ClickItem("PasteNoteItem");

            Assert.Equal(2, canvas.m_listNote.Count);
            CNoteRect pasted = Assert.IsType<CNoteRect>(canvas.m_listNote[1]);
            Assert.NotSame(a, pasted);
            Assert.Equal(new Area(116, 116, 212, 212), pasted.m_rcRect);
            Assert.Equal(Color.Red.ToArgb(), pasted.m_clrBKColor.ToArgb());
            Assert.Same(pasted, canvas.GetSelectedNote());
        });
    }

    // Job: the note list is written to XML and parsed back into the same notes.
    [Fact]
    public void NoteListIsWrittenToXmlAndParsedBack()
    {
        WithCanvas((canvas, host) =>
        {
            AddRect(canvas, 96, 96, 192, 192, Color.Red);
            CNoteLine line = new CNoteLine { m_rcRect = new Area(10, 20, 300, 400), m_nEndTime = 5000, m_nPenWidth = 4 };
            canvas.m_listNote.Add(line);
            canvas.AddText("hello");

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(canvas.SaveNoteListBuff());
            List<CNoteObject> notes = new List<CNoteObject>(), themeBK = new List<CNoteObject>(), mainRole = new List<CNoteObject>(), topMost = new List<CNoteObject>();
            BaseEditWnd.ParseXmlToNote(doc, notes, themeBK, mainRole, topMost, "/tmp", "/tmp");

            Assert.Equal(new[] { typeof(CNoteRect), typeof(CNoteLine), typeof(CNoteTextBox) }, notes.Select(n => n.GetType()));
            Assert.Equal(canvas.m_listNote.Select(n => n.m_rcRect), notes.Select(n => n.m_rcRect));
            Assert.Equal(Color.Red.ToArgb(), ((CNoteRect)notes[0]).m_clrBKColor.ToArgb());
            Assert.Equal(4, ((CNoteLine)notes[1]).m_nPenWidth);
            Assert.Equal("hello", ((CNoteTextBox)notes[2]).m_ntNoteText.m_strText);
        });
    }

    // Job: the painted canvas shows a note at its place on the white slide.
    [Fact]
    public void PaintedCanvasShowsTheNote()
    {
        WithCanvas((canvas, host) =>
        {
            AddRect(canvas, 96, 96, 288, 288, Color.Red);
            canvas.SetSizeInfo(0, 0, 512, 384, 1024, 768);

            using (Bitmap bmp = new Bitmap(canvas.Width, canvas.Height))
            {
                canvas.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(96, 96).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(300, 300).ToArgb());

                // Shadowed notes with nothing to shadow yet paint too: a text of spaces and a
                // Bezier curve of one point.
                CNoteTextBox box = new CNoteTextBox { m_rcRect = new Area(400, 400, 600, 500), m_nEndTime = 10000 };
                box.m_ntNoteText.m_strText = "   ";
                box.m_ntNoteText.m_TextShadow.Visible = true;
                CNoteBezier curve = new CNoteBezier { m_rcRect = new Area(400, 100, 401, 101), m_nEndTime = 10000 };
                curve.m_listBezierPoint.Add(new Point(0, 0));
                curve.m_Shadow.Visible = true;
                canvas.m_listNote.AddRange(new CNoteObject[] { box, curve });
                canvas.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(96, 96).ToArgb());
            }
        });
    }

    // Job: Set as Default gives a note's style to the new notes of its kind, a layout text box's
    // to new layout text boxes only.
    [Fact]
    public void SetAsDefaultGivesTheStyleToNewNotesOfItsKind()
    {
        WithCanvas((canvas, host) =>
        {
            Func<BaseEditWndEditMode, CNoteTextBox> draw = mode =>
            {
                canvas.SetEditMode(mode);
                canvas.Press(160, 120);
                canvas.Drag(320, 240);
                canvas.Release(320, 240);
                return (CNoteTextBox)canvas.GetSelectedNote();
            };
            CNoteTextBox layout = draw(BaseEditWndEditMode.Edit_AddNoteLayoutText);
            layout.m_nBorderWidth = 5;
            canvas.ClickItem("SetDefaultNoteItem");

            Assert.Equal(5, draw(BaseEditWndEditMode.Edit_AddNoteLayoutText).m_nBorderWidth);
            Assert.Equal(0, draw(BaseEditWndEditMode.Edit_AddNoteText).m_nBorderWidth);
        });
    }

    // Job: a change made in the property dialog is applied to the note.
    [Fact]
    public void PropertyDialogChangeIsAppliedToTheNote()
    {
        WithCanvas((canvas, host) =>
        {
            CNoteRect note = AddRect(canvas, 96, 96, 192, 192, Color.Red);
            canvas.Press(120, 120);
            canvas.Release(120, 120);
            int finished = 0;
            canvas.OnNoteAdjustFinished += (s, e) => finished++;

            InPropertyDialog(canvas, dlg => ((NumericUpDown)dlg.Controls.Find("BorderWidthUpDown", true).Single()).Value = 7);

            Assert.Equal(7, note.m_nBorderWidth);
            Assert.Equal(1, finished);
            Assert.Equal(1, host.CheckIns);
        });
    }

    // A right click on a note shows the context menu, with the items for that kind of note.
    [Fact]
    public void RightClickShowsTheContextMenuForTheNote()
    {
        WithCanvas((canvas, host) =>
        {
            AddRect(canvas, 96, 96, 192, 192, Color.Red);
            canvas.Press(120, 120, MouseButtons.Right);
            canvas.Release(120, 120, MouseButtons.Right);

            Assert.True(canvas.Menu.Visible);
            Assert.False(canvas.Menu.Items.Cast<ToolStripItem>().Single(i => i.Name == "FitModeItem").Available);
            Assert.True(canvas.Menu.Items.Cast<ToolStripItem>().Single(i => i.Name == "ObjPropertyItem").Available);
            canvas.Menu.Close();
        });
    }

    // Job: a swatch of the property dialog's colour drop-down shows its colour and, clicked, gives
    // the note that fill. The drop-down stays open meanwhile, though under X it is not yet active.
    [Fact]
    public void PickedSwatchColourFillsTheNote()
    {
        WithCanvas((canvas, host) =>
        {
            CNoteRect note = AddRect(canvas, 96, 96, 192, 192, Color.White);
            canvas.Press(120, 120);
            canvas.Release(120, 120);
            Color painted = Color.Empty;
            Rectangle rcSwatch = Rectangle.Empty, rcLabel = Rectangle.Empty;
            InPropertyDialog(canvas, dlg =>
            {
                ((Button)dlg.Controls.Find("FillColorBtn", true).Single()).PerformClick();
                Pump();
                PowerPointColorPickerDropDown picker = Application.OpenForms.OfType<PowerPointColorPickerDropDown>().FirstOrDefault();
                if (picker == null)
                    return;
                Control swatch = picker.Controls.Find("ColorBtn06", true).Single();
                rcSwatch = swatch.Bounds;
                rcLabel = picker.Controls.Find("StandardColorLbl", true).Single().Bounds;
                using (Bitmap bmp = new Bitmap(swatch.Width, swatch.Height))
                {
                    swatch.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                    painted = bmp.GetPixel(bmp.Width / 2, bmp.Height / 2);
                }
                ((Button)swatch).PerformClick();
            });

            Assert.Equal(Color.FromArgb(192, 0, 0).ToArgb(), painted.ToArgb());
            Assert.True(rcLabel.Bottom <= rcSwatch.Top, rcLabel + " covers " + rcSwatch);
            Assert.Equal(Color.FromArgb(192, 0, 0).ToArgb(), note.m_clrBKColor.ToArgb());
        });
    }

    // Job: the chroma-key dialog's zoom bar keeps fit, -, +, the slider and the % label inside
    // its width, and its buttons zoom.
    [Fact]
    public void ChromaKeyZoomBarButtonsLieInsideItAndZoom()
    {
        using (FrmChromaKey dlg = new FrmChromaKey())
        {
            dlg.SetSourceBitmap(new Bitmap(320, 240));
            dlg.Show();
            Pump();
            ZoomCtrl zoom = (ZoomCtrl)dlg.Controls.Find("ZoomRatioCtrl", true).Single();
            foreach (Control ctrl in zoom.Controls)
                Assert.True(zoom.ClientRectangle.Contains(ctrl.Bounds), ctrl.Name + " " + ctrl.Bounds);
            int nFit = zoom.Value;
            ((Button)zoom.Controls.Find("ZoomInBtn", false).Single()).PerformClick();
            Assert.True(zoom.Value > nFit);
            ((Button)zoom.Controls.Find("ZoomFitBtn", false).Single()).PerformClick();
            Assert.Equal(nFit, zoom.Value);

            // The % label opens the ratio dialog; a pasted ratio that is no number counts as
            // none, so Enter gives the smallest ratio.
            Exception error = null;
            int nRatio = 0;
            InDialog<FrmDalvadexZoomSetting>(() => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(zoom.Controls.Find("ZoomRatioLbl", false).Single(), new object[] { EventArgs.Empty }), setting =>
            {
                TextBox box = (TextBox)setting.Controls.Find("txtZoomRatio", true).Single();
                box.Text = "1a";
                try { typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { new KeyPressEventArgs('\r') }); }
                catch (Exception ex) { error = ex.InnerException; }
                nRatio = setting.GetZoomRatio();
            });
            Assert.Null(error);
            Assert.Equal(zoom.MinPosition, nRatio);
        }
    }

    // Job: the chroma-key dialog has a title, labels, buttons and view choices.
    [Fact]
    public void ChromaKeyDialogShowsItsTexts()
    {
        using (FrmChromaKey dlg = new FrmChromaKey())
        {
            ComboBox combo = (ComboBox)dlg.Controls.Find("comboBox1", true).Single();
            string[] arrText = new[] { "SourceLbl", "ResultLbl", "OKBtn", "CancelBtn" }.Select(s => dlg.Controls.Find(s, true).Single().Text).ToArray();
            Assert.DoesNotContain("", arrText.Concat(new[] { dlg.Text, (string)combo.Items[0], (string)combo.Items[1] }));
        }
    }
}
