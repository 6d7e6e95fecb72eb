using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    public partial class BaseEditWnd : UserControl
    {
        #region Events of the presenter, full-screen and object handling
        // Raised after the presenter video was moved, shown or hidden, or its keyframes changed.
        public event EventHandler TeacherMoveFinish;
        public event EventHandler TeacherShowHide;
        // Raised after the position of a full-screen object was reset or changed.
        public event EventHandler FsPositionResetExecuted;
        // Raised after text or an object was put on the canvas from outside the mouse tools.
        public event EventHandler AddObjectToEditWindowFinish;
        // Raised when a press in an add mode has created the new note, before it is dragged.
        public event EventHandler NoteObjAdded;
        // Raised after the selected notes moved between the theme background and layout layers.
        public event EventHandler NoteObjSwitchLayer;
        #endregion

        #region Text editing
        /// <summary>
        /// Puts the text editor on the current shape, so a press on its text places the caret and
        /// keys typed in the host edit it. With bSelectLast the caret goes after the last
        /// character.
        /// </summary>
        protected void ShowTxtEdit(bool bSelectLast)
        {
            CNoteShape noteShape = m_curEditNote as CNoteShape;
            if (noteShape == null)
            {
                return;
            }

            // Setting the target again would drop a selection made in this edit.
            if (!m_TextEditor.IsOwned(noteShape))
            {
                m_TextEditor.SetTarget(noteShape);
            }
            m_TextEditor.m_hWndParent = this.Handle;
            m_TextEditor.m_curUndoMgr = m_curUndoMgr;
            if (bSelectLast)
            {
                m_TextEditor.SelectLastChar();
            }

            // The caret blinks while the editor is open.
            m_TextEditor.m_bDrawIBream = true;
            IBeamTimer.Enabled = true;
            // Painted at once: the paint hands the editor the font and layout of the text, which a
            // press on the text measures right after.
            Refresh();
        }

        /// <summary>
        /// Typed characters go into the text being edited; the host passes the other keys to
        /// m_TextEditor.HandleKeyDown.
        /// </summary>
        protected override bool IsInputChar(char charCode)
        {
            // While text is edited every character is input, never a menu mnemonic of the host.
            return m_TextEditor.IsEditing() || base.IsInputChar(charCode);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (m_TextEditor.IsEditing() && m_TextEditor.HandleAddChar(e.KeyChar))
            {
                e.Handled = true;
                Invalidate();
            }
        }

        protected void HideTxtEdit()
        {
            IBeamTimer.Enabled = false;
            if (m_TextEditor.IsEditing())
            {
                m_TextEditor.SetTarget(null);
                Invalidate();
            }
        }
        #endregion

        #region Curve editing
        /// <summary>
        /// Ends adding points to a curve or free form. Unless the mouse moved since the last
        /// click (the free form closing on its first point), the last point group only follows
        /// the pointer and is dropped. The points are then rebased onto their bounding box, the
        /// canvas returns to the normal mode, and the note counts as added; a curve left without
        /// extent is removed instead.
        /// </summary>
        protected void EndBezierEdit()
        {
            List<Point> listPoint = null;
            if (m_curEditNote is CNoteBezier)
            {
                listPoint = ((CNoteBezier)m_curEditNote).m_listBezierPoint;
            }
            else if (m_curEditNote is CNoteFreeForm)
            {
                listPoint = ((CNoteFreeForm)m_curEditNote).m_listBezierPoint;
            }

            m_EditMode = BaseEditWndEditMode.Edit_Normal;
            this.Cursor = Cursors.Default;
            if (listPoint == null)
            {
                Invalidate();
                return;
            }

            // A segment takes three entries after the first point (two controls and an anchor).
            if (!m_bMouseEverMove && listPoint.Count > 4)
            {
                listPoint.RemoveRange(listPoint.Count - 3, 3);
            }

            if (m_curEditNote is CNoteBezier)
            {
                ((CNoteBezier)m_curEditNote).NormalizeBezier();
            }
            else
            {
                ((CNoteFreeForm)m_curEditNote).NormalizeBezier();
            }

            Area rcCurve = m_curEditNote.m_rcRect;
            if (rcCurve.right - rcCurve.left == 0 && rcCurve.bottom - rcCurve.top == 0)
            {
                m_listNote.Remove(m_curEditNote);
                m_listThemeBK.Remove(m_curEditNote);
                m_curEditNote = null;
                Invalidate();
                if (OnNoteAddCancel != null)
                {
                    OnNoteAddCancel(this, new EventArgs());
                }
                return;
            }

            Invalidate();
            if (OnNoteAdd != null)
            {
                OnNoteAdd(this, new EventArgs());
            }
        }
        #endregion

        #region Double click
        /// <summary>
        /// A double click ends curve editing; on the text being edited it selects a word; on a
        /// selected shape it opens its text for editing.
        /// </summary>
        private void BaseEditWnd_DoubleClick(object sender, EventArgs e)
        {
            if (m_EditMode == BaseEditWndEditMode.Edit_EditNoteBezier
                || m_EditMode == BaseEditWndEditMode.Edit_EditNoteFreeForm)
            {
                m_bMouseEverMove = false;
                EndBezierEdit();
                return;
            }

            if (m_EditMode != BaseEditWndEditMode.Edit_Normal || m_curEditNote == null)
            {
                return;
            }

            // Not in the modified theme mode without location editing, where text is only
            // pasted.
            if (m_IModeChecker != null
                && m_IModeChecker.IsDalvoTroThemeModifiedMode()
                && !m_IModeChecker.IsDalvoTroThemeModifiedLocationMode())
            {
                return;
            }

            if (m_TextEditor.IsOwned(m_curEditNote))
            {
                m_TextEditor.HandleMouseDoubleClick();
                Invalidate();
            }
            else if (m_curEditNote is CNoteShape && !IsMultiSel())
            {
                ShowTxtEdit(true);
            }
        }
        #endregion

        #region Property dialog
        /// <summary>
        /// Shows the property dialog of the current note, opened at tab nTab (negative: the
        /// dialog's own choice). The dialog changes the note while it is open, so one undo step
        /// is checked in first.
        /// </summary>
        protected void OpenPropertyDialog(int nTab)
        {
            if (m_curEditNote == null)
            {
                return;
            }

            HideTxtEdit();
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }

            using (FrmNoteProperty dlgProperty = new FrmNoteProperty(this, m_curEditNote, m_nCurPos, nTab))
            {
                dlgProperty.ShowDialog(this);
            }

            Invalidate();
            if (OnNoteAdjustFinished != null)
            {
                OnNoteAdjustFinished(this, new EventArgs());
            }
            m_IProject.SetProjectDirty();
        }

        private void ObjPropertyItem_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Edit Area Object Property");
            OpenPropertyDialog(-1);
        }
        #endregion

        #region Group
        /// <summary>
        /// Returns the layer list of the current note: theme background, note or top-most.
        /// </summary>
        private List<CNoteObject> GetCurEditNoteList()
        {
            if (m_curEditNote == null)
            {
                return null;
            }
            if (m_listNote.Contains(m_curEditNote))
            {
                return m_listNote;
            }
            if (m_listTopMost.Contains(m_curEditNote))
            {
                return m_listTopMost;
            }
            if (m_listThemeBK.Contains(m_curEditNote))
            {
                return m_listThemeBK;
            }
            return null;
        }

        /// <summary>
        /// Groups the selected notes of the current note's layer. At least two are needed, and
        /// presenter, player and grid objects are never grouped. The group takes the place of its
        /// top-most member, and the members keep their order inside it.
        /// </summary>
        public void GroupSelectedNote()
        {
            List<CNoteObject> listNote = GetCurEditNoteList();
            if (listNote == null)
            {
                return;
            }

            List<CNoteObject> listMember = new List<CNoteObject>();
            foreach (CNoteObject note in listNote)
            {
                if (!note.m_bSelected)
                    continue;
                if (note is CNoteMultiPos && !(note is CNoteVideo))
                    return;
                if (note is CNoteBaseGrid)
                    return;
                listMember.Add(note);
            }
            if (listMember.Count < 2)
            {
                return;
            }

            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }
            HideTxtEdit();

            int nInsert = listNote.IndexOf(listMember[listMember.Count - 1]) - (listMember.Count - 1);
            CNoteGroup group = new CNoteGroup();
            foreach (CNoteObject note in listMember)
            {
                listNote.Remove(note);
                note.m_bSelected = false;
                group.m_listNote.Add(note);
            }
            group.UpdateInfoByNoteList();
            group.m_bThemeBK = listMember[0].m_bThemeBK;
            group.m_bSelected = true;
            listNote.Insert(nInsert, group);
            m_curEditNote = group;

            Invalidate();
            if (OnNoteZOrderChanged != null)
            {
                OnNoteZOrderChanged(this, new EventArgs());
            }
            if (OnNoteSelectChange != null)
            {
                OnNoteSelectChange(this, new EventArgs());
            }
            m_IProject.SetProjectDirty();
        }

        /// <summary>
        /// Replaces each selected group of the current note's layer by its members, in its
        /// place; the members stay selected. Animations that acted on a group go with it.
        /// </summary>
        public void UngroupSelectedNote()
        {
            List<CNoteObject> listNote = GetCurEditNoteList();
            if (listNote == null)
            {
                return;
            }

            bool bHasGroup = false;
            foreach (CNoteObject note in listNote)
            {
                if (note.m_bSelected && note is CNoteGroup)
                {
                    bHasGroup = true;
                }
            }
            if (!bHasGroup)
            {
                return;
            }

            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }
            HideTxtEdit();

            m_curEditNote = null;
            for (int i = listNote.Count - 1; i >= 0; i--)
            {
                CNoteGroup group = listNote[i] as CNoteGroup;
                if (group == null || !group.m_bSelected)
                    continue;

                listNote.RemoveAt(i);
                listNote.InsertRange(i, group.m_listNote);
                foreach (CNoteObject note in group.m_listNote)
                {
                    note.m_bSelected = true;
                    note.m_bThemeBK = group.m_bThemeBK;
                    if (m_curEditNote == null)
                    {
                        m_curEditNote = note;
                    }
                }
                for (int j = m_listAni.Count - 1; j >= 0; --j)
                {
                    if (m_listAni[j].ActObject == group)
                        m_listAni.RemoveAt(j);
                }
            }

            Invalidate();
            if (OnNoteZOrderChanged != null)
            {
                OnNoteZOrderChanged(this, new EventArgs());
            }
            if (OnNoteSelectChange != null)
            {
                OnNoteSelectChange(this, new EventArgs());
            }
            m_IProject.SetProjectDirty();
        }

        private void GroupNoteItem_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Edit Area Group");
            GroupSelectedNote();
        }

        private void UngroupNoteItem_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Edit Area Ungroup");
            UngroupSelectedNote();
        }
        #endregion

        #region Z-order
        /// <summary>
        /// Moves the selected notes within their layer lists, where a later entry is drawn on top:
        /// to the end (front), to the start (back), or one step past the next unselected note.
        /// The selected notes keep their order among themselves. Theme background notes are
        /// reordered only in theme edit mode.
        /// </summary>
        private bool ChangeZOrder(List<CNoteObject> listNote, bool bForward, bool bToEnd)
        {
            bool bChanged = false;
            if (bToEnd)
            {
                List<CNoteObject> listSel = listNote.FindAll(note => note.m_bSelected);
                if (listSel.Count == 0)
                {
                    return false;
                }
                List<CNoteObject> listOther = listNote.FindAll(note => !note.m_bSelected);
                List<CNoteObject> listNew = new List<CNoteObject>();
                listNew.AddRange(bForward ? listOther : listSel);
                listNew.AddRange(bForward ? listSel : listOther);
                for (int i = 0; i < listNote.Count; i++)
                {
                    if (listNote[i] != listNew[i])
                    {
                        bChanged = true;
                    }
                }
                listNote.Clear();
                listNote.AddRange(listNew);
                return bChanged;
            }

            if (bForward)
            {
                for (int i = listNote.Count - 2; i >= 0; i--)
                {
                    if (listNote[i].m_bSelected && !listNote[i + 1].m_bSelected)
                    {
                        CNoteObject note = listNote[i];
                        listNote[i] = listNote[i + 1];
                        listNote[i + 1] = note;
                        bChanged = true;
                    }
                }
            }
            else
            {
                for (int i = 1; i < listNote.Count; i++)
                {
                    if (listNote[i].m_bSelected && !listNote[i - 1].m_bSelected)
                    {
                        CNoteObject note = listNote[i];
                        listNote[i] = listNote[i - 1];
                        listNote[i - 1] = note;
                        bChanged = true;
                    }
                }
            }
            return bChanged;
        }

        private void ChangeZOrder(bool bForward, bool bToEnd)
        {
            if (m_curEditNote == null)
            {
                return;
            }

            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }

            bool bChanged = ChangeZOrder(m_listNote, bForward, bToEnd);
            bChanged |= ChangeZOrder(m_listTopMost, bForward, bToEnd);
            if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode())
            {
                bChanged |= ChangeZOrder(m_listThemeBK, bForward, bToEnd);
            }
            if (!bChanged)
            {
                return;
            }

            Invalidate();
            if (OnNoteZOrderChanged != null)
            {
                OnNoteZOrderChanged(this, new EventArgs());
            }
            m_IProject.SetProjectDirty();
        }

        public void BringNoteToFront()
        {
            ChangeZOrder(true, true);
        }

        public void SendNoteToBack()
        {
            ChangeZOrder(false, true);
        }

        public void BringNoteForward()
        {
            ChangeZOrder(true, false);
        }

        public void SendNoteBackward()
        {
            ChangeZOrder(false, false);
        }

        private void BringToFrontItem_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Edit Area Bring To Front");
            BringNoteToFront();
        }

        private void SendToBackItem_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Edit Area Send To Back");
            SendNoteToBack();
        }

        private void BringForwardItem_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Edit Area Bring Forward");
            BringNoteForward();
        }

        private void SendBackwardItem_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Edit Area Send Backward");
            SendNoteBackward();
        }
        #endregion
    }
}
