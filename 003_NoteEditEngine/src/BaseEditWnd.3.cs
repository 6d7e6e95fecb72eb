/*
 * Handles keyboard and mouse input for the note edit window. Arrow keys nudge every selected note,
 * and mouse presses and moves drive either the crop-image mode or the normal flows: selection,
 * move, resize, text editing, Bézier and free-form drawing, and adding objects.
 * BaseEditWnd_MouseDown and BaseEditWnd_MouseMove branch on m_DrawMode, so crop mode goes to the
 * Crop handlers and every other mode goes to HandleMouseDown and HandleMouseMove. The handlers
 * share window state: m_mbMousePress holds the pressed button, m_lMouseDownX/Y keep the press
 * point for later drag deltas, and m_handleType, the moving/resizing flags and the grid offsets
 * are set on press for the drag that follows.
 */
#region Using


using BasicUtility;

using NoteEditEngine.Notes;
using NoteEditEngine.Properties;

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

namespace NoteEditEngine
{
    public partial class BaseEditWnd
    {
        #region 关键字响应

        /// <summary>
        /// Moves each selected note by an arrow-key step, then repaints and raises OnNoteAdjusting.
        /// Escape ends a Bézier or free-form edit. Nothing happens while m_mbMousePress records a
        /// held button, so a keyboard nudge cannot mix with a mouse drag.
        /// </summary>
        protected virtual void HandleKeyDown(
            object sender,
            KeyEventArgs e)
        {
            if (m_mbMousePress != MouseButtons.None)
            {
                return;
            }

            // 方向键的增量，单位是像素。
            // 按下这两个键后，每次移动10个像素；
            // 按下 Ctrl 或 Alt 时，每次移动1个像素
            int nIncrement = (NoteEditUtility.IsCtrlKeyDown() || NoteEditUtility.IsAltKeyDown()) ? 1 : 10;
            int nOffsetX;
            int nOffsetY;
            // Only the four arrow keys reach the move code below. Escape ends a curve edit, and
            // every other key returns without effect.
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    break;
                case Keys.Escape:
                    if (m_EditMode == BaseEditWndEditMode.Edit_EditNoteBezier
                        || m_EditMode == BaseEditWndEditMode.Edit_EditNoteFreeForm)
                    {
                        // The moved flag is cleared before the curve edit is ended, in the same
                        // way as the non-left/right mouse press and the outside-click paths in
                        // HandleMouseDown.
                        m_bMouseEverMove = false;
                        EndBezierEdit();
                    }
                    return;
                default:
                    return;
            }

            // In the theme-modified mode, arrow keys move notes only when the location sub-mode is
            // also active. Otherwise the key is ignored before any undo checkpoint is made.
            if (m_IModeChecker != null
                && m_IModeChecker.IsDalvoTroThemeModifiedMode()
                && !m_IModeChecker.IsDalvoTroThemeModifiedLocationMode())
            {
                return;
            }

            // Each key changes one axis only. For example, Left with Ctrl gives (-1, 0) and Down
            // alone gives (0, 10).
            nOffsetX = 0;
            nOffsetY = 0;
            if (e.KeyCode == Keys.Left)
            {
                nOffsetX = -nIncrement;
            }
            if (e.KeyCode == Keys.Right)
            {
                nOffsetX = nIncrement;
            }
            if (e.KeyCode == Keys.Up)
            {
                nOffsetY = -nIncrement;
            }
            if (e.KeyCode == Keys.Down)
            {
                nOffsetY = nIncrement;
            }

            // 如果不是持续按住不放，用抬起或按下做checkin
            // 这样处理是为了能用撤销把持续按住不放的部分作为一步做掉
            if (m_curUndoMgr != null
                && !m_bKeyEverMove)
            {
                m_curUndoMgr.CheckInUndo(CommandIndex.Command_Insert, null);
            }
            // While m_bKeyEverMove stays true, auto-repeated KeyDown events skip the undo
            // checkpoint above, so a held key undoes as one step.
            if (!m_bKeyEverMove)
            {
                m_bKeyEverMove = true;
            }

            // Cleared first and set only when a moved note is a CNoteFsPlayer, so after the loop
            // it tells whether this nudge touched such a player.
            m_bModifyFsObj = false;

