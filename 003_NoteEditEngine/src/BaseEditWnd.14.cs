using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    public partial class BaseEditWnd : UserControl
    {
        #region MouseUp
        /// <summary>
        /// Ends what the press of the same button started: a text selection, a drag selection, a
        /// pen stroke, an add, or a move or resize, and raises the matching events. Curve editing
        /// goes on until EndBezierEdit. A right click in the normal mode then shows the context
        /// menu for the current note.
        /// </summary>
        protected virtual void HandleMouseUp(object sender, MouseEventArgs e)
        {
            // Only the release of the button that started the press ends it.
            if (m_mbMousePress == MouseButtons.None || e.Button != m_mbMousePress)
            {
                return;
            }
            m_mbMousePress = MouseButtons.None;

            if (m_handleType == TypeOfHandle.OnText)
            {
                m_TextEditor.HandleMouseUp();
            }

            switch (m_EditMode)
            {
                case BaseEditWndEditMode.Edit_EditNoteBezier:
                case BaseEditWndEditMode.Edit_EditNoteFreeForm:
                    // Points are added by the presses; the curve ends in EndBezierEdit.
                    return;

                case BaseEditWndEditMode.Edit_DragSel:
                    EndDragSelect();
                    break;

                case BaseEditWndEditMode.Edit_EditNoteBasePen:
                    EndPenStroke();
                    break;

                case BaseEditWndEditMode.Edit_Normal:
                    EndAdjust();
                    break;

                default:
                    // A left press in an add mode created m_curEditNote; the drag sized it.
                    if (e.Button == MouseButtons.Left && m_curEditNote != null)
                    {
                        EndAddNote();
                    }
                    break;
            }

            m_handleType = TypeOfHandle.None;
            m_bMouseEverMove = false;
            m_bMouseDownOnSelObj = false;
            m_curSnapGrid = null;
            m_listOriginalNote.Clear();
            Invalidate();

            if (e.Button == MouseButtons.Right && m_EditMode == BaseEditWndEditMode.Edit_Normal)
            {
                ShowContextMenu(e.Location);
            }
        }

        /// <summary>
        /// Selects the notes that lie wholly inside the dragged rectangle, which is kept in
        /// control coordinates while dragging.
        /// </summary>
        private void EndDragSelect()
        {
            Rectangle rcDragSel = new Rectangle(
                Math.Min(m_nDragSelBeginX, m_nDragSelEndX) - m_ptPreview.X,
                Math.Min(m_nDragSelBeginY, m_nDragSelEndY) - m_ptPreview.Y,
                Math.Abs(m_nDragSelEndX - m_nDragSelBeginX),
                Math.Abs(m_nDragSelEndY - m_nDragSelBeginY));
            m_EditMode = BaseEditWndEditMode.Edit_Normal;

            if (rcDragSel.Width > 0 && rcDragSel.Height > 0)
            {
                NoteEditLog.WriteLog("Act: Edit Area Drag Select, End (" + m_nDragSelEndX.ToString() + ", " + m_nDragSelEndY.ToString() + ")");
                if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode())
                {
                    DragSelectNote(m_listThemeBK, rcDragSel);
                }
                DragSelectNote(m_listNote, rcDragSel);
                DragSelectNote(m_listTopMost, rcDragSel);
            }

            if (OnNoteSelectChange != null)
            {
                OnNoteSelectChange(this, new EventArgs());
            }
        }

        /// <summary>
        /// A stroke ends with the release: its points are rebased onto their bounding box and the
        /// note counts as added, unless it has no extent.
        /// </summary>
        private void EndPenStroke()
        {
            m_EditMode = BaseEditWndEditMode.Edit_Normal;
            this.Cursor = Cursors.Default;
            CNoteBasePen notePen = m_curEditNote as CNoteBasePen;
            if (notePen == null)
            {
                return;
            }

            notePen.NormalizePoint();
            if (notePen.m_rcRect.right - notePen.m_rcRect.left == 0 && notePen.m_rcRect.bottom - notePen.m_rcRect.top == 0)
            {
                CancelAddNote();
                return;
            }

            if (OnNoteAdd != null)
            {
                OnNoteAdd(this, new EventArgs());
            }
        }

        /// <summary>
        /// The note created by the press keeps the size it was dragged to. A press without a drag
        /// leaves a note of no size, which is taken back. Text notes open for typing.
        /// </summary>
        private void EndAddNote()
        {
            BaseEditWndEditMode addMode = m_EditMode;
            m_EditMode = BaseEditWndEditMode.Edit_Normal;
            this.Cursor = Cursors.Default;

            Area rcNote = m_curEditNote.m_rcRect;
            if (rcNote.right - rcNote.left == 0 && rcNote.bottom - rcNote.top == 0)
            {
                CancelAddNote();
                return;
            }

            m_curEditNote.NormalizeRect();
            if (m_curEditNote is CNoteRoundedRect)
            {
                ((CNoteRoundedRect)m_curEditNote).UpdateSuitableRadius();
            }
            NoteEditLog.WriteLog("Act: Edit Area Add Finish, " + addMode.ToString());

            if (OnNoteAdd != null)
            {
                OnNoteAdd(this, new EventArgs());
            }

            if (addMode == BaseEditWndEditMode.Edit_AddNoteText
                || addMode == BaseEditWndEditMode.Edit_AddNoteTextVertical
                || addMode == BaseEditWndEditMode.Edit_AddNoteLayoutText)
            {
                ShowTxtEdit(true);
            }
        }

        private void CancelAddNote()
        {
            m_listNote.Remove(m_curEditNote);
            m_listThemeBK.Remove(m_curEditNote);
            m_curEditNote = null;
            if (OnNoteAddCancel != null)
            {
                OnNoteAddCancel(this, new EventArgs());
            }
        }

        /// <summary>
        /// Ends a move or resize in the normal mode. A Ctrl press on a note that was already
        /// selected, released without moving, takes that note out of the selection.
        /// </summary>
        private void EndAdjust()
        {
            if (m_bMouseDownOnSelObj && !m_bMouseEverMove && m_curEditNote != null)
            {
                m_curEditNote.m_bSelected = false;
                m_curEditNote = FindFirstSelectedNote();
                if (OnNoteSelectChange != null)
                {
                    OnNoteSelectChange(this, new EventArgs());
                }
                return;
            }

            if (!m_bMouseEverMove || m_handleType == TypeOfHandle.None || m_handleType == TypeOfHandle.OnText)
            {
                return;
            }

            // A resize may have pulled an edge past the opposite one.
            NormalizeSelectedNote(m_listThemeBK);
            NormalizeSelectedNote(m_listMainRole);
            NormalizeSelectedNote(m_listNote);
            NormalizeSelectedNote(m_listTopMost);

            if (m_bModifyFsObj)
            {
                m_bModifyFsObj = false;
                if (OnNoteFsObjEdited != null)
                {
                    OnNoteFsObjEdited(this, new EventArgs());
                }
            }
            if (OnNoteAdjustFinished != null)
            {
                OnNoteAdjustFinished(this, new EventArgs());
            }
        }

        private void NormalizeSelectedNote(List<CNoteObject> listNote)
        {
            foreach (CNoteObject note in listNote)
            {
                if (note.m_bSelected && !(note is CNoteMultiPos))
                {
                    note.NormalizeRect();
                }
            }
        }

        private CNoteObject FindFirstSelectedNote()
        {
            foreach (List<CNoteObject> listNote in new List<CNoteObject>[] { m_listTopMost, m_listNote, m_listMainRole, m_listThemeBK })
            {
                foreach (CNoteObject note in listNote)
                {
                    if (note.m_bSelected)
                    {
                        return note;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The menu items are worded and shown for the current note first. In the modified theme
        /// mode the presenter and full-screen grids have their own chroma-key menus.
        /// </summary>
        private void ShowContextMenu(Point ptMenu)
        {
            if (m_IModeChecker != null && m_IModeChecker.IsDalvoTroThemeModifiedMode())
            {
                if (m_curEditNote is CNoteTeacherGrid)
                {
                    mnuDalvoTroThemeTeacherMenu.Show(this, ptMenu);
                }
                else if (m_curEditNote is CNoteFsGrid)
                {
                    mnuDalvoTroThemeFSMenu.Show(this, ptMenu);
                }
                return;
            }

            CustomizeMenuText();
            CustomizeMenuVisible();
            mnuContextMenu.Show(this, ptMenu);
        }
        #endregion

        #region Adjusting notes
        /// <summary>
        /// Moves or resizes a note that has a single position, from its snapshot oriNote, by the
        /// drag offset in source units. The special handles change the shape instead: the corner
        /// radius, the callout tip and base, the arc ends and the vertices.
        /// </summary>
        private void HandleObjAdjust(CNoteObject note, CNoteObject oriNote, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY, Point pt)
        {
            Area oriObjPos = oriNote.GetObjPosition(m_nCurPos);
            Area newObjPos = oriObjPos;

            if (m_handleType == TypeOfHandle.All)
            {
                newObjPos.left = oriObjPos.left + nOffsetX;
                newObjPos.right = oriObjPos.right + nOffsetX;
                newObjPos.top = oriObjPos.top + nOffsetY;
                newObjPos.bottom = oriObjPos.bottom + nOffsetY;

                // An image dragged over a grid placeholder is fitted into it, as a video is.
                if (CanFitToGrid())
                {
                    m_curSnapGrid = FindPtNearGrid(pt);
                    if (m_curSnapGrid != null)
                        newObjPos = m_curSnapGrid.GetFitRect(m_nCurPos, newObjPos.right - newObjPos.left, newObjPos.bottom - newObjPos.top);
                }
            }
            else if (m_handleType >= TypeOfHandle.NW && m_handleType <= TypeOfHandle.W)
            {
                switch (m_handleType)
                {
                    case TypeOfHandle.NW:
                    case TypeOfHandle.SW:
                    case TypeOfHandle.W:
                        newObjPos.left = oriObjPos.left + nOffsetX;
                        break;
                    case TypeOfHandle.NE:
                    case TypeOfHandle.E:
                    case TypeOfHandle.SE:
                        newObjPos.right = oriObjPos.right + nOffsetX;
                        break;
                }
                switch (m_handleType)
                {
                    case TypeOfHandle.NW:
                    case TypeOfHandle.N:
                    case TypeOfHandle.NE:
                        newObjPos.top = oriObjPos.top + nOffsetY;
                        break;
                    case TypeOfHandle.SE:
                    case TypeOfHandle.S:
                    case TypeOfHandle.SW:
                        newObjPos.bottom = oriObjPos.bottom + nOffsetY;
                        break;
                }
                if (!(note is CNoteLine))
                {
                    HandleKeepAspectRatio(ref newObjPos, note, m_handleType, oriObjPos);
                }
            }
            else
            {
                HandleShapeHandleAdjust(note, oriNote, oriObjPos, nOffsetX, nOffsetY);
                return;
            }

            note.ModifyPosition(newObjPos, m_nCurPos);

            // The members of a group follow the group's area, each from its own snapshot.
            if (note is CNoteGroup && oriNote is CNoteGroup)
            {
                CNoteGroup group = (CNoteGroup)note;
                CNoteGroup oriGroup = (CNoteGroup)oriNote;
                for (int i = 0; i < group.m_listNote.Count && i < oriGroup.m_listNote.Count; i++)
                {
                    HandleObjAdjInGroup(group.m_listNote[i], oriGroup.m_listNote[i], newObjPos, oriObjPos);
                }
            }
        }

        /// <summary>
        /// The handles other than the eight resize handles and the body. Fractions are of the
        /// snapshot's normalized rectangle.
        /// </summary>
        private void HandleShapeHandleAdjust(CNoteObject note, CNoteObject oriNote, Area oriObjPos, int nOffsetX, int nOffsetY)
        {
            oriObjPos.NormalizeRect();
            Rectangle rcOri = new Rectangle(oriObjPos.left, oriObjPos.top, oriObjPos.right - oriObjPos.left, oriObjPos.bottom - oriObjPos.top);
            if (rcOri.Width == 0 || rcOri.Height == 0)
            {
                return;
            }

            switch (m_handleType)
            {
                case TypeOfHandle.Radius:
                    if (note is CNoteRoundedRect)
                    {
                        CNoteRoundedRect noteRounded = (CNoteRoundedRect)note;
                        noteRounded.m_nRadius = Math.Min(((CNoteRoundedRect)oriNote).m_nRadius, Math.Min(rcOri.Width, rcOri.Height) / 2) + nOffsetX;
                        noteRounded.UpdateSuitableRadius();
                    }
                    break;

                case TypeOfHandle.Callout:
                    if (note is CNoteEllipseCallout)
                    {
                        CNoteEllipseCallout noteCallout = (CNoteEllipseCallout)note;
                        CNoteEllipseCallout oriCallout = (CNoteEllipseCallout)oriNote;
                        noteCallout.m_fCallOutX = oriCallout.m_fCallOutX + (float)nOffsetX / rcOri.Width;
                        noteCallout.m_fCallOutY = oriCallout.m_fCallOutY + (float)nOffsetY / rcOri.Height;
                    }
                    else
                    {
                        CRectCalloutInfo callout = GetRectCallout(note);
                        CRectCalloutInfo oriCallout = GetRectCallout(oriNote);
                        if (callout != null && oriCallout != null)
                        {
                            callout.m_fX = oriCallout.m_fX + (float)nOffsetX / rcOri.Width;
                            callout.m_fY = oriCallout.m_fY + (float)nOffsetY / rcOri.Height;
                        }
                    }
                    break;

                case TypeOfHandle.CalloutStart:
                case TypeOfHandle.CalloutEnd:
                    if (note is CNoteEllipseArc)
                    {
                        AdjustArcEnd((CNoteEllipseArc)note, (CNoteEllipseArc)oriNote, rcOri, m_handleType, nOffsetX, nOffsetY);
                    }
                    else
                    {
                        CRectCalloutInfo callout = GetRectCallout(note);
                        CRectCalloutInfo oriCallout = GetRectCallout(oriNote);
                        if (callout != null && oriCallout != null)
                        {
                            AdjustCalloutBase(callout, oriCallout, rcOri, m_handleType, nOffsetX, nOffsetY);
                        }
                    }
                    break;

                case TypeOfHandle.Vertex:
                    if (note is CNoteOneVertex)
                    {
                        CNoteOneVertex noteVertex = (CNoteOneVertex)note;
                        float fOffset = ((CNoteOneVertex)oriNote).m_fVertexXOffset + (float)nOffsetX / rcOri.Width;
                        noteVertex.m_fVertexXOffset = Math.Max(0f, Math.Min(noteVertex.GetMaxVertexXOffset(), fOffset));
                    }
                    break;

                case TypeOfHandle.Vertex2:
                    if (note is CNoteTwoVertex)
                    {
                        CNoteTwoVertex noteVertex = (CNoteTwoVertex)note;
                        float fOffset = ((CNoteTwoVertex)oriNote).m_fVertexYOffset + (float)nOffsetY / rcOri.Height;
                        noteVertex.m_fVertexYOffset = Math.Max(0f, Math.Min(noteVertex.GetMaxVertexYOffset(), fOffset));
                    }
                    break;
            }
        }

        private static CRectCalloutInfo GetRectCallout(CNoteObject note)
        {
            if (note is CNoteRectCallout)
            {
                return ((CNoteRectCallout)note).m_Callout;
            }
            if (note is CNoteRoundedRectCallout)
            {
                return ((CNoteRoundedRectCallout)note).m_Callout;
            }
            return null;
        }

        /// <summary>
        /// Moves one end of the arc to the angle of the dragged point as seen from the centre,
        /// keeping the other end; the sweep stays between 1 and 360 degrees.
        /// </summary>
        private static void AdjustArcEnd(CNoteEllipseArc noteArc, CNoteEllipseArc oriArc, Rectangle rcOri, TypeOfHandle handleType, int nOffsetX, int nOffsetY)
        {
            bool bStart = (handleType == TypeOfHandle.CalloutStart);
            Point ptOri = bStart ? oriArc.GetCalloutStartPoint(rcOri) : oriArc.GetCalloutEndPoint(rcOri);
            float fX = ptOri.X + nOffsetX - (rcOri.Left + rcOri.Width / 2f);
            float fY = ptOri.Y + nOffsetY - (rcOri.Top + rcOri.Height / 2f);
            float fAngle = (float)(Math.Atan2(fY, fX) * 180.0 / Math.PI);

            float fStart = oriArc.m_fStartAngle;
            float fEnd = oriArc.m_fStartAngle + oriArc.m_fSweepAngle;
            if (bStart)
            {
                fStart = fAngle;
            }
            else
            {
                fEnd = fAngle;
            }
            float fSweep = (fEnd - fStart) % 360f;
            if (fSweep < 1f)
            {
                fSweep += 360f;
            }
            noteArc.m_fStartAngle = (fStart % 360f + 360f) % 360f;
            noteArc.m_fSweepAngle = Math.Min(fSweep, 360f);
        }

        /// <summary>
        /// The base start of a callout slides to the nearest edge of the rectangle, and its other
        /// end keeps the open offset along that edge. Dragging the other end changes the open
        /// offset, within the edge.
        /// </summary>
        private static void AdjustCalloutBase(CRectCalloutInfo callout, CRectCalloutInfo oriCallout, Rectangle rcOri, TypeOfHandle handleType, int nOffsetX, int nOffsetY)
        {
            if (handleType == TypeOfHandle.CalloutStart)
            {
                Point ptOri = oriCallout.GetCalloutStartPoint(rcOri);
                float fX = (float)(ptOri.X + nOffsetX - rcOri.Left) / rcOri.Width;
                float fY = (float)(ptOri.Y + nOffsetY - rcOri.Top) / rcOri.Height;
                float fDistTop = Math.Abs(fY), fDistBottom = Math.Abs(1f - fY);
                float fDistLeft = Math.Abs(fX), fDistRight = Math.Abs(1f - fX);
                float fMin = Math.Min(Math.Min(fDistTop, fDistBottom), Math.Min(fDistLeft, fDistRight));
                if (fMin == fDistTop || fMin == fDistBottom)
                {
                    callout.m_fStartY = (fMin == fDistTop) ? 0f : 1f;
                    callout.m_fStartX = Math.Max(0f, Math.Min(1f, fX));
                }
                else
                {
                    callout.m_fStartX = (fMin == fDistLeft) ? 0f : 1f;
                    callout.m_fStartY = Math.Max(0f, Math.Min(1f, fY));
                }
            }
            else
            {
                Point ptOri = oriCallout.GetCalloutEndPoint(rcOri);
                float fX = Math.Max(0f, Math.Min(1f, (float)(ptOri.X + nOffsetX - rcOri.Left) / rcOri.Width));
                float fY = Math.Max(0f, Math.Min(1f, (float)(ptOri.Y + nOffsetY - rcOri.Top) / rcOri.Height));
                // The end runs clockwise from the start along the start's edge, in the same order
                // of edges as GetCalloutEndPoint tests them.
                if (oriCallout.m_fStartY == 0.0f)
                {
                    callout.m_fOpenOffset = fX - oriCallout.m_fStartX;
                }
                else if (oriCallout.m_fStartX == 1.0f)
                {
                    callout.m_fOpenOffset = fY - oriCallout.m_fStartY;
                }
                else if (oriCallout.m_fStartY == 1.0f)
                {
                    callout.m_fOpenOffset = oriCallout.m_fStartX - fX;
                }
                else if (oriCallout.m_fStartX == 0.0f)
                {
                    callout.m_fOpenOffset = oriCallout.m_fStartY - fY;
                }
            }
        }

        /// <summary>
        /// Places the members of a group in the group's new area: each keeps its share of the
        /// group's old area, so a move shifts them and a resize scales them. Members that are
        /// groups pass this on to their own members.
        /// </summary>
        private void HandleObjAdjInGroup(CNoteObject note, CNoteObject oriNote, Area newGroupPos, Area oriGroupPos)
        {
            Area oriObjPos = oriNote.GetObjPosition(m_nCurPos);
            float fScaleX = (oriGroupPos.right != oriGroupPos.left)
                ? (float)(newGroupPos.right - newGroupPos.left) / (oriGroupPos.right - oriGroupPos.left) : 1f;
            float fScaleY = (oriGroupPos.bottom != oriGroupPos.top)
                ? (float)(newGroupPos.bottom - newGroupPos.top) / (oriGroupPos.bottom - oriGroupPos.top) : 1f;

            Area newObjPos = new Area(
                newGroupPos.left + (int)Math.Round((oriObjPos.left - oriGroupPos.left) * fScaleX),
                newGroupPos.top + (int)Math.Round((oriObjPos.top - oriGroupPos.top) * fScaleY),
                newGroupPos.left + (int)Math.Round((oriObjPos.right - oriGroupPos.left) * fScaleX),
                newGroupPos.top + (int)Math.Round((oriObjPos.bottom - oriGroupPos.top) * fScaleY));
            note.ModifyPosition(newObjPos, m_nCurPos);

            if (note is CNoteGroup && oriNote is CNoteGroup)
            {
                CNoteGroup group = (CNoteGroup)note;
                CNoteGroup oriGroup = (CNoteGroup)oriNote;
                for (int i = 0; i < group.m_listNote.Count && i < oriGroup.m_listNote.Count; i++)
                {
                    HandleObjAdjInGroup(group.m_listNote[i], oriGroup.m_listNote[i], newObjPos, oriObjPos);
                }
            }
        }

        /// <summary>
        /// With Shift held, a corner drag keeps the width-to-height ratio of the snapshot area:
        /// the larger of the two scalings is applied to both sides, and the corner opposite the
        /// handle stays put.
        /// </summary>
        private void HandleKeepAspectRatio(ref Area newObjPos, CNoteObject note, TypeOfHandle handleType, Area oriObjPos)
        {
            if (handleType != TypeOfHandle.NW && handleType != TypeOfHandle.NE
                && handleType != TypeOfHandle.SE && handleType != TypeOfHandle.SW)
            {
                return;
            }
            if (!NoteEditUtility.IsShiftKeyDown())
            {
                return;
            }

            int nOriWidth = Math.Abs(oriObjPos.right - oriObjPos.left);
            int nOriHeight = Math.Abs(oriObjPos.bottom - oriObjPos.top);
            if (nOriWidth == 0 || nOriHeight == 0)
            {
                return;
            }

            int nWidth = newObjPos.right - newObjPos.left;
            int nHeight = newObjPos.bottom - newObjPos.top;
            float fScale = Math.Max(Math.Abs(nWidth) / (float)nOriWidth, Math.Abs(nHeight) / (float)nOriHeight);
            int nNewWidth = (int)Math.Round(nOriWidth * fScale) * (nWidth < 0 ? -1 : 1);
            int nNewHeight = (int)Math.Round(nOriHeight * fScale) * (nHeight < 0 ? -1 : 1);

            if (handleType == TypeOfHandle.NE || handleType == TypeOfHandle.SE)
            {
                newObjPos.right = newObjPos.left + nNewWidth;
            }
            else
            {
                newObjPos.left = newObjPos.right - nNewWidth;
            }
            if (handleType == TypeOfHandle.SE || handleType == TypeOfHandle.SW)
            {
                newObjPos.bottom = newObjPos.top + nNewHeight;
            }
            else
            {
                newObjPos.top = newObjPos.bottom - nNewHeight;
            }
        }
        #endregion
    }
}
