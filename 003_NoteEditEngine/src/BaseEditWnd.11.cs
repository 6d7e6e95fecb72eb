/*
 * Adds new note objects to the edit area, backs the right-click menu commands, and keeps the
 * caret, preview backup and image notes up to date. A mouse-down in an add mode builds one note
 * from the current mode, snaps it to the grid, files it into either the note list or the theme
 * background list, and leaves it as m_curEditNote for the drag that follows. Menu handlers mostly
 * take an undo checkpoint first, then change selected notes, then mark the project dirty through
 * m_IProject. The animation setters push one value down into group members and multi-position
 * entries. SetPreviewBackup must run before RestorePreviewBackup, which puts the snapshot back
 * into the same objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Timers;
using System.IO;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    public partial class BaseEditWnd : UserControl
    {
        /// <summary>
        /// Shared by every instance. When null, HandleMouseDownToAddObj treats the editor as not
        /// being in theme edit mode.
        /// </summary>
        public static IModeChecker m_IModeChecker = null;
        /// <summary>
        /// Shared by every instance. The grid fit, layer switch and picture handlers call it
        /// without a null check, so it must be set before any of them runs.
        /// </summary>
        public static IProjectOp m_IProject = null;


        #region POP-UP MENU HANDLER

        /// <summary>
        /// Builds the note for the current add mode at the clicked point. The order matters: undo
        /// checkpoint, deselect, create, apply defaults, set times, convert and snap the point, add
        /// to a list, do per-type setup, then copy the starting state and raise NoteObjAdded. pt
        /// comes in preview pixels, while the note rectangle is stored in source pixels.
        /// </summary>
        void HandleMouseDownToAddObj(Point pt, MouseEventArgs mouseDownEvent)
        {
            // Save check point
            if (m_curUndoMgr != null)
            {
                // The checkpoint is taken before the note exists, so one undo removes the whole
                // addition.
                m_curUndoMgr.CheckInUndo(1, null);
            }

            // Deselect all note
            UnSelectAll();

            // Each add mode maps to one note class. Arrow mode builds a plain line and sets its
            // arrow flag. Pen and highlighter modes write no log line.
            switch (m_EditMode)
            {
                case BaseEditWndEditMode.Edit_AddNoteText:
                case BaseEditWndEditMode.Edit_AddNoteTextVertical:
                case BaseEditWndEditMode.Edit_AddNoteLayoutText:
                    NoteEditLog.WriteLog("Act: Edit Area Add Text");
                    m_curEditNote = new CNoteTextBox();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteLine:
                    NoteEditLog.WriteLog("Act: Edit Area Add Line");
                    m_curEditNote = new CNoteLine(TypeOfNote.Line);
                    break;
                case BaseEditWndEditMode.Edit_AddNoteArrow:
                    NoteEditLog.WriteLog("Act: Edit Area Add Arrow");
                    m_curEditNote = new CNoteLine(TypeOfNote.Line);
                    ((CNoteLine)m_curEditNote).m_bArrow = true;
                    break;
                case BaseEditWndEditMode.Edit_AddNoteRect:
                    NoteEditLog.WriteLog("Act: Edit Area Add Rect");
                    m_curEditNote = new CNoteRect(TypeOfNote.Rect);
                    break;
                case BaseEditWndEditMode.Edit_AddNoteEllipse:
                    NoteEditLog.WriteLog("Act: Edit Area Add Ellipse");
                    m_curEditNote = new CNoteEllipse(TypeOfNote.Ellipse);
                    break;
                case BaseEditWndEditMode.Edit_AddNoteMosaic:
                    NoteEditLog.WriteLog("Act: Edit Area Add Mosaic");
                    m_curEditNote = new CNoteMosaic();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteRoundedRect:
                    NoteEditLog.WriteLog("Act: Edit Area Add RoundedRect");
                    m_curEditNote = new CNoteRoundedRect(TypeOfNote.RoundedRect);
                    break;
                case BaseEditWndEditMode.Edit_AddNoteRectCallout:
                    NoteEditLog.WriteLog("Act: Edit Area Add RectCallout");
                    m_curEditNote = new CNoteRectCallout();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteRoundedRectCallout:
                    NoteEditLog.WriteLog("Act: Edit Area Add RoundedRectCallout");
                    m_curEditNote = new CNoteRoundedRectCallout();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteEllipseCallout:
                    NoteEditLog.WriteLog("Act: Edit Area Add EllipseCallout");
                    m_curEditNote = new CNoteEllipseCallout();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteGrid:
                    NoteEditLog.WriteLog("Act: Edit Area Add Grid");
                    m_curEditNote = new CNoteGrid();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteTriangle:
                    NoteEditLog.WriteLog("Act: Edit Area Add Triangle");
                    m_curEditNote = new CNoteTriangle();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteBezier:
                    NoteEditLog.WriteLog("Act: Edit Area Add Bezier");
                    m_curEditNote = new CNoteBezier();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteRightTriangle:
                    NoteEditLog.WriteLog("Act: Edit Area Add Right Triangle");
                    m_curEditNote = new CNoteRightTriangle();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteDiamond:
                    NoteEditLog.WriteLog("Act: Edit Area Add Diamond");
                    m_curEditNote = new CNoteDiamond();
                    break;
                case BaseEditWndEditMode.Edit_AddNotePentagon:
                    NoteEditLog.WriteLog("Act: Edit Area Add Pentagon");
                    m_curEditNote = new CNotePentagon();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteParallelogram:
                    NoteEditLog.WriteLog("Act: Edit Area Add Parallelogram");
                    m_curEditNote = new CNoteParallelogram();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteEchelon:
                    NoteEditLog.WriteLog("Act: Edit Area Add Echelon");
                    m_curEditNote = new CNoteEchelon();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteHexagon:
                    NoteEditLog.WriteLog("Act: Edit Area Add Hexagon");
                    m_curEditNote = new CNoteHexagon();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteEllipseArc:
                    NoteEditLog.WriteLog("Act: Edit Area Add EllipseArc");
                    m_curEditNote = new CNoteEllipseArc(TypeOfNote.EllipseArc);
                    break;
                case BaseEditWndEditMode.Edit_AddNoteRightArrow:
                    NoteEditLog.WriteLog("Act: Edit Area Add RightArrow");
                    m_curEditNote = new CNoteRightArrow();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteDownArrow:
                    NoteEditLog.WriteLog("Act: Edit Area Add DownArrow");
                    m_curEditNote = new CNoteDownArrow();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteFreeForm:
                    NoteEditLog.WriteLog("Act: Edit Area Add FreeForm");
                    m_curEditNote = new CNoteFreeForm();
                    break;
                case BaseEditWndEditMode.Edit_AddNotePen:
                    m_curEditNote = new CNotePen();
                    break;
                case BaseEditWndEditMode.Edit_AddNoteHighLighter:
                    m_curEditNote = new CNoteHighLighter();
                    break;
            }

            // Layout text and grid notes are flagged as layout objects. hasSameLocationObj only
            // matches objects that carry this flag.
            if (m_EditMode == BaseEditWndEditMode.Edit_AddNoteLayoutText || m_EditMode == BaseEditWndEditMode.Edit_AddNoteGrid)
            {
                m_curEditNote.m_bLayoutObj = true;
            }
            // Defaults are applied before the selection, times and rectangle are set below, so
            // those later assignments win over any default for the same fields.
            m_noteDefaultValue.CopyDefaultValue(m_curEditNote);

            m_curEditNote.m_bSelected = true;
            m_curEditNote.m_nStartTime = m_nCurPos;
            // The end time is clamped to the stop position. For example, with a current position
            // of 95, a stop position of 100 and a default duration of 30, the note ends at 100
            // rather than 125.
            m_curEditNote.m_nEndTime = Math.Min(m_nCurPos + DEFAULT_NOTE_DURATION, m_nStopPos);

            // Modify the start position according to the preview size
            float fScale = ((float)m_sizePreview.Width) / m_sizeSrc.Width;
            // Converts preview pixels to source pixels. With a preview 640 wide and a source 1280
            // wide, fScale is 0.5, so a click at x 100 becomes source x 200.
            int ptX = (int)(pt.X / fScale);
            int ptY = (int)(pt.Y / fScale);

            // Without Alt, the source point rounds to the nearest grid line. With a grid size of
            // 10, x 23 gives floor(28)/10*10 = 20 and x 25 gives 30. pt is then mapped back to
            // preview pixels, so it sits exactly on the snapped point, and the stored grid offset
            // is zero.
            if (!NoteEditUtility.IsAltKeyDown())
            {
                ptX = ((int)Math.Floor(ptX + NoteEditUtility.nGridSize / 2.0f)) / NoteEditUtility.nGridSize * NoteEditUtility.nGridSize;
                ptY = ((int)Math.Floor(ptY + NoteEditUtility.nGridSize / 2.0f)) / NoteEditUtility.nGridSize * NoteEditUtility.nGridSize;
                m_nGridOffsetX = 0;
                m_nGridOffsetY = 0;
                pt.X = (int)Math.Floor(ptX * fScale + 0.5f);
                pt.Y = (int)Math.Floor(ptY * fScale + 0.5f);
            }
            else
            {
                // With Alt held, the point is kept as it is and its signed distance from the
                // nearest grid line is recorded. For a grid size of 10, x 27 gives 7, which is
                // more than 5, so the offset becomes -3, while x 23 keeps 3.
                m_nGridOffsetX = ptX % NoteEditUtility.nGridSize;
                if (m_nGridOffsetX > NoteEditUtility.nGridSize / 2)
                {
                    m_nGridOffsetX -= NoteEditUtility.nGridSize;
                }
                m_nGridOffsetY = ptY % NoteEditUtility.nGridSize;
                if (m_nGridOffsetY > NoteEditUtility.nGridSize / 2)
                {
                    m_nGridOffsetY -= NoteEditUtility.nGridSize;
                }
            }

            // The rectangle starts as an empty box at the click point in source coordinates, and
            // the handle type is set to SE for the drag that follows.
            m_curEditNote.m_rcRect.left = ptX;
            m_curEditNote.m_rcRect.right = m_curEditNote.m_rcRect.left;
            m_curEditNote.m_rcRect.top = ptY;
            m_curEditNote.m_rcRect.bottom = m_curEditNote.m_rcRect.top;
            m_handleType = TypeOfHandle.SE;
            this.Cursor = m_BigCross;

            // In theme edit mode, new notes get no start or end animation. Layout text and grids
            // still go into m_listNote. Every other shape becomes a theme background object in
            // m_listThemeBK.
            if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode())
            {
                m_curEditNote.m_StartAni = TypeOfNoteAni.NoEffect;
                m_curEditNote.m_EndAni = TypeOfNoteAni.NoEffect;
                if (m_EditMode == BaseEditWndEditMode.Edit_AddNoteLayoutText ||
                    m_EditMode == BaseEditWndEditMode.Edit_AddNoteGrid)
                {
                    // Text object, keep it in m_listNote, so it will be move to top.
                    m_listNote.Add(m_curEditNote);
                }
                else
                {
                    // Theme background object, add to  m_listThemeBK
                    m_curEditNote.m_bThemeBK = true;
                    m_listThemeBK.Add(m_curEditNote);
                }
            }
            else
            {
                m_listNote.Add(m_curEditNote);
            }

            // Bezier, free-form and pen notes do not grow from a dragged box. Their rectangle
            // covers the whole source frame, the handle type is None, the source size is recorded
            // as their reference size, and the edit mode switches to point editing, so the
            // following mouse events edit points instead of resizing.
            if (m_curEditNote is CNoteBezier || m_curEditNote is CNoteFreeForm)
            {
                m_handleType = TypeOfHandle.None;
                m_curEditNote.m_rcRect.left = 0;
                m_curEditNote.m_rcRect.right = m_sizeSrc.Width;
                m_curEditNote.m_rcRect.top = 0;
                m_curEditNote.m_rcRect.bottom = m_sizeSrc.Height;
                if (m_curEditNote is CNoteBezier)
                {
                    CNoteBezier noteBezier = (CNoteBezier)m_curEditNote;
                    noteBezier.m_nRelatedWidth = m_sizeSrc.Width;
                    noteBezier.m_nRelatedHeight = m_sizeSrc.Height;
                    // All four Bezier control points start on the click point, so the curve begins
                    // as a single point.
                    for (int i = 0; i < 4; i++)
                    {
                        noteBezier.m_listBezierPoint.Add(new Point(ptX, ptY));
                    }
                    m_EditMode = BaseEditWndEditMode.Edit_EditNoteBezier;
                }
                else if (m_curEditNote is CNoteFreeForm)
                {
                    CNoteFreeForm noteFreeForm = (CNoteFreeForm)m_curEditNote;
                    noteFreeForm.m_nRelatedWidth = m_sizeSrc.Width;
                    noteFreeForm.m_nRelatedHeight = m_sizeSrc.Height;
                    for (int i = 0; i < 4; i++)
                    {
                        noteFreeForm.m_listBezierPoint.Add(new Point(ptX, ptY));
                    }
                    // A new free-form shape starts unfilled, whatever fill the defaults applied.
                    noteFreeForm.m_bFillBackground = false;
                    m_EditMode = BaseEditWndEditMode.Edit_EditNoteFreeForm;
                }
            }
            else if (m_curEditNote is CNoteBasePen)
            {
                m_handleType = TypeOfHandle.None;
                m_curEditNote.m_rcRect.left = 0;
                m_curEditNote.m_rcRect.right = m_sizeSrc.Width;
                m_curEditNote.m_rcRect.top = 0;
                m_curEditNote.m_rcRect.bottom = m_sizeSrc.Height;
                CNoteBasePen notePen = (CNoteBasePen)m_curEditNote;
                notePen.m_nRelatedWidth = m_sizeSrc.Width;
                notePen.m_nRelatedHeight = m_sizeSrc.Height;
                // m_listPoint holds one point list per stroke. A new stroke is opened and seeded
                // with the click point.
                notePen.m_listPoint.Add(new List<Point>());
                notePen.m_listPoint[notePen.m_listPoint.Count - 1].Add(new Point(ptX, ptY));
                m_EditMode = BaseEditWndEditMode.Edit_EditNoteBasePen;
            }
            else if (m_curEditNote.m_type == TypeOfNote.EllipseArc)
            {
                ((CNoteEllipseArc)m_curEditNote).m_bFillBackground = false;
            }
            else if (m_EditMode == BaseEditWndEditMode.Edit_AddNoteTextVertical)
            {
                ((CNoteTextBox)m_curEditNote).m_ntNoteText.m_bVertical = true;
            }

            // The mouse-down point is kept in preview pixels, after any snapping, unlike the
            // rectangle above.
            m_lMouseDownX = pt.X;
            m_lMouseDownY = pt.Y;

            // m_listOriginalNote ends up with exactly one entry: a copy of the new note as it was
            // at mouse-down.
            m_listOriginalNote.Clear();
            m_listOriginalNote.Add(m_curEditNote.Duplicate());

            // Raised only after the note is already in its list, so handlers can find it there.
            if (NoteObjAdded != null)
            {
                EventArgs args = new EventArgs();
                NoteObjAdded(this, args);
            }
        }

        protected virtual void HandleTemplateItemClick()
        {
        }

        private void SelectTemplateItem_Click(object sender, EventArgs e)
        {
            HandleTemplateItemClick();
        }

        /// <summary>
        /// Returns true when noteList holds a layout object of the same type, shown at time
        /// nThemeBegin (both ends inclusive), whose top-left corner matches noteObj's. Width and
        /// height are not compared. An empty list gives false.
        /// </summary>
        static protected bool hasSameLocationObj(CNoteObject noteObj, List<CNoteObject> noteList, int nThemeBegin)
        {
            foreach (CNoteObject obj in noteList)
            {
                if (obj.m_nStartTime <= nThemeBegin && obj.m_nEndTime >= nThemeBegin &&
                    noteObj.m_type == obj.m_type &&
                    obj.m_bLayoutObj && obj.m_rcRect.top == noteObj.m_rcRect.top && obj.m_rcRect.left == noteObj.m_rcRect.left)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sets fit-to-width on every selected grid in m_listNote. Grids in the theme background
        /// list are not touched. The undo checkpoint and the dirty flag happen even when no grid is
        /// selected.
        /// </summary>
        private void FitWidthItem_Click(object sender, EventArgs e)
        {
            // Save check point
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }

            foreach (CNoteObject obj in m_listNote)
            {
                if (obj is CNoteBaseGrid && obj.m_bSelected)
                {
                    ((CNoteBaseGrid)obj).m_gfmFitMethod = GridFitMethod.FitWidth;
                }
            }
            m_IProject.SetProjectDirty();
        }

        /// <summary>
        /// Same pattern as FitWidthItem_Click, with the fit method set to FitHeight.
        /// </summary>
        private void FitHeightItem_Click(object sender, EventArgs e)
        {
            // Save check point
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }

            foreach (CNoteObject obj in m_listNote)
            {
                if (obj is CNoteBaseGrid && obj.m_bSelected)
                {
                    ((CNoteBaseGrid)obj).m_gfmFitMethod = GridFitMethod.FitHeight;
                }
            }
            m_IProject.SetProjectDirty();
        }

        /// <summary>
        /// Same pattern as FitWidthItem_Click, with the fit method set to StretchFit.
        /// </summary>
        private void StretchFitItem_Click(object sender, EventArgs e)
        {
            // Save check point
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }

            foreach (CNoteObject obj in m_listNote)
            {
                if (obj is CNoteBaseGrid && obj.m_bSelected)
                {
                    ((CNoteBaseGrid)obj).m_gfmFitMethod = GridFitMethod.StretchFit;
                }
            }

            m_IProject.SetProjectDirty();
        }

        /// <summary>
        /// Moves the selected objects between the theme background list and the note list. The
        /// direction comes only from m_curEditNote's m_bThemeBK flag, so only selected objects in
        /// that note's own list move.
        /// </summary>
        private void SwitchObjLayerItem_Click(object sender, EventArgs e)
        {
            if (m_curEditNote == null)
                return;

            //Save check point
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }

            //Modify the layout property.
            if (m_curEditNote.m_bThemeBK)
            {
                // Walking backwards keeps the indices valid while removing. Inserting each object
                // at 0 keeps their order: theme objects [A, B], both selected, become [A, B, ...]
                // at the front of m_listNote.
                for (int iter = m_listThemeBK.Count - 1; iter >= 0; iter--)
                {
                    CNoteObject obj = m_listThemeBK[iter];
                    if (obj.m_bSelected)
                    {
                        m_listNote.Insert(0, obj);
                        m_listThemeBK.Remove(obj);
                        obj.m_bThemeBK = false;
                        obj.m_bLayoutObj = true;
                    }
                }
            }
            else
            {
                // The insert index is fixed at the list's old end, so moved objects land after the
                // existing theme objects in their original order. Selected notes [X, Y] are
                // inserted Y first and then X at the same index, giving [..., X, Y].
                int nThemeEnd = m_listThemeBK.Count;
                for (int iter = m_listNote.Count - 1; iter >= 0; iter--)
                {
                    CNoteObject obj = m_listNote[iter];
                    if (obj.m_bSelected)
                    {
                        m_listThemeBK.Insert(nThemeEnd, obj);
                        m_listNote.Remove(obj);
                        obj.m_bThemeBK = true;
                        obj.m_bLayoutObj = false;
                    }
                }
            }
            // Listeners are told about both the layer move and the change in drawing order.
            Invalidate();
            if (NoteObjSwitchLayer != null)
                NoteObjSwitchLayer(this, new EventArgs());
            if (OnNoteZOrderChanged != null)
                OnNoteZOrderChanged(this, new EventArgs());

            m_IProject.SetProjectDirty();
        }
        #endregion

        #region Handle ani

        /// <summary>
        /// Sets the start or end animation type. For a multi-position note, the value is also
        /// copied into every position entry: the end value goes into each entry's m_PrevEndAni. For
        /// a group, the call repeats on every member, reaching nested groups too.
        /// </summary>
        public static void SetNoteAniType(CNoteObject note, TypeOfNoteAni noteAni, bool bStartAni)
        {
            if (bStartAni)
            {
                note.m_StartAni = noteAni;

                //Video zoom note
                if (note is CNoteMultiPos)
                {
                    foreach (PositionInfo pos in ((CNoteMultiPos)note).m_listPosInfo)
                    {
                        pos.m_StartAni = noteAni;
                    }
                }
                else if (note is CNoteGroup)
                {
                    foreach (CNoteObject obj in (note as CNoteGroup).m_listNote)
                    {
                        SetNoteAniType(obj, noteAni, bStartAni);
                    }
                }
            }
            else
            {
                note.m_EndAni = noteAni;

                // Video zoom note' ani
                if (note is CNoteMultiPos)
                {
                    foreach (PositionInfo pos in ((CNoteMultiPos)note).m_listPosInfo)
                    {
                        pos.m_PrevEndAni = noteAni;
                    }
                }
                else if (note is CNoteGroup)
                {
                    foreach (CNoteObject obj in (note as CNoteGroup).m_listNote)
                    {
                        SetNoteAniType(obj, noteAni, bStartAni);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as SetNoteAniType, applied to the animation duration. The end duration goes
        /// into each position's m_nPrevEndAniDuration.
        /// </summary>
        public static void SetNoteAniDuration(CNoteObject note, int nAniDuration, bool bStartAni)
        {
            if (bStartAni)
            {
                note.m_nStartAniDuration = nAniDuration;

                //Video zoom note
                if (note is CNoteMultiPos)
                {
                    foreach (PositionInfo pos in ((CNoteMultiPos)note).m_listPosInfo)
                    {
                        pos.m_nStartAniDuration = nAniDuration;
                    }
                }
                else if (note is CNoteGroup)
                {
                    foreach (CNoteObject obj in (note as CNoteGroup).m_listNote)
                    {
                        SetNoteAniDuration(obj, nAniDuration, bStartAni);
                    }
                }
            }
            else
            {
                note.m_nEndAniDuration = nAniDuration;

                // Video zoom note
                if (note is CNoteMultiPos)
                {
                    foreach (PositionInfo pos in ((CNoteMultiPos)note).m_listPosInfo)
                    {
                        pos.m_nPrevEndAniDuration = nAniDuration;
                    }
                }
                else if (note is CNoteGroup)
                {
                    foreach (CNoteObject obj in (note as CNoteGroup).m_listNote)
                    {
                        SetNoteAniDuration(obj, nAniDuration, bStartAni);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as SetNoteAniType, applied to the animation option value. The end option
        /// goes into each position's m_nPrevEndAniOption.
        /// </summary>
        public static void SetNoteAniOption(CNoteObject note, int nAniOption, bool bStartAni)
        {
            if (bStartAni)
            {
                note.m_nStartAniOption = nAniOption;

                //Video zoom note
                if (note is CNoteMultiPos)
                {
                    foreach (PositionInfo pos in ((CNoteMultiPos)note).m_listPosInfo)
                    {
                        pos.m_nStartAniOption = nAniOption;
                    }
                }
                else if (note is CNoteGroup)
                {
                    foreach (CNoteObject obj in (note as CNoteGroup).m_listNote)
                    {
                        SetNoteAniOption(obj, nAniOption, bStartAni);
                    }
                }
            }
            else
            {
                note.m_nEndAniOption = nAniOption;

                // Video zoom note
                if (note is CNoteMultiPos)
                {
                    foreach (PositionInfo pos in ((CNoteMultiPos)note).m_listPosInfo)
                    {
                        pos.m_nPrevEndAniOption = nAniOption;
                    }
                }
                else if (note is CNoteGroup)
                {
                    foreach (CNoteObject obj in (note as CNoteGroup).m_listNote)
                    {
                        SetNoteAniOption(obj, nAniOption, bStartAni);
                    }
                }
            }
        }

        #endregion
        
        #region IME handler
        /// <summary>
        /// Returning true lets the control turn on IME, so composed input from an input method can
        /// reach it.
        /// </summary>
        protected override bool CanEnableIme
        {
            get
            {
                // Ignore CanEnableIme warning, detail infomation, refers to the following link
                // http://msdn.microsoft.com/en-us/library/system.windows.forms.control.canenableime.aspx
                return true;
            }
        }

        #endregion

        #region Handle caret

        /// <summary>
        /// Each tick flips the caret's visibility flag, but repaints only in I-beam mode. The flag
        /// keeps toggling while the caret is hidden.
        /// </summary>
        private void IBeamTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_TextEditor.m_bDrawIBream = !m_TextEditor.m_bDrawIBream;

            if (m_TextEditor.IsIBeamMode())
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Turning the timer off and on restarts its interval, so the next blink comes a full
        /// interval after this call.
        /// </summary>
        public void ResetIBeamTimer()
        {
            IBeamTimer.Enabled = false;
            IBeamTimer.Enabled = true;
        }

        /// <summary>
        /// Refresh repaints at once, so the hidden caret does not stay on screen after focus
        /// leaves.
        /// </summary>
        private void BaseEditWnd_Leave(object sender, EventArgs e)
        {
            // Destroy caret
            HideTxtEdit();
            this.Refresh();
        }

        #endregion

        /// <summary>
        /// Takes a deep copy of both lists, using Duplicate, before a preview changes the live
        /// notes. A second call while already previewing is ignored, so the first snapshot is kept.
        /// </summary>
        public void SetPreviewBackup()
        {
            if (m_bPreviewing)
                return;
            m_bPreviewing = true;

            m_OldListNote = new List<CNoteObject>();
            m_OldListThemeBK = new List<CNoteObject>();

            foreach (CNoteObject noteObj in m_listNote)
            {
                m_OldListNote.Add(noteObj.Duplicate());
            }

            foreach (CNoteObject noteObj in m_listThemeBK)
            {
                m_OldListThemeBK.Add(noteObj.Duplicate());
            }
        }

        /// <summary>
        /// Copies each backup entry back into the live object at the same index, rather than
        /// replacing it, so other references to the notes stay valid. This needs both lists to
        /// still hold the same objects, in the same order, as when the backup was taken. bClick
        /// skips the immediate repaint. The preview flag is cleared even when there is no backup.
        /// </summary>
        public void RestorePreviewBackup(bool bClick = false)
        {
            if (!m_bPreviewing)
                return;

            if (m_OldListNote != null && m_OldListThemeBK != null)
            {
                for (int iter = 0; iter < m_listNote.Count; iter++)
                {
                    m_listNote[iter].CopyData(m_OldListNote[iter], false);
                }

                for (int iter = 0; iter < m_listThemeBK.Count; iter++)
                {
                    m_listThemeBK[iter].CopyData(m_OldListThemeBK[iter], false);
                }

                m_OldListNote = null;
                m_OldListThemeBK = null;

                if (!bClick)
                    this.Refresh();
            }
            m_bPreviewing = false;
        }

        public int GetCurrentPosition()
        {
            return m_nCurPos;
        }

        /// <summary>
        /// The preview size divided by the source size gives the scale used to map mouse points
        /// into note coordinates.
        /// </summary>
        public Size GetSizePreview()
        {
            return m_sizePreview;
        }

        public Size GetSizeSrc()
        {
            return m_sizeSrc;
        }


        public BaseEditWndEditMode GetEditMode()
        {
            return m_EditMode;
        }

        /// <summary>
        /// Toggles interpolation at the current time on m_curEditNote, which must be a
        /// multi-position note. When there is no position at exactly this time, or that position is
        /// not interpolated, interpolation is turned on. It is turned off only when the position at
        /// this time already interpolates.
        /// </summary>
        private void VideoZoomItem_Click(object sender, EventArgs e)
        {
            CNoteMultiPos noteMultiPos = m_curEditNote as CNoteMultiPos;
            PositionInfo foundPos = noteMultiPos.m_listPosInfo.Find(
                delegate(PositionInfo info)
                {
                    return (info.m_nTime == m_nCurPos);
                }
            );

            if (foundPos == null)
            {
                noteMultiPos.ModifyToInterpolation(true, m_nCurPos);
            }
            else if (foundPos.m_StartAni == TypeOfNoteAni.Interpolation)
            {
                noteMultiPos.ModifyToInterpolation(false, m_nCurPos);
            }
            else
            {
                noteMultiPos.ModifyToInterpolation(true, m_nCurPos);
            }

        }

        /// <summary>
        /// Replaces the picture of the current image note, which must be a CNoteImage. Cancelling
        /// the dialog returns before the undo checkpoint, so no undo step is recorded.
        /// </summary>
        private void ChangePicItem_Click(object sender, EventArgs e)
        {
            OpenImageDialog.FileName = "";
            OpenImageDialog.Title = BasicUtility.Lang.GetResource("FrmMedia", "ImageToolDialogTitle",
                                                                  "Open Picture File");
            // Show the dialog and get result.
            DialogResult result = OpenImageDialog.ShowDialog();

            if (result != DialogResult.OK) // Test result.
                return;

            //Save check point
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }

            Bitmap bmpSrc = new System.Drawing.Bitmap(OpenImageDialog.FileName);
            CNoteImage noteImg = m_curEditNote as CNoteImage;

            // The saved crop is reset to the whole new picture.
            noteImg.SetSavedCrop(0, 0, bmpSrc.Width, bmpSrc.Height);
            string strImgPath = "image";
            // The copy is always written as PNG under the working path plus the reference folder.
            // If image.png exists, image(0).png is tried next, then image(1).png, and so on until
            // a free name is found.
            string strImgDate = m_IProject.GetWorkingPath() + m_strImgReferencePath + "\\" + strImgPath + ".png";
            int count = 0;
            while (File.Exists(strImgDate))
            {
                strImgDate = m_IProject.GetWorkingPath() + m_strImgReferencePath + "\\" + strImgPath + "(" + count.ToString() + ").png";
                ++count;
            }
            using (FileStream fs = File.Create(strImgDate))
                bmpSrc.Save(fs, ImageFormat.Png);

            // A copy of the bitmap is kept and the loaded one is disposed. A Bitmap built from a
            // file keeps that file locked until it is disposed. The note's drawn caches of the old
            // picture go first, else a picture of the same size keeps drawing the old one.
            noteImg.ClearCache();
            noteImg.m_bmpSrc = new Bitmap((Image)bmpSrc);
            bmpSrc.Dispose();

            // Only the file name is stored. The folder is rebuilt from the reference path when the
            // file is used.
            noteImg.m_strFilePath = Path.GetFileName(strImgDate);
            Invalidate();
        }

        /// <summary>
        /// Copies the current image note's stored file to a place the user picks, overwriting any
        /// file already there. The dialog filter allows only the stored file's own extension. It
        /// returns at once when the current note is not an image note.
        /// </summary>
        private void SaveAsPictureItem_Click(object sender, EventArgs e)
        {
            CNoteImage noteImg = m_curEditNote as CNoteImage;
            if (noteImg == null)
                return;

            string strImgDate = noteImg.m_strReferencePath + "\\" + noteImg.m_strFilePath;

            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();

            saveFileDialog.FileName = "";
            saveFileDialog.Title = BasicUtility.Lang.GetResource("FrmMedia", "ImageToolDialogTitle",
                                                                 "Open Picture File");
            saveFileDialog.Filter = "Image File (*" + Path.GetExtension(strImgDate) + ")|*" + Path.GetExtension(strImgDate);

            // Show the dialog and get result.
            DialogResult result = saveFileDialog.ShowDialog();

            if (result != DialogResult.OK) // Test result.
                return;

            System.IO.File.Copy(strImgDate, saveFileDialog.FileName, true);
        }

        /// <summary>
        /// Raises OnNoteRemove only when it has subscribers.
        /// </summary>
        protected void FireNoteRemoveEvent()
        {
            if (OnNoteRemove != null)
                OnNoteRemove(this, new EventArgs());
        }
    }

}