            // 记录移动过的对象，后续进行选中控制点显示
            int nSelectedCnt = 0;
            // Multi-position notes move only their area at m_nCurPos. Other notes move m_rcRect
            // directly, and groups also move their children.
            foreach (CNoteObject note in m_listNote)
            {
                if (note.m_bSelected)
                {
                    if (note is CNoteMultiPos)
                    {
                        NoteEditLog.WriteLog("Act: Edit Area Adjust MultiPos-Object, Key:" + e.KeyCode.ToString());
                        HandleMultiPosObjMove(note, nOffsetX, nOffsetY);
                    }
                    else
                    {
                        NoteEditLog.WriteLog("Act: Edit Area Adjust Object, handleType: " + m_handleType.ToString() + ", Key:" + e.KeyCode.ToString());
                        HandleObjMove(note, nOffsetX, nOffsetY);
                    }

                    // 只要修改过选中对象，就算修改过了
                    if (note is CNoteFsPlayer)
                    {
                        m_bModifyFsObj = true;
                    }
                    nSelectedCnt++;
                }
            }
            // Refresh repaints at once rather than queuing, so each repeated key shows its step
            // before OnNoteAdjusting listeners run.
            this.Refresh();

            if (OnNoteAdjusting != null)
            {
                OnNoteAdjusting(this, new EventArgs());
            }
        }
        /// <summary>
        /// Shifts a multi-position note's area at the current position m_nCurPos only, leaving its
        /// other positions as they were. It reads the area, offsets all four edges by the same
        /// amount so the size is kept, and writes it back through ModifyPosition. For example, area
        /// (10,20)-(110,70) with offset (-1,0) becomes (9,20)-(109,70).
        /// </summary>
        private void HandleMultiPosObjMove(CNoteObject note, int nOffsetX, int nOffsetY)
        {
            var nmpo = (CNoteMultiPos)note;
            Area areaCur = nmpo.GetObjPosition(m_nCurPos);
            areaCur.left += nOffsetX;
            areaCur.right += nOffsetX;
            areaCur.top += nOffsetY;
            areaCur.bottom += nOffsetY;
            nmpo.ModifyPosition(areaCur, m_nCurPos);
        }
        /// <summary>
        /// Translates a note's m_rcRect by the offset without changing its width or height. For a
        /// CNoteGroup it also moves each child, recursing through nested groups and passing
        /// multi-position children to HandleMultiPosObjMove, so the whole group moves as one block.
        /// </summary>
        private void HandleObjMove(CNoteObject curEditNote, int nOffsetX, int nOffsetY)
        {
            curEditNote.m_rcRect.left += nOffsetX;
            curEditNote.m_rcRect.right += nOffsetX;
            curEditNote.m_rcRect.top += nOffsetY;
            curEditNote.m_rcRect.bottom += nOffsetY;

            if (curEditNote is CNoteGroup)
            {
                var group = (CNoteGroup)curEditNote;
                for (int i = 0; i < group.m_listNote.Count; i++)
                {
                    if (group.m_listNote[i] is CNoteMultiPos)
                    {
                        HandleMultiPosObjMove(group.m_listNote[i], nOffsetX, nOffsetY);
                    }
                    else
                    {
                        HandleObjMove(group.m_listNote[i], nOffsetX, nOffsetY);
                    }
                }
            }
        }
        #endregion
        #region 鼠标响应

        /// <summary>
        /// Entry point for mouse presses. The crop-image draw mode goes to HandleCropMouseDown, and
        /// any other mode goes to the overridable HandleMouseDown.
        /// </summary>
        private void BaseEditWnd_MouseDown(
           object sender,
           MouseEventArgs e)
        {
            if (m_DrawMode == NoteDrawMode.Draw_CropImage)
            {
                HandleCropMouseDown(sender, e);
                return;
            }

            HandleMouseDown(sender, e);
        }

