/*
 * Handles mouse movement and release over the note editing surface. Depending on the grabbed
 * handle and the edit mode, it moves or resizes the selected note objects, snaps them to other
 * objects or to the grid, extends a Bezier, free-form or pen stroke being drawn, tracks a
 * rubber-band selection, or only updates the cursor. Pointer positions are made relative to the
 * preview by subtracting m_ptPreview, then turned into source units by dividing by the
 * preview-to-source size ratio. Moves and resizes are computed from m_listOriginalNote, whose
 * entries are matched to live objects by counting selected objects across m_listThemeBK,
 * m_listMainRole, m_listNote and m_listTopMost in that order. m_bMouseEverMove marks that a drag
 * has really started, which gates the single undo check-in and ignores events at the press point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    public partial class BaseEditWnd : UserControl
    {
        #region MouseMove-related
        /// <summary>
        /// Handles a mouse move in a fixed order: a text-edit handle first, then a drag of a
        /// grabbed object handle with optional snapping, and otherwise work chosen by m_EditMode.
        /// </summary>
        protected virtual void HandleMouseMove(object sender, MouseEventArgs e)
        {
            // Middle and extra buttons are ignored, while None is let through so that hovering
            // still updates the cursor.
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right && e.Button != MouseButtons.None)
                return;

            // With no note list there is nothing to hit-test or edit.
            if (m_listNote == null)
                return;

            // ptDown is in preview coordinates. For example, the mouse at (120,80) with
            // m_ptPreview at (20,10) gives (100,70); later steps divide this by the preview/source
            // ratio.
            Point ptDown = new Point(e.X - m_ptPreview.X, e.Y - m_ptPreview.Y);

            // While text is being edited, the text editor takes the move and the control repaints
            // only when the editor returns true; the method returns either way, so no object drag
            // or cursor change happens.
            if (m_handleType == TypeOfHandle.OnText)
            {
                if (m_TextEditor.HandleMouseMove(ptDown))
                {
                    Invalidate();
                    return;
                }
                return;
            }

            // Any other grabbed handle means an object drag, and the method returns after this
            // block whether or not anything moved.
            if (m_handleType != TypeOfHandle.None)//Resize, 变形
            {
                // Places the selected objects from the drag offset first; the snapping below then
                // corrects that placement.
                HandleMouseMoveToAdjustObj(ptDown, e);

                // Snapping, the repaint and the OnNoteAdjusting event run only while a resize or
                // move flag is set; BaseEditWnd_MouseUp clears both flags.
                if (m_bResizingMode || m_bMovingMode) //Move 
                {
                    // Holding Alt, or having the grid disabled, turns snapping off.
                    if (NoteEditUtility.IsAltKeyDown() == false &&
                        NoteEditUtility.m_bGridEnable)
                    {
                        // DEFAULTDISTANCE is the value meaning "no snap on this axis"; an axis
                        // whose distance stays at it is skipped below.
                        int nSnapX = CNoteSnapHelper.DEFAULTDISTANCE;
                        int nSnapY = CNoteSnapHelper.DEFAULTDISTANCE;

                        float fOriWidth = 0f;
                        float fOriHeight = 0f;

                        // Gets the snapshot index of m_curEditNote and its original width and
                        // height, which are used for proportional snapping and scaling.
                        int nCurSel = FindSelectIndexInOriginalNote(ref fOriWidth, ref fOriHeight);
                        Area areaOri = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos);

                        // For a move, the combined box of the selection is snapped as one;
                        // GetSelectedArea is given m_listThemeBK, m_listNote and m_listTopMost,
                        // not m_listMainRole.
                        if (m_handleType == TypeOfHandle.All)
                        {
                            Area areaAll = m_noteSnapHelper.GetSelectedArea(m_listThemeBK, m_listNote, m_listTopMost, m_nCurPos);
                            nSnapX = m_noteSnapHelper.GetHorizontalSnapDistance(areaAll, m_sizePreview.Width, m_sizeSrc.Width, m_handleType);
                            nSnapY = m_noteSnapHelper.GetVerticalSnapDistance(areaAll, m_sizePreview.Height, m_sizeSrc.Height, m_handleType);
                        }
                        else
                        {
                            // For a resize, only the object under the handle is measured, from its
                            // current position and its snapshot position.
                            nSnapX = m_noteSnapHelper.GetHorizontalSnapDistance(m_curEditNote, m_curEditNote.GetObjPosition(m_nCurPos), areaOri, m_sizePreview.Width, m_sizeSrc.Width, m_handleType);
                            nSnapY = m_noteSnapHelper.GetVerticalSnapDistance(m_curEditNote, m_curEditNote.GetObjPosition(m_nCurPos), areaOri, m_sizePreview.Height, m_sizeSrc.Height, m_handleType);

                            // Proportional snapping applies only to corner handles.
                            if (m_handleType == TypeOfHandle.NW || m_handleType == TypeOfHandle.NE ||
                                m_handleType == TypeOfHandle.SE || m_handleType == TypeOfHandle.SW)
                            {
                                // Line objects are left out of the Shift-proportional adjustment.
                                if (!(m_curEditNote is CNoteLine))
                                {
                                    // With Shift held, the axis with the smaller snap wins and the
                                    // other axis is derived from it using the original aspect
                                    // ratio.
                                    if (NoteEditUtility.IsShiftKeyDown() == true)
                                    {
                                        // Example: nSnapX 4 on an original box of 100x50 gives
                                        // nDis 2. On NE or SW nSnapY becomes -2, because growing
                                        // width on those corners means moving the vertical edge
                                        // the opposite way; on NW or SE it is +2.
                                        if (Math.Abs(nSnapX) < Math.Abs(nSnapY) && nSnapX != CNoteSnapHelper.DEFAULTDISTANCE)
                                        {
                                            int nDis;
                                            // A zero original width would divide by zero, so the
                                            // derived distance falls back to 0.
                                            if (fOriWidth == 0)
                                                nDis = 0;
                                            else
                                                nDis = (int)((nSnapX / fOriWidth) * fOriHeight);

                                            nSnapY = m_handleType == TypeOfHandle.NE || m_handleType == TypeOfHandle.SW ? -nDis : nDis;
                                        }
                                        else if (Math.Abs(nSnapX) > Math.Abs(nSnapY) && nSnapY != CNoteSnapHelper.DEFAULTDISTANCE)
                                        {
                                            // This is the mirror case: a smaller vertical snap
                                            // drives the horizontal one, with height 0 giving 0.
                                            // For example, nSnapY 3 on 100x50 gives nDis 6.
                                            int nDis;
                                            if (fOriHeight == 0)
                                                nDis = 0;
                                            else
                                                nDis = (int)((nSnapY / fOriHeight) * fOriWidth);

                                            nSnapX = m_handleType == TypeOfHandle.NE || m_handleType == TypeOfHandle.SW ? -nDis : nDis;
                                        }
                                    }
                                }
                            }
                        }

                        // The selection is adjusted only when at least one axis found a snap
                        // target.
                        if (nSnapX != CNoteSnapHelper.DEFAULTDISTANCE || nSnapY != CNoteSnapHelper.DEFAULTDISTANCE)
                        {
                            // For a move, every selected object in m_listThemeBK, m_listNote and
                            // m_listTopMost is shifted by the same distances using the simple snap
                            // overloads.
                            if (m_handleType == TypeOfHandle.All)
                            {
                                foreach (CNoteObject note in m_listThemeBK)
                                {
                                    if (note.m_bSelected)
                                    {
                                        if (nSnapX != CNoteSnapHelper.DEFAULTDISTANCE)
                                            m_noteSnapHelper.DoHorizontalSnap(note, nSnapX, m_nCurPos);

                                        if (nSnapY != CNoteSnapHelper.DEFAULTDISTANCE)
                                            m_noteSnapHelper.DoVerticalSnap(note, nSnapY, m_nCurPos);
                                    }
                                }
                                foreach (CNoteObject note in m_listNote)
                                {
                                    if (note.m_bSelected)
                                    {
                                        if (nSnapX != CNoteSnapHelper.DEFAULTDISTANCE)
                                            m_noteSnapHelper.DoHorizontalSnap(note, nSnapX, m_nCurPos);

                                        if (nSnapY != CNoteSnapHelper.DEFAULTDISTANCE)
                                            m_noteSnapHelper.DoVerticalSnap(note, nSnapY, m_nCurPos);
                                    }
                                }
                                foreach (CNoteObject note in m_listTopMost)
                                {
                                    if (note.m_bSelected)
                                    {
                                        if (nSnapX != CNoteSnapHelper.DEFAULTDISTANCE)
                                            m_noteSnapHelper.DoHorizontalSnap(note, nSnapX, m_nCurPos);

                                        if (nSnapY != CNoteSnapHelper.DEFAULTDISTANCE)
                                            m_noteSnapHelper.DoVerticalSnap(note, nSnapY, m_nCurPos);
                                    }
                                }
                            }
                            else
                            {
                                // nCurSel is reset here because it must walk m_listOriginalNote in
                                // the same order the selected objects were snapshotted. These
                                // loops do not snap m_listMainRole, but still count its selected
                                // objects, as FindSelectIndexInOriginalNote and
                                // HandleMouseMoveToAdjustObj do.
                                nCurSel = 0;

                                foreach (CNoteObject note in m_listThemeBK)
                                {
                                    if (note.m_bSelected)
                                    {
                                        if (nSnapX != CNoteSnapHelper.DEFAULTDISTANCE)
                                        {
                                            // Before snapping, the left and right edges are reset
                                            // from the snapshot so that DoHorizontalSnap, given
                                            // fOriWidth and the handle, starts from the original
                                            // edges and not from those HandleMouseMoveToAdjustObj
                                            // just set.
                                            Area objPos = note.GetObjPosition(m_nCurPos);
                                            objPos.left = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos).left;
                                            objPos.right = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos).right;
                                            note.ModifyPosition(objPos, m_nCurPos);
                                            m_noteSnapHelper.DoHorizontalSnap(note, nSnapX, fOriWidth, m_handleType, m_nCurPos);
                                        }

                                        if (nSnapY != CNoteSnapHelper.DEFAULTDISTANCE)
                                        {
                                            // The top and bottom edges are reset from the snapshot
                                            // in the same way before the vertical snap.
                                            Area objPos = note.GetObjPosition(m_nCurPos);
                                            objPos.top = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos).top;
                                            objPos.bottom = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos).bottom;
                                            note.ModifyPosition(objPos, m_nCurPos);
                                            m_noteSnapHelper.DoVerticalSnap(note, nSnapY, fOriHeight, m_handleType, m_nCurPos);
                                        }

                                        // Normalizes the box after both axes are settled and
                                        // before any group children are laid out from it.
                                        note.NormalizeRect();

                                        // Each child of a group is re-placed from its snapshot
                                        // counterpart, relative to the group's new and original
                                        // boxes. Children are paired by index, so the live group
                                        // and the snapshot group must list children in the same
                                        // order.
                                        if (note is CNoteGroup)
                                        {
                                            CNoteGroup DestObjGroup = note as CNoteGroup;
                                            CNoteGroup OrginitalObjGroup = m_listOriginalNote[nCurSel] as CNoteGroup;

                                            for (int i = 0; i < (note as CNoteGroup).m_listNote.Count; i++)
                                            {
                                                HandleObjAdjInGroup(DestObjGroup.m_listNote[i], OrginitalObjGroup.m_listNote[i],
                                                                                                note.GetObjPosition(m_nCurPos),
                                                                                                m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos));
                                            }
                                        }
                                       

                                        // The snapshot index moves on only for selected objects,
                                        // matching the counting in FindSelectIndexInOriginalNote.
                                        nCurSel++;
                                    }
                                }
                                foreach (CNoteObject note in m_listMainRole)
                                {
                                    if (note.m_bSelected)
                                        nCurSel++;
                                }
                                // Selected objects in m_listNote go through the same reset, snap,
                                // normalize and group steps as the m_listThemeBK loop.
                                foreach (CNoteObject note in m_listNote)
                                {
                                    if (note.m_bSelected)
                                    {
                                        if (nSnapX != CNoteSnapHelper.DEFAULTDISTANCE)
                                        {
                                            Area objPos = note.GetObjPosition(m_nCurPos);
                                            objPos.left = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos).left;
                                            objPos.right = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos).right;
                                            note.ModifyPosition(objPos, m_nCurPos);
                                            m_noteSnapHelper.DoHorizontalSnap(note, nSnapX, fOriWidth, m_handleType, m_nCurPos);
                                        }
                                        if (nSnapY != CNoteSnapHelper.DEFAULTDISTANCE)
                                        {
                                            Area objPos = note.GetObjPosition(m_nCurPos);
                                            objPos.top = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos).top;
                                            objPos.bottom = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos).bottom;
                                            note.ModifyPosition(objPos, m_nCurPos);
                                            m_noteSnapHelper.DoVerticalSnap(note, nSnapY, fOriHeight, m_handleType, m_nCurPos);
                                        }

                                        note.NormalizeRect();

                                        if (note is CNoteGroup)
                                        {
                                            CNoteGroup DestObjGroup = note as CNoteGroup;
                                            CNoteGroup OrginitalObjGroup = m_listOriginalNote[nCurSel] as CNoteGroup;

                                            for (int i = 0; i < (note as CNoteGroup).m_listNote.Count; i++)
                                            {
                                                HandleObjAdjInGroup(DestObjGroup.m_listNote[i], OrginitalObjGroup.m_listNote[i],
                                                                                                note.GetObjPosition(m_nCurPos),
                                                                                                m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos));
                                            }
                                        }
                                        nCurSel++;
                                    }
                                }
                                // Selected objects in m_listTopMost go through the same steps,
                                // still using the shared running index.
                                foreach (CNoteObject note in m_listTopMost)
                                {
                                    if (note.m_bSelected)
                                    {
                                        if (nSnapX != CNoteSnapHelper.DEFAULTDISTANCE)
                                        {
                                            Area objPos = note.GetObjPosition(m_nCurPos);
                                            objPos.left = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos).left;
                                            objPos.right = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos).right;
                                            note.ModifyPosition(objPos, m_nCurPos);
                                            m_noteSnapHelper.DoHorizontalSnap(note, nSnapX, fOriWidth, m_handleType, m_nCurPos);
                                        }
                                        if (nSnapY != CNoteSnapHelper.DEFAULTDISTANCE)
                                        {
                                            Area objPos = note.GetObjPosition(m_nCurPos);
                                            objPos.top = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos).top;
                                            objPos.bottom = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos).bottom;
                                            note.ModifyPosition(objPos, m_nCurPos);
                                            m_noteSnapHelper.DoVerticalSnap(note, nSnapY, fOriHeight, m_handleType, m_nCurPos);
                                        }

                                        note.NormalizeRect();

                                        if (note is CNoteGroup)
                                        {
                                            CNoteGroup DestObjGroup = note as CNoteGroup;
                                            CNoteGroup OrginitalObjGroup = m_listOriginalNote[nCurSel] as CNoteGroup;

                                            for (int i = 0; i < (note as CNoteGroup).m_listNote.Count; i++)
                                            {
                                                HandleObjAdjInGroup(DestObjGroup.m_listNote[i], OrginitalObjGroup.m_listNote[i],
                                                                                                note.GetObjPosition(m_nCurPos),
                                                                                                m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos));
                                            }
                                        }
                                       
                                        nCurSel++;
                                    }
                                }
                            }
                        }
                    }

                    // Refresh repaints at once rather than queueing a paint as Invalidate does,
                    // and listeners of OnNoteAdjusting are then told on every drag step.
                    Refresh();

                    if (OnNoteAdjusting != null)
                        OnNoteAdjusting(this, new EventArgs());
                }

                return;
            }

            // No handle is grabbed, so the work depends on the current edit mode.
            switch (m_EditMode)
            {
                case BaseEditWndEditMode.Edit_NoChange:
                    {
                        TypeOfHandle type = TypeOfHandle.None;
                        int nSelectedIndex = 0;
                            
                        // HitTest fills in the handle type under the pointer and a total index
                        // across the note lists, which GetObjectByTotalIndex later resolves.
                        HitTest(ptDown, ref nSelectedIndex, ref type);

                        switch (type)
                        {
                            case TypeOfHandle.None:
                                this.Cursor = System.Windows.Forms.Cursors.Default;
                                break;
                            case TypeOfHandle.All:

                                // In the theme-modified mode without location changes, the move
                                // cursor is withheld and the default cursor is shown.
                                if (m_IModeChecker != null
                                    && m_IModeChecker.IsDalvoTroThemeModifiedMode()
                                    && !m_IModeChecker.IsDalvoTroThemeModifiedLocationMode())
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.Default;
                                }
                                else
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                                }

                                break;
                            case TypeOfHandle.NW:
                            case TypeOfHandle.SE:
                                this.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                                break;
                            case TypeOfHandle.NE:
                            case TypeOfHandle.SW:
                                this.Cursor = System.Windows.Forms.Cursors.SizeNESW;
                                break;
                            case TypeOfHandle.N:
                            case TypeOfHandle.S:
                                this.Cursor = System.Windows.Forms.Cursors.SizeNS;
                                
                                break;
                            case TypeOfHandle.E:
                            case TypeOfHandle.W:
                                this.Cursor = System.Windows.Forms.Cursors.SizeWE;
                                
                                break;
                            // Point-like handles (radius, callout, vertices) share the custom
                            // arrow cursor.
                            case TypeOfHandle.Radius:
                            case TypeOfHandle.Callout:
                            case TypeOfHandle.CalloutStart:
                            case TypeOfHandle.CalloutEnd:
                            case TypeOfHandle.Vertex:
                            case TypeOfHandle.Vertex2:
                                this.Cursor = m_CustomArrow;
                                break;
                            case TypeOfHandle.OnText:
                                {
                                    CNoteObject note = GetObjectByTotalIndex(nSelectedIndex);

                                    // Shapes whose text runs vertically get the custom vertical
                                    // I-beam instead of the standard one.
                                    if (note is CNoteShape && ((CNoteShape)note).m_ntNoteText.m_bVertical)
                                    {
                                        this.Cursor = m_VerticalIBeam;
                                        break;
                                    }

                                    this.Cursor = System.Windows.Forms.Cursors.IBeam;
                                    break;
                                }
                            default:
                                this.Cursor = System.Windows.Forms.Cursors.Default;
                                break;
                        }
                        break;
                    }

                case BaseEditWndEditMode.Edit_DragSel:
                    {
                        // The rubber-band end is stored in raw control coordinates (e.X, e.Y,
                        // without subtracting m_ptPreview), and Invalidate redraws the rectangle.
                        NoteEditLog.WriteLog("Act: Edit Area Drag to (" + e.X.ToString() + ", " + e.Y.ToString() + ")");

                        m_nDragSelEndX = e.X;
                        m_nDragSelEndY = e.Y;
                        this.Invalidate();

                        break;
                    }

                case BaseEditWndEditMode.Edit_EditNoteBezier:
                    {
                        // Until the first real move, an event at the press point is ignored, so a
                        // plain click adds no drawing.
                        if (m_bMouseEverMove == false && ptDown.X == m_lMouseDownX && ptDown.Y == m_lMouseDownY)
                            break;

                        // Both axes are divided by the width ratio. For example, a preview 400
                        // wide over a source 800 wide gives 0.5, so ptDown (100,60) becomes
                        // (200,120).
                        float fRatio = (float)m_sizePreview.Width / (float)m_sizeSrc.Width;
                        int x = (int)(ptDown.X / fRatio);
                        int y = (int)(ptDown.Y / fRatio);

                        // The cast requires m_curEditNote to be a CNoteBezier while in this mode.
                        CNoteBezier noteBezier = (CNoteBezier)m_curEditNote;

                        m_bMouseEverMove = true;
                        int nCount = noteBezier.m_listBezierPoint.Count;
                        Point ptCur = new Point(x, y);
                        // The last two entries both follow the pointer.
                        noteBezier.m_listBezierPoint[nCount - 1] = ptCur;
                        noteBezier.m_listBezierPoint[nCount - 2] = ptCur;

                        // With seven or more points, the entries at nCount-5 and nCount-3 are set
                        // mirrored around nCount-4, a fifth of the way along the spans from
                        // nCount-7 to nCount-4 and from nCount-4 to the pointer. For example,
                        // (0,0),(50,0) and pointer (100,50) give deltas (10,0)+(10,10) and points
                        // (30,-10) and (70,10); integer division truncates toward zero.
                        if (nCount >= 7) //at least three Bezier points
                        {
                            Point ptNeighbour1 = noteBezier.m_listBezierPoint[nCount - 7];
                            Point ptCurSel = noteBezier.m_listBezierPoint[nCount - 4];
                            int nDis1_x = (ptCurSel.X - ptNeighbour1.X) / 5;
                            int nDis1_y = (ptCurSel.Y - ptNeighbour1.Y) / 5;
                            int nDis2_x = (ptCur.X - ptCurSel.X) / 5;
                            int nDis2_y = (ptCur.Y - ptCurSel.Y) / 5;

                            noteBezier.m_listBezierPoint[nCount - 5] = new Point(ptCurSel.X - (nDis1_x + nDis2_x), ptCurSel.Y - (nDis1_y + nDis2_y));
                            noteBezier.m_listBezierPoint[nCount - 3] = new Point(ptCurSel.X + (nDis1_x + nDis2_x), ptCurSel.Y + (nDis1_y + nDis2_y));
                        }
                        this.Invalidate();
                        break;
                    }

                case BaseEditWndEditMode.Edit_EditNoteFreeForm:
                    {
                        if (m_bMouseEverMove == false && ptDown.X == m_lMouseDownX && ptDown.Y == m_lMouseDownY)
                            break;

                        float fRatio = (float)m_sizePreview.Width / (float)m_sizeSrc.Width;
                        int x = (int)(ptDown.X / fRatio);
                        int y = (int)(ptDown.Y / fRatio);

                        // This is the same pointer-following step as the Bezier case, but without
                        // the neighbour adjustment.
                        CNoteFreeForm noteFreeForm = (CNoteFreeForm)m_curEditNote;

                        m_bMouseEverMove = true;
                        int nCount = noteFreeForm.m_listBezierPoint.Count;
                        Point ptCur = new Point(x, y);
                        noteFreeForm.m_listBezierPoint[nCount - 1] = ptCur;
                        noteFreeForm.m_listBezierPoint[nCount - 2] = ptCur;

                        this.Invalidate();
                        break;
                    }

                case BaseEditWndEditMode.Edit_EditNoteBasePen:
                    {
                        if (m_bMouseEverMove == false && ptDown.X == m_lMouseDownX && ptDown.Y == m_lMouseDownY)
                            break;

                        float fRatio = (float)m_sizePreview.Width / (float)m_sizeSrc.Width;
                        int x = (int)(ptDown.X / fRatio);
                        int y = (int)(ptDown.Y / fRatio);

                        // m_listPoint holds one point list per stroke, and each move appends to
                        // the last stroke, so points build up rather than being replaced.
                        CNoteBasePen noteBasePen = (CNoteBasePen)m_curEditNote;

                        m_bMouseEverMove = true;
                        int nCount = noteBasePen.m_listPoint.Count;
                        Point ptCur = new Point(x, y);
                        noteBasePen.m_listPoint[nCount - 1].Add(ptCur);
                        
                        this.Invalidate();
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Walks the four lists in snapshot order, counting selected objects, until it reaches
        /// m_curEditNote. It returns that count as the index into m_listOriginalNote and writes the
        /// snapshot box's absolute width and height. If m_curEditNote is not selected, it returns
        /// the total selected count and leaves the widths as passed in.
        /// </summary>
        private int FindSelectIndexInOriginalNote(ref float fOriWidth, ref float fOriHeight)
        {
            int nCurSel = 0;

            foreach (CNoteObject note in m_listThemeBK)
            {
                if (note.m_bSelected)
                {
                    if (note == m_curEditNote)
                    {
                        Area origObjPos = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos);
                        fOriWidth = Math.Abs(origObjPos.right - origObjPos.left);
                        fOriHeight = Math.Abs(origObjPos.bottom - origObjPos.top);

                        return nCurSel;
                    }

                    nCurSel++;
                }
            }
            foreach (CNoteObject note in m_listMainRole)
            {
                if (note.m_bSelected)
                {
                    if (note == m_curEditNote)
                    {
                        Area origObjPos = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos);
                        fOriWidth = Math.Abs(origObjPos.right - origObjPos.left);
                        fOriHeight = Math.Abs(origObjPos.bottom - origObjPos.top);

                        return nCurSel;
                    }

                    nCurSel++;
                }
            }
            foreach (CNoteObject note in m_listNote)
            {
                if (note.m_bSelected)
                {
                    if (note == m_curEditNote)
                    {
                        Area origObjPos = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos);
                        fOriWidth = Math.Abs(origObjPos.right - origObjPos.left);
                        fOriHeight = Math.Abs(origObjPos.bottom - origObjPos.top);

                        return nCurSel;
                    }

                    nCurSel++;
                }
            }
            foreach (CNoteObject note in m_listTopMost)
            {
                if (note.m_bSelected)
                {
                    if (note == m_curEditNote)
                    {
                        Area origObjPos = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos);
                        fOriWidth = Math.Abs(origObjPos.right - origObjPos.left);
                        fOriHeight = Math.Abs(origObjPos.bottom - origObjPos.top);

                        return nCurSel;
                    }

                    nCurSel++;
                }
            }

            return nCurSel;
        }

        /// <summary>
        /// Applies the drag to each selected object in one list. nCurSel is passed by ref, so
        /// consecutive calls keep one running index into m_listOriginalNote across all four lists.
        /// </summary>
        private void AdjustObjectInList(ref int nCurSel, List<CNoteObject> listNote, int nOriSelIndex, float fOriWidth, float fOriHeight, int nOffsetX, int nOffsetY, Point pt, float fRatioX, float fRatioY)
        {
            foreach (CNoteObject note in listNote)
            {
                if (note.m_bSelected)
                {
                    Area origObjPos = m_listOriginalNote[nCurSel].GetObjPosition(m_nCurPos);
                    float fCurWidth = Math.Abs(origObjPos.right - origObjPos.left);
                    float fCurHeight = Math.Abs(origObjPos.bottom - origObjPos.top);

                    int nCurOffsetX = nOffsetX;
                    int nCurOffsetY = nOffsetY;

                    // Resize handles are the enum range NW through SW. In that range the offset is
                    // scaled to each object's own original size. For example, a 20-unit drag on an
                    // anchor 100 wide gives another object 50 wide floor(20/100*50+0.5) = 10, so
                    // all selected objects grow in proportion; moves use the same offset for all.
                    if (m_handleType >= TypeOfHandle.NW && m_handleType <= TypeOfHandle.SW)
                    {
                        // A zero anchor width or height leaves that offset unscaled, avoiding a
                        // division by zero.
                        if (fOriWidth != 0f)
                            nCurOffsetX = (int)Math.Floor(((nOffsetX / fOriWidth) * fCurWidth) + 0.5f);

                        if (fOriHeight != 0f)
                            nCurOffsetY = (int)Math.Floor(((nOffsetY / fOriHeight) * fCurHeight) + 0.5f);
                    }

                    // Multi-position objects have their own adjuster; other objects go to
                    // HandleObjAdjust. Both get the snapshot object as the base.
                    if (note is CNoteMultiPos)//Multipoint
                    {
                        NoteEditLog.WriteLog("Act: Edit Area Adjust MultiPos-Object, handleType: " + m_handleType.ToString() + ", PtX: " + pt.X.ToString() + ", PtY: " + pt.Y.ToString());

                        HandleMultiPosObjAdjust(note, m_listOriginalNote[nCurSel], nCurOffsetX, nCurOffsetY, pt);
                    }
                    else
                    {
                        NoteEditLog.WriteLog("Act: Edit Area Adjust Object, handleType: " + m_handleType.ToString() + ", PtX: " + pt.X.ToString() + ", PtY: " + pt.Y.ToString());

                        HandleObjAdjust(note, m_listOriginalNote[nCurSel], nCurOffsetX, nCurOffsetY, fRatioX, fRatioY, pt);
                    }

                    // The fs-object modified flag is set only once the drag has really moved.
                    if (m_bMouseEverMove && note is CNoteFsPlayer)
                    {
                        m_bModifyFsObj = true;
                    }

                    nCurSel++;
                }
            }
        }

        /// <summary>
        /// Turns the pointer's distance from the press point into a source-unit offset, optionally
        /// rounds it to the grid, records undo once, and applies the offset to every selected
        /// object.
        /// </summary>
        private void HandleMouseMoveToAdjustObj(Point pt, MouseEventArgs mouseMoveEvent)
        {
            // Only left-button drags move or resize objects.
            if (mouseMoveEvent.Button != MouseButtons.Left)
                return;

            // This ignores a move event at the press point before the drag has started.
            if (m_bMouseEverMove == false && pt.X == m_lMouseDownX && pt.Y == m_lMouseDownY)
                return;

            float fRatioX = (float)m_sizePreview.Width / (float)m_sizeSrc.Width;
            float fRatioY = (float)m_sizePreview.Height / (float)m_sizeSrc.Height;

            // The offset is taken from the press point, not the last event, so each step is
            // recomputed from the snapshot rather than added up. For example, 30 preview pixels at
            // ratio 0.5 gives 60 source units.
            int nOffsetX = (int)((pt.X - m_lMouseDownX) / fRatioX);
            int nOffsetY = (int)((pt.Y - m_lMouseDownY) / fRatioY);

            if (NoteEditUtility.IsAltKeyDown() == false &&
                   (NoteEditUtility.m_bGridEnable && m_handleType >= TypeOfHandle.All && m_handleType <= TypeOfHandle.SW))//while resize or move with grid,
                                                                                                                     //make note movement grid movement
            {
                // Rounds to the nearest grid step, shifted by the grid offset. For example, grid
                // 10, grid offset 3 and offset 14 give floor(17/10+0.5) = 2, then 2*10-3 = 17.
                nOffsetX = (int)Math.Floor((float)(nOffsetX + m_nGridOffsetX) / (float)NoteEditUtility.nGridSize + 0.5f) * NoteEditUtility.nGridSize - m_nGridOffsetX;
                nOffsetY = (int)Math.Floor((float)(nOffsetY + m_nGridOffsetY) / (float)NoteEditUtility.nGridSize + 0.5f) * NoteEditUtility.nGridSize - m_nGridOffsetY;
            }

            // Until the drag starts, an offset rounded to zero does nothing, so moves within one
            // grid step neither start the drag nor record undo.
            if (m_bMouseEverMove == false && nOffsetX == 0 && nOffsetY == 0)
                return;

            // Position undo is checked in once per drag, before any object changes, and only in
            // Edit_NoChange mode when an undo manager exists.
            if (!m_bMouseEverMove && (m_EditMode == BaseEditWndEditMode.Edit_NoChange) && m_curUndoMgr != null)
                m_curUndoMgr.CheckInUndo((int)NoteAttribType.Note_Pos, null);

            m_bMouseEverMove = true;
            float fOriWidth = 0f;
            float fOriHeight = 0f;

            int nCurSel = FindSelectIndexInOriginalNote(ref fOriWidth, ref fOriHeight);

            // The running snapshot index starts at 0 and is carried through all four lists, in the
            // same order FindSelectIndexInOriginalNote uses.
            int nNormalCurSel = 0;

            AdjustObjectInList(ref nNormalCurSel, m_listThemeBK, nCurSel, fOriWidth, fOriHeight, nOffsetX, nOffsetY, pt, fRatioX, fRatioY);
            AdjustObjectInList(ref nNormalCurSel, m_listMainRole, nCurSel, fOriWidth, fOriHeight, nOffsetX, nOffsetY, pt, fRatioX, fRatioY);
            AdjustObjectInList(ref nNormalCurSel, m_listNote, nCurSel, fOriWidth, fOriHeight, nOffsetX, nOffsetY, pt, fRatioX, fRatioY);
            AdjustObjectInList(ref nNormalCurSel, m_listTopMost, nCurSel, fOriWidth, fOriHeight, nOffsetX, nOffsetY, pt, fRatioX, fRatioY);
        }
        private void HandleMultiPosObjAdjust(CNoteObject note, CNoteObject OriNote, int nOffsetX, int nOffsetY, Point pt)
        {
            // pt.x,pt.y in the coordinates of the sel_area, to determine whether a sel_area, 
            // sel_area out of bounds, the object of manipulation does not do anything
            if (m_handleType == TypeOfHandle.All)
            {
                int nabsX = pt.X + m_ptPreview.X;
                int nabsY = pt.Y + m_ptPreview.Y;
                if (nabsX < 0 || nabsY < 0 || nabsX > Width || nabsY > Height)
                    return;
            }
            
            // Both the live note and its snapshot must be CNoteMultiPos for these casts.
            CNoteMultiPos noteAdjust = (CNoteMultiPos)note;
            CNoteMultiPos sel_area = (CNoteMultiPos)OriNote;
            Area newObjPos = noteAdjust.GetObjPosition(m_nCurPos);
            Area oriObjPos = sel_area.GetObjPosition(m_nCurPos);
            if (m_handleType == TypeOfHandle.All)
            {
                // A move shifts every edge of the snapshot box by the offset.
                newObjPos.left = oriObjPos.left + nOffsetX;
                newObjPos.right = oriObjPos.right + nOffsetX;
                newObjPos.top = oriObjPos.top + nOffsetY;
                newObjPos.bottom = oriObjPos.bottom + nOffsetY;
            }
            else if (m_handleType >= TypeOfHandle.NW && m_handleType <= TypeOfHandle.SW)
            {
                // A resize starts from the snapshot box, while currArea keeps the position read
                // from the note at the start of this call, for the zero-size fallback below.
                Area currArea = newObjPos;
                newObjPos = oriObjPos;//common
                switch (m_handleType)
                {
                    case TypeOfHandle.NW://x
                    case TypeOfHandle.SW:
                    case TypeOfHandle.W:
                        {
                            newObjPos.left = oriObjPos.left + nOffsetX;
                            //鱼到一定大小拉伸不改变热点大小
                            if (note is CNoteFsPlayer)
                            {
                                {
                                    // For fs-player objects, the width is capped at 4096 in either
                                    // direction by pulling back the dragged edge. For example,
                                    // right 5000 with left dragged to 500 gives a width of 4500,
                                    // so left becomes 904.
                                    if (newObjPos.right - newObjPos.left > 4096)
                                        newObjPos.left = newObjPos.right - 4096;
                                    else if (newObjPos.right - newObjPos.left < -4096)
                                        newObjPos.left = newObjPos.right + 4096;
                                }
                            }
                            break;
                        }
                    case TypeOfHandle.NE://x
                    case TypeOfHandle.E:
                    case TypeOfHandle.SE:
                        {
                            // The east-side handles move the right edge, with the same 4096 cap
                            // applied against the left edge.
                            newObjPos.right = oriObjPos.right + nOffsetX;
                            //If the fish reaches a certain size and hotspot shape stretch does not change
                            if (note is CNoteFsPlayer)
                            {
                                {
                                    if (newObjPos.right - newObjPos.left > 4096)
                                        newObjPos.right = newObjPos.left + 4096;
                                    else if (newObjPos.right - newObjPos.left < -4096)
                                        newObjPos.right = newObjPos.left - 4096;
                                }
                            }
                            break;
                        }
                }
                // A zero width would collapse the object, so the left and right edges are taken
                // back from currArea.
                if (newObjPos.left == newObjPos.right)
                {
                    newObjPos.left = currArea.left;
                    newObjPos.right = currArea.right;
                }
                    
                switch (m_handleType)
                {
                    case TypeOfHandle.NW://y
                    case TypeOfHandle.N:
                    case TypeOfHandle.NE:
                        {
                            newObjPos.top = oriObjPos.top + nOffsetY;
                            if (note is CNoteFsPlayer)
                            {
                                {
                                    // For fs-player objects, the height is capped at 2560 either
                                    // way by moving the dragged top edge.
                                    if (newObjPos.bottom - newObjPos.top > 2560)
                                        newObjPos.top = newObjPos.bottom - 2560;
                                    else if (newObjPos.bottom - newObjPos.top < -2560)
                                        newObjPos.top = newObjPos.bottom + 2560;
                                }
                            }
                            break;
                        }
                    case TypeOfHandle.SE:
                    case TypeOfHandle.S:
                    case TypeOfHandle.SW:
                        {
                            newObjPos.bottom = oriObjPos.bottom + nOffsetY;
                            if (note is CNoteFsPlayer)
                            {
                                {
                                    // The same 2560 height cap applies, this time by moving the
                                    // dragged bottom edge.
                                    if (newObjPos.bottom - newObjPos.top > 2560)
                                        newObjPos.bottom = newObjPos.top + 2560;
                                    else if (newObjPos.bottom - newObjPos.top < -2560)
                                        newObjPos.bottom = newObjPos.top - 2560;
                                }
                            }
                            break;
                        }
                }
                    
                //Derail's new object zero height zero then restore the original
                if (newObjPos.top == newObjPos.bottom)
                {
                    newObjPos.top = currArea.top;
                    newObjPos.bottom = currArea.bottom;
                }
                // Normalizes the box, since the dragged edge may have passed the opposite one.
                newObjPos.NormalizeRect();
            }
            // Aspect-ratio handling runs for every handle type, measured against the snapshot box.
            HandleKeepAspectRatio(ref newObjPos, noteAdjust, m_handleType, sel_area.GetObjPosition(m_nCurPos));

            // When grid fitting applies, the grid nearest the pointer replaces the box with its
            // fitted rectangle of the same width and height; m_curSnapGrid keeps that grid, or
            // null when none is found.
            if (CanFitToGrid())
            {
                m_curSnapGrid = FindPtNearGrid(pt);

                if (m_curSnapGrid != null)
                    newObjPos = m_curSnapGrid.GetFitRect(m_nCurPos, newObjPos.right - newObjPos.left, newObjPos.bottom - newObjPos.top);
            }

            // The position change is written to the note only at the end, after every correction.
            noteAdjust.ModifyPosition(newObjPos, m_nCurPos);
        }
        #endregion

        #region MouseUp-related

        /// <summary>
        /// In crop-image mode it returns at once, leaving the resize/move flags set and skipping
        /// HandleMouseUp.
        /// </summary>
        private void BaseEditWnd_MouseUp(object sender, MouseEventArgs e)
        {
            //Clean out the mark
            if (m_DrawMode == NoteDrawMode.Draw_CropImage)
            {
                return;
            }
                
            // The flags are cleared before HandleMouseUp runs, which stops the snapping block in
            // HandleMouseMove.
            m_bResizingMode = false;
            m_bMovingMode = false;

            HandleMouseUp(sender, e);
        }

        /// <summary>
        /// Selects every visible object, active at the current time, whose box lies fully inside
        /// rcDragSel, with Shift toggling the selection instead of setting it.
        /// </summary>
        private void DragSelectNote(List<CNoteObject> listNote, System.Drawing.Rectangle rcDragSel)
        {
            float fRatioX = (float)m_sizePreview.Width / (float)m_sizeSrc.Width;
            float fRatioY = (float)m_sizePreview.Height / (float)m_sizeSrc.Height;

            foreach (CNoteObject note in listNote)
            {
                if (note.m_bVisible == false)
                {
                    continue;
                }
                    
                // An object counts as active when m_nCurPos is within [m_nStartTime, m_nEndTime);
                // an m_nCurPos of -1 lets objects at any time through.
                if (note.m_nStartTime > m_nCurPos || m_nCurPos >= note.m_nEndTime)
                {
                    if (m_nCurPos != -1) 
                        continue;
                }
                    
                Area objPos = new Area(0,0,0,0);
                // The box is scaled to preview size, without m_ptPreview, so rcDragSel must be in
                // that same space for the containment test.
                CNoteObject.ResizeRect(note.GetObjPosition(m_nCurPos), ref objPos, 0, 0, fRatioX, fRatioY);

                System.Drawing.Rectangle rcNote = new System.Drawing.Rectangle(objPos.left, objPos.top, objPos.right - objPos.left, objPos.bottom - objPos.top);
                // Normalizing gives a flipped box a positive size before Contains is called.
                NoteEditUtility.NormalizeRectangle(ref rcNote);

                // Only fully enclosed objects are affected; partly covered ones are left alone.
                if (rcDragSel.Contains(rcNote) == true)
                {
                    // Each enclosed object in turn becomes m_curEditNote, so the last one found
                    // stays current.
                    m_curEditNote = note;

                    if (NoteEditUtility.IsShiftKeyDown() == true)
                        note.m_bSelected = !note.m_bSelected;
                    else
                        note.m_bSelected = true;
                }
            }
        }
        #endregion
    }
}
