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
    }

    private class Host : IProjectOp, IUndoMgr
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
    }

    private static void WithCanvas(Action<Canvas, Host> test)
    {
        using (Form form = new Form { ClientSize = new Size(1024, 768) })
        using (Canvas canvas = new Canvas { Bounds = new Rectangle(0, 0, 1024, 768) })
        {
            Host host = new Host();
            BaseEditWnd.m_IProject = host;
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
}