        /// <summary>
        /// Starts a crop drag on the note being edited, which must be set and implement ICroppable.
        /// The press point is hit-tested against m_curEditNote. On a handle hit, the method stores
        /// the press point and the note's current area at m_nCurPos as m_rcOldCropArea (x, y,
        /// width, height), which HandleCropMouseMove later changes by offsets from that press
        /// point. A press that hits nothing raises OnCroppingClickNone with the original event
        /// arguments.
        /// </summary>
        protected void HandleCropMouseDown(
            object sender,
            MouseEventArgs e)
        {
            var curCropNote = m_curEditNote as ICroppable;
            // Subtracting m_ptPreview, the preview's origin inside the window, turns client
            // coordinates into coordinates relative to the preview image.
            var ptMouseDown = new Point(
                   e.X - m_ptPreview.X,
                   e.Y - m_ptPreview.Y);

            // figure out TypeOfHandle
            m_curEditNote.m_handletype = m_curEditNote.HitTest(
                ptMouseDown,
                0,
                0,
                m_sizePreview.Width,
                m_sizePreview.Height,
                m_sizeSrc.Width,
                m_sizeSrc.Height,
                m_nCurPos);

            if ((curCropNote as CNoteObject).m_handletype != TypeOfHandle.None)
            {
                m_lMouseDownX = ptMouseDown.X;
                m_lMouseDownY = ptMouseDown.Y;
                // 记下原始Crop区域
                curCropNote.m_rcOldCropArea = new Rectangle(
                   m_curEditNote.GetObjPosition(m_nCurPos).left,
                   m_curEditNote.GetObjPosition(m_nCurPos).top,
                   m_curEditNote.GetObjPosition(m_nCurPos).right - m_curEditNote.GetObjPosition(m_nCurPos).left,
                   m_curEditNote.GetObjPosition(m_nCurPos).bottom - m_curEditNote.GetObjPosition(m_nCurPos).top);
                return;
            }

            // 空点处发送消息
            if (OnCroppingClickNone != null)
            {
                OnCroppingClickNone(
                    sender,
                    e);
            }
            return;
        }

        /// <summary>
        /// A hit index of 0 or more counts as selectable. A negative index, such as the -1 that
        /// HandleMouseDown starts from, does not.
        /// </summary>
        private bool IsSelectable(int nObjIndex)
        {
            if (m_IModeChecker != null && m_IModeChecker.IsDalvoTroThemeModifiedMode())
            {
                if (nObjIndex >= 0)
                {
                    return true;
                }

                return false;
            }

            if (nObjIndex >= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Main press handler, branching on m_EditMode. In Edit_None it hit-tests, selects and
        /// prepares a move, resize or text edit. In the Bézier and free-form modes it appends
        /// points or ends the curve. Drag-select presses do nothing, and in the remaining add modes
        /// a left press adds an object while any other press cancels the add. A second press is
        /// ignored while m_mbMousePress is set, and every handled press ends with Invalidate.
        /// </summary>
        protected virtual void HandleMouseDown(
            object sender,
            MouseEventArgs e)
        {
            if (m_mbMousePress != MouseButtons.None)
            {
                return;
            }

            // Stored before the button check, so presses that return early below are marked as
            // held too.
            m_mbMousePress = e.Button;
            // Any button other than left or right, such as middle, only ends a curve being drawn.
            if (e.Button != MouseButtons.Left
                && e.Button != MouseButtons.Right)
            {
                if (m_EditMode == BaseEditWndEditMode.Edit_EditNoteBezier || m_EditMode == BaseEditWndEditMode.Edit_EditNoteFreeForm)
                {
                    m_bMouseEverMove = false;
                    EndBezierEdit();
                }
                return;
            }

            if (m_listNote == null)
            {
                return;
            }

            var ptMouseDown = new Point(
                    e.X - m_ptPreview.X,
                    e.Y - m_ptPreview.Y);
            if (m_EditMode == BaseEditWndEditMode.Edit_None)
            {
                // 清空数据准备开始
                m_handleType = TypeOfHandle.None;

                m_bModifyFsObj = false;

                // 清空数据
                int ntempindex = -1;  // 命中点索引号
                // HitTest fills in the index of the hit note and the handle type: a corner or
                // edge, the whole body, or text.
                HitTest(ptMouseDown, ref ntempindex, ref m_handleType);
                // The text editor stays visible only when the press lands on text, so clicking
                // elsewhere closes it.
                if (m_handleType != TypeOfHandle.OnText)
                {
                    HideTxtEdit();
                }

                // 命中处理后已知选中对象，开始处理对象
                if (IsSelectable(ntempindex))
                {
                    // 处理对象命中后情形
                    HandleMouseDownOnObj(ntempindex, ptMouseDown, e);

                    // In the theme-modified mode without location mode, a non-text hit still
                    // selects the note, but the handle is reset to None so no move or resize
                    // starts.
                    if (m_handleType != TypeOfHandle.OnText
                        && m_IModeChecker != null
                        && m_IModeChecker.IsDalvoTroThemeModifiedMode()
                        && !m_IModeChecker.IsDalvoTroThemeModifiedLocationMode())
                    {
                        m_handleType = TypeOfHandle.None;
                    }

                    // 绝对是中间，绝对是范围之内
                    if (m_curEditNote != null 
                        && TypeOfHandle.All <= m_handleType
                        && m_handleType <= TypeOfHandle.W)
                    {
                        if (m_handleType != TypeOfHandle.All)
                        {
                            m_bResizingMode = true;
                        }
                        else
                        {
                            m_bMovingMode = true;
                        }

                        // 对象处理
                        Area curFsObjPos = m_curEditNote.GetObjPosition(m_nCurPos);
                        // nEndPos takes the edge that the drag moves. A move uses the top-left
                        // corner and NE uses the right and top edges, while N or S leave X at 0
                        // and E or W leave Y at 0.
                        Point nEndPos = new Point();
                        switch (m_handleType)
                        {
                            case TypeOfHandle.All:
                            case TypeOfHandle.NW:
                            case TypeOfHandle.SW:
                            case TypeOfHandle.W:
                                nEndPos.X = curFsObjPos.left;
                                break;
                            case TypeOfHandle.NE:
                            case TypeOfHandle.E:
                            case TypeOfHandle.SE:
                                nEndPos.X = curFsObjPos.right;
                                break;
                            default:
                                break;
                        }
                        switch (m_handleType)
                        {
                            case TypeOfHandle.All:
                            case TypeOfHandle.NW:
                            case TypeOfHandle.N:
                            case TypeOfHandle.NE:
                                nEndPos.Y = curFsObjPos.top;
                                break;
                            case TypeOfHandle.SE:
                            case TypeOfHandle.S:
                            case TypeOfHandle.SW:
                                nEndPos.Y = curFsObjPos.bottom;
                                break;
                            default:
                                break;
                        }
                        // The offset is the edge's distance to the nearest grid line, made
                        // negative when the next line is nearer. For example, with a grid size of
                        // 10, left = 27 gives 7, which is above 5, so the offset becomes -3, while
                        // left = 24 keeps 4. A negative edge keeps C#'s negative remainder, so -7
                        // stays -7.
                        m_nGridOffsetX = nEndPos.X % NoteEditUtility.nGridSize;
                        if (m_nGridOffsetX > NoteEditUtility.nGridSize / 2)
                        {
                            m_nGridOffsetX -= NoteEditUtility.nGridSize;
                        }
                        m_nGridOffsetY = nEndPos.Y % NoteEditUtility.nGridSize;
                        if (m_nGridOffsetY > NoteEditUtility.nGridSize / 2)
                        {
                            m_nGridOffsetY -= NoteEditUtility.nGridSize;
                        }

                        // 在调整大小开始时清空吸附数据参考，用于重新设置参考
                        m_noteSnapHelper.ClearList();
                        // Snap references come from unselected notes in three places: the theme
                        // background (in theme edit mode only), the main list and the topmost
                        // list. The dragged selection can therefore snap to other notes but never
                        // to itself.
                        if (m_IModeChecker != null
                            && m_IModeChecker.IsThemeEditMode())
                        {
                            foreach (CNoteObject note in m_listThemeBK)
                            {
                                if (!note.m_bSelected)  // 排除了自身
                                {
                                    m_noteSnapHelper.SetSnapReference(note, m_nCurPos);
                                }
                            }
                        }

                        foreach (CNoteObject note in m_listNote)
                        {
                            if (!note.m_bSelected)  // 排除了自身
                            {
                                m_noteSnapHelper.SetSnapReference(note, m_nCurPos);
                            }
                        }

                        foreach (CNoteObject note in m_listTopMost)
                        {
                            if (!(note as CNoteObject).m_bSelected)
                            {
                                m_noteSnapHelper.SetSnapReference(note, m_nCurPos);
                            }
                        }
                    }
                    else if (m_curEditNote != null
                        && m_handleType == TypeOfHandle.OnText
                        && m_curEditNote is CNoteShape
                        && (!m_TextEditor.IsEditing() || m_TextEditor.IsIBeamMode() || e.Button != MouseButtons.Right))
                    {
                        ShowTxtEdit(false);
                        m_TextEditor.HandleMouseDown(ptMouseDown);
                    }
                }
                else
                {
                    // 对象未命中情形
                    HandleMouseDownOnEmpty(e);
                    m_handleType = TypeOfHandle.None;
                }

                // Selection-change listeners hear about every Edit_None press, whether it hit a
                // note or not.
                if (OnNoteSelectChange != null)
                {
                    OnNoteSelectChange(this, new EventArgs());
                }

                // The audio volume control is updated for a multi-position note and closed for any
                // other note, including when none is selected.
                if (!(m_curEditNote is CNoteMultiPos))
                {
                    CloseAudioVolume();
                }
                else
                {
                    UpdateAudioVolume();
                }
            }
            else if (m_EditMode == BaseEditWndEditMode.Edit_EditNoteBezier
                || m_EditMode == BaseEditWndEditMode.Edit_EditNoteFreeForm)
            {
                // 如果是在外面点击，则终止添加BEZIER
                int nAbsMouseX = ptMouseDown.X + m_ptPreview.X;
                int nAbsMouseY = ptMouseDown.Y + m_ptPreview.Y;
                // Adding m_ptPreview back gives window coordinates again, and a press outside the
                // client area ends the curve.
                if (nAbsMouseX < 0 || nAbsMouseY < 0 || nAbsMouseX > this.Width || nAbsMouseY > this.Height)
                {
                    m_bMouseEverMove = false;
                    EndBezierEdit();
                }
                else
                {
                    // Points are added only when m_bMouseEverMove is set. This handler clears it
                    // after each press, so a press with no movement since the last one just
                    // records the point.
                    if (m_bMouseEverMove)
                    {
                        // Dividing by the preview-to-source width ratio converts to source pixels.
                        // For example, a preview 800 wide for a 1600-wide source gives a zoom of
                        // 0.5, so preview x 120 becomes 240. The same width ratio is used for Y.
                        float fZoom = (float)m_sizePreview.Width / (float)m_sizeSrc.Width;
                        int nX = (int)(ptMouseDown.X / fZoom);
                        int nY = (int)(ptMouseDown.Y / fZoom);

                        if (m_EditMode == BaseEditWndEditMode.Edit_EditNoteBezier)
                        {
                            // 添加一组控制点 + 锚定点
                            var curNote = (CNoteBezier)m_curEditNote;
                            for (int i = 0; i < 3; i++)
                            {
                                curNote.m_listBezierPoint.Add(new Point(nX, nY));
                            }
                        }
                        else if (m_EditMode == BaseEditWndEditMode.Edit_EditNoteFreeForm)
                        {
                            // 添加一组控制点 + 锚定点
                            var curNote = (CNoteFreeForm)m_curEditNote;
                            var ptCur = curNote.m_listBezierPoint[0];
                            // The shape closes when the press is within a Manhattan distance of
                            // under 10 source pixels from the first point. For example, first
                            // point (100,100) and press (104,103) give 7, which closes it. Closing
                            // turns on the fill, sets the last two points to the first one so the
                            // path ends where it began, and ends the edit. Indexing at Count-2
                            // needs at least two points.
                            if (Math.Abs(ptCur.X - nX) + Math.Abs(curNote.m_listBezierPoint[0].Y - nY) < 10)
                            {
                                curNote.m_bFillBackground = true;
                                curNote.m_listBezierPoint[curNote.m_listBezierPoint.Count - 1] = curNote.m_listBezierPoint[0];
                                curNote.m_listBezierPoint[curNote.m_listBezierPoint.Count - 2] = curNote.m_listBezierPoint[0];
                                EndBezierEdit();
                            }
                            else
                            {
                                for (int i = 0; i < 3; i++)
                                {
                                    curNote.m_listBezierPoint.Add(new Point(nX, nY));
                                }
                            }
                        }
                    }
                    // Clearing the flag and storing the press point makes the next movement
                    // measure from this press.
                    m_bMouseEverMove = false;
                    m_lMouseDownX = ptMouseDown.X;
                    m_lMouseDownY = ptMouseDown.Y;
                }
            }
            else if (m_EditMode == BaseEditWndEditMode.Edit_DragSel)
            {
            }
            else
            {
                // 处理对象增加情形
                if (e.Button == MouseButtons.Left)
                {
                    HandleMouseDownToAddObj(ptMouseDown, e);
                }
                else 
                {
                    // Any press other than left, while in an add mode, cancels the pending add
                    // through OnNoteAddCancel.
                    OnNoteAddCancel?.Invoke(this, new EventArgs());
                }
            }

            this.Invalidate();
        }

        /// <summary>
        /// Returns early when the preview has zero width or height, which would make the crop zoom
        /// ratios zero and the offsets divide by them.
        /// </summary>
        private void BaseEditWnd_MouseMove(
            object sender,
            MouseEventArgs e)
        {
            if (m_sizePreview.Width == 0 || m_sizePreview.Height == 0)
            {
                return;
            }

            if (m_DrawMode == NoteDrawMode.Draw_CropImage)
            {
                HandleCropMouseMove(
                    sender, 
                    e);
                return;
            }

            HandleMouseMove(
                sender, 
                e);
        }

        /// <summary>
        /// With the left button held on an edge or corner, converts the pointer's distance from the
        /// press point into source pixels and passes it to CropAreaAdjust at m_nCurPos. Each move
        /// sends the total drag since the press, not the step since the last move, which matches
        /// the m_rcOldCropArea stored at press. With no drag, it hit-tests again and sets a cursor
        /// that matches the handle under the pointer.
        /// </summary>
        protected void HandleCropMouseMove(
            object sender, 
            MouseEventArgs e)
        {
            var ptMouseMove = new Point(
                    e.X - m_ptPreview.X,
                    e.Y - m_ptPreview.Y);
            // 拽动鼠标调整Crop区域
            if ((e.Button == MouseButtons.Left)
                && (m_curEditNote.m_handletype != TypeOfHandle.None))
            {
                // A hit on the whole body does not crop; only edges and corners change the crop
                // area.
                if (m_curEditNote.m_handletype == TypeOfHandle.All)
                {
                    return;
                }

                var curCropNote = m_curEditNote as ICroppable;

                // 修正当前Crop区域
                float fZoomValueX = (float)m_sizePreview.Width / (float)m_sizeSrc.Width;
                float fZoomValueY = (float)m_sizePreview.Height / (float)m_sizeSrc.Height;
                int nOffsetX = (int)((ptMouseMove.X - m_lMouseDownX) / fZoomValueX);
                int nOffsetY = (int)((ptMouseMove.Y - m_lMouseDownY) / fZoomValueY);

                curCropNote.CropAreaAdjust(
                    nOffsetX, 
                    nOffsetY, 
                    m_nCurPos);

                // 画当前Crop区域
                this.Refresh();
            }
            else
            {
                m_curEditNote.m_handletype = m_curEditNote.HitTest(
                    ptMouseMove,
                    0,
                    0,
                    m_sizePreview.Width,
                    m_sizePreview.Height,
                    m_sizeSrc.Width,
                    m_sizeSrc.Height,
                    m_nCurPos);

                // Each of the eight handles gets its own cursor built from embedded resource
                // bytes, and the stream is disposed once the Cursor is created. Any other hit,
                // including the whole body, falls back to the default cursor.
                switch (m_curEditNote.m_handletype)
                {
                    case TypeOfHandle.NW:
                        using (Stream s = new MemoryStream(Resources.CropNW))
                        {
                            Cursor = new Cursor(s);
                        }
                        break;
                    case TypeOfHandle.SE:
                        using (Stream s = new MemoryStream(Resources.CropSE))
                        {
                            Cursor = new Cursor(s);
                        }
                        break;
                    case TypeOfHandle.NE:
                        using (Stream s = new MemoryStream(Resources.CropNE))
                        {
                            Cursor = new Cursor(s);
                        }
                        break;
                    case TypeOfHandle.SW:
                        using (Stream s = new MemoryStream(Resources.CropSW))
                        {
                            Cursor = new Cursor(s);
                        }
                        break;
                    case TypeOfHandle.N:
                        using (Stream s = new MemoryStream(Resources.CropN))
                        {
                            Cursor = new Cursor(s);
                        }
                        break;
                    case TypeOfHandle.S:
                        using (Stream s = new MemoryStream(Resources.CropS))
                        {
                            Cursor = new Cursor(s);
                        }
                        break;
                    case TypeOfHandle.W:
                        using (Stream s = new MemoryStream(Resources.CropW))
                        {
                            Cursor = new Cursor(s);
                        }
                        break;
                    case TypeOfHandle.E:
                        using (Stream s = new MemoryStream(Resources.CropE))
                        {
                            Cursor = new Cursor(s);
                        }
                        break;
                    default:
                        Cursor = Cursors.Default;
                        break;
                }
            }
        }
        #endregion
    }
}
