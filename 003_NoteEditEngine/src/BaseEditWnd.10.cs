/*
 * Handles the edit window's public text insertion, its right-click menu commands, and the first
 * step of mouse-down handling. Each menu command that changes a note follows the same pattern:
 * check in an undo step, change the current note, repaint, then raise the change events the host
 * listens to. Notes sit in four lists (theme background, main role, normal, top-most). Several
 * commands search them in that order or treat them as one sequence, and the selection on those
 * notes is shared state between mouse handling and the menus. The menu text and visibility helpers
 * read the current note so each menu shows only the commands that apply to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using BasicUtility;
using NoteEditEngine.Notes;
using System.Diagnostics;

namespace NoteEditEngine
{
    public partial class BaseEditWnd : UserControl
    {
        #region System Public Functions
        //	User call-back functions:
        public void AddText(string strText)
        {
            // Clears the old selection first, so the new text box ends up as the only selected
            // note.
            UnSelectAll();
            CNoteTextBox newNote = new CNoteTextBox();
            newNote.m_bSelected = true;
            newNote.m_nStartTime = m_nCurPos;
            // Clamps the end time to the stop position. For example, if the current position is 10
            // ticks before m_nStopPos and the default duration is longer than that, the note ends
            // exactly at m_nStopPos instead of running past it.
            newNote.m_nEndTime = Math.Min(m_nCurPos + DEFAULT_NOTE_DURATION, m_nStopPos);
            newNote.m_ntNoteText.m_strText = strText;
            newNote.m_ntNoteText.m_LineAlignment = StringAlignment.Center;
            // Spans the middle 80% of the source width: a width of 1280 gives left 128 and right
            // 1152.
            newNote.m_rcRect.left = m_sizeSrc.Width / 10;
            newNote.m_rcRect.right = m_sizeSrc.Width - m_sizeSrc.Width / 10;
            // Top and bottom both start at half the height (360 for a height of 720), so the
            // rectangle has zero height until FitTextArea below works out the text area with
            // fit-width turned on.
            newNote.m_rcRect.top = m_sizeSrc.Height / 2;
            newNote.m_rcRect.bottom = m_sizeSrc.Height / 2;
            newNote.m_bFitWidth = true;
            newNote.FitTextArea();
            m_curEditNote = newNote;
            // In theme edit mode the text becomes a theme background note with no start or end
            // animation; otherwise it goes into the normal note list.
            if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode())
            {
                m_curEditNote.m_bThemeBK = true;
                m_curEditNote.m_StartAni = TypeOfNoteAni.NoEffect;
                m_curEditNote.m_EndAni = TypeOfNoteAni.NoEffect;
                m_listThemeBK.Add(m_curEditNote);
            }
            else
            {
                m_listNote.Add(m_curEditNote);
            }
            // Repaints before the host is told about the new object, and only then opens the
            // inline text editor on the new note.
            Invalidate();
            if (AddObjectToEditWindowFinish != null)
            {
                EventArgs e = new EventArgs();
                this.AddObjectToEditWindowFinish(this, e);
            }
            ShowTxtEdit(true);
        }
        #endregion

        #region Right-Click Menu
        //
        //	Right-button Menu--Show/Hide item
        //
        private void TeacherVideoHideItem_Click(object sender, EventArgs e)
        {
            // Hides the current note at the current position. An undo step is checked in before
            // the change so that undo brings back the earlier visibility.
            NoteEditLog.WriteLog("Act: Edit Area DalvoTro Hide TeacherVideo at " + m_nCurPos.ToString());
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }
            // The type tests run in this order and only the first match applies. A multi-position
            // note records Hide as a status at m_nCurPos, while the two grid types have a single
            // flag that covers their whole lifetime.
            if (m_curEditNote is CNoteMultiPos)
            {
                ((CNoteMultiPos)m_curEditNote).ModifyStatus(PosStatus.Hide, m_nCurPos);
            }
            else if (m_curEditNote is CNoteTeacherGrid)
            {
                ((CNoteTeacherGrid)m_curEditNote).m_bHide = true;
            }
            else if (m_curEditNote is CNoteFsGrid)
            {
                ((CNoteFsGrid)m_curEditNote).m_bHide = true;
            }
            // The same repaint and two-event sequence ends every position and visibility command
            // in this region, so listeners can refresh after any of them.
            Invalidate();
            if (TeacherMoveFinish != null)
            {
                TeacherMoveFinish(this, new EventArgs());
            }
            if (TeacherShowHide != null)
            {
                TeacherShowHide(this, new EventArgs());
            }
        }
        private void TeacherVideoShowItem_Click(object sender, EventArgs e)
        {
            // Shows the current note again. It mirrors the hide handler, with Show as the status
            // and false as the grid flag.
            NoteEditLog.WriteLog("Act: Edit Area DalvoTro Show TeacherVideo at " + m_nCurPos.ToString());
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }
            if (m_curEditNote is CNoteMultiPos)
            {
                ((CNoteMultiPos)m_curEditNote).ModifyStatus(PosStatus.Show, m_nCurPos);
            }
            else if (m_curEditNote is CNoteTeacherGrid)
            {
                ((CNoteTeacherGrid)m_curEditNote).m_bHide = false;
            }
            else if (m_curEditNote is CNoteFsGrid)
            {
                ((CNoteFsGrid)m_curEditNote).m_bHide = false;
            }
            Invalidate();
            if (TeacherMoveFinish != null)
            {
                TeacherMoveFinish(this, new EventArgs());
            }
            if (TeacherShowHide != null)
            {
                TeacherShowHide(this, new EventArgs());
            }
        }
        private void DeleteTeacherKeyframeItem_Click(object sender, EventArgs e)
        {
            // Deletes the multi-position keyframe at the current position. Undo is checked in
            // first so the keyframe can be restored.
            NoteEditLog.WriteLog("Act: Edit Area DalvoTro Delete Teacher Keyframe ??? at " + m_nCurPos.ToString());
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }
            if (m_curEditNote is CNoteMultiPos)
            {
                ((CNoteMultiPos)m_curEditNote).DeleteKeyFrame(m_nCurPos);
            }
            // This is a separate test, not an else-if, so an object that passes both tests gets
            // the keyframe deletion and also raises FsPositionResetExecuted.
            if (m_curEditNote is CNoteFsPlayer)
            {
                if (this.FsPositionResetExecuted != null)
                {
                    this.FsPositionResetExecuted(this, new EventArgs());
                }
            }
            Invalidate();
            if (TeacherMoveFinish != null)
            {
                TeacherMoveFinish(this, new EventArgs());
            }
            if (TeacherShowHide != null)
            {
                TeacherShowHide(this, new EventArgs());
            }
        }
        #endregion

        #region Reset Position
        //
        //	Right-button Menu--Reset Position item
        //
        protected Area GetDefaultInsertedVideoPos(CNoteObject noteVideo)
        {
            // Reads the note's source size and places a rectangle of that size on the source
            // canvas.
            int nWidth = 0, nHeight = 0;
            noteVideo.GetSourceSize(ref nWidth, ref nHeight);
            Rectangle rcCropped = new Rectangle(0, 0, nWidth, nHeight);
            // The rectangle is centred only when the source is strictly smaller than the canvas in
            // both directions. For example, 640x360 on a 1280x720 canvas gives X=320 and Y=180, so
            // the Area is (320,180,960,540). Otherwise it stays at (0,0) with the full source
            // size.
            if (m_sizeSrc.Width > rcCropped.Width && m_sizeSrc.Height > rcCropped.Height)
            {
                rcCropped.X = (m_sizeSrc.Width - rcCropped.Width) / 2;
                rcCropped.Y = (m_sizeSrc.Height - rcCropped.Height) / 2;
            }
            Area rcArea = new Area(rcCropped.Left, rcCropped.Top, rcCropped.Right, rcCropped.Bottom);
            return rcArea;
        }
        protected virtual void ExecuteResetVideoPosition()
        {
            // Clears the per-time position list first, so the single rectangle set below is the
            // only position left.
            if (m_curEditNote is CNoteMultiPos)
            {
                ((CNoteMultiPos)m_curEditNote).m_listPosInfo.Clear();
            }
            // Branch order matters: the teacher test comes first, then the Fs player test, then
            // video. Teacher and Fs notes take stored default rectangles, and only the Fs branch
            // raises FsPositionResetExecuted.
            if (m_curEditNote is CNoteTeacher)
            {
                m_curEditNote.m_rcRect = m_rcTeacherResetPos;
            }
            else if (m_curEditNote is CNoteFsPlayer)
            {
                m_curEditNote.m_rcRect = m_rcFsDefaultPos;
                if (this.FsPositionResetExecuted != null)
                {
                    this.FsPositionResetExecuted(this, new EventArgs());
                }
            }
            else if (m_curEditNote is CNoteVideo)
            {
                m_curEditNote.m_rcRect = this.GetDefaultInsertedVideoPos(m_curEditNote);
            }
        }
        private void ResetVideoPosition_Click(object sender, EventArgs e)
        {
            // The undo check-in comes before ExecuteResetVideoPosition so that the cleared
            // position list can be restored. Subclasses can override the reset itself.
            NoteEditLog.WriteLog("Act: Edit Area DalvoTro Reset Teacher Position");
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }
            this.ExecuteResetVideoPosition();
            Invalidate();
            if (TeacherMoveFinish != null)
            {
                TeacherMoveFinish(this, new EventArgs());
            }
            if (TeacherShowHide != null)
            {
                TeacherShowHide(this, new EventArgs());
            }
        }
        #endregion

        #region Object Switch
        protected virtual void ExecuteObjectItem()
        {
            // Requires the first main-role note to be a CNoteFsPlayer; the cast throws otherwise.
            // That note leaves the main role, goes to the front of the normal list, and becomes
            // the selected current note.
            CNoteFsPlayer objectFs = (CNoteFsPlayer)m_listMainRole[0];
            m_listMainRole.Remove(objectFs);
            m_listNote.Insert(0, objectFs);
            objectFs.m_bMainRole = false;
            m_curEditNote = objectFs;
            m_curEditNote.m_bSelected = true;

            // find related teacher video
            CNoteTeacher objectTeacher = NoteEditUtility.FindRelatedTeacher(m_listTopMost, objectFs);
            
            // The teacher found for the Fs object is moved out of the top-most list to the end of
            // the normal list, and its top-most flag is cleared. If no teacher is found, only the
            // Fs object changes layer.
            if (objectTeacher != null)
            {
                m_listNote.Add(objectTeacher);
                m_listTopMost.Remove(objectTeacher);
                objectTeacher.m_bTopMost = false;
            }
            if (this.FsPositionResetExecuted != null)
            {
                this.FsPositionResetExecuted(this, new EventArgs());
            }
        }
        private void VideoObjectItem_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Edit Area Change DalvoTro to Object");
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }
            // The layer move happens inside the undo step checked in just above. Listeners then
            // get AddObjectToEditWindowFinish, as they do when an object is added.
            this.ExecuteObjectItem();
            Invalidate();
            if (AddObjectToEditWindowFinish != null)
            {
                AddObjectToEditWindowFinish(this, new EventArgs());
            }
        }
        #endregion

        #region Note Rotate
        private void TestRotateMenuItem_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Edit Area Rotate Test");
            // Opens the property dialog on page or mode 4, without an undo check-in at this level.
            OpenPropertyDialog(4);
        }
        private void SetDefaultNoteItem_Click(object sender, EventArgs e)
        {
            if (m_curEditNote != null)
            {
                NoteEditLog.WriteLog("Act: Set Note Default Value");
                // Stores the current note as the source of default values for later notes. Nothing
                // happens when no note is current.
                m_noteDefaultValue.SetDefaultValue(m_curEditNote);
            }
        }

        #endregion

        #region Fit Slide Resolution
        // for interaction
        private void FitSlideResolutionItem_Click(object sender, EventArgs e)
        {
            // Forwards to a virtual method so subclasses can replace the fit behaviour.
            this.HandleFitSlideResolutionItem_Click();
        }
        protected virtual void HandleFitSlideResolutionItem_Click()
        {
            int nSrcWidth = 0, nSrcHeight = 0;
            m_curEditNote.GetSourceSize(ref nSrcWidth, ref nSrcHeight);
            // A zero source width or height has no aspect ratio to fit, so it returns before an
            // undo step is checked in. This avoids an empty undo entry.
            if (nSrcWidth == 0 || nSrcHeight == 0)
            {
                return;
            }
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }
            Rectangle rcClient = new Rectangle(0, 0, NoteEditUtility.nSlideCanvasWidth, NoteEditUtility.nSlideCanvasHeight);
            // Fits the source size into the slide canvas rectangle (not the edit source size)
            // using FSUtility.ComputeFitRect.
            Rectangle rcDst = BasicUtility.FSUtility.ComputeFitRect(rcClient, nSrcWidth, nSrcHeight);
            // Multi-position notes change only their position at m_nCurPos. Other notes have their
            // single rectangle overwritten.
            if (m_curEditNote is CNoteMultiPos)
            {
                Area area;
                area.left = rcDst.X;
                area.top = rcDst.Y;
                area.right = rcDst.Right;
                area.bottom = rcDst.Bottom;
                ((CNoteMultiPos)m_curEditNote).ModifyPosition(area, m_nCurPos);
            }
            else
            {
                m_curEditNote.m_rcRect.left = rcDst.X;
                m_curEditNote.m_rcRect.top = rcDst.Y;
                m_curEditNote.m_rcRect.right = rcDst.Right;
                m_curEditNote.m_rcRect.bottom = rcDst.Bottom;
            }
            if (m_curEditNote is CNoteFsPlayer)
            {
                if (this.FsPositionResetExecuted != null)
                {
                    this.FsPositionResetExecuted(this, new EventArgs());
                }
            }
            Invalidate();
            if (TeacherMoveFinish != null)
            {
                TeacherMoveFinish(this, new EventArgs());
            }
            if (TeacherShowHide != null)
            {
                TeacherShowHide(this, new EventArgs());
            }
        }
        #endregion

        #region Aspect Ratio To Original
        private void ChangeAspectRatioToOriginal_Click(object sender, EventArgs e)
        {
            // Zero source dimensions return before any undo step, because the ratio below would
            // divide by zero.
            int nSrcWidth = 0, nSrcHeight = 0;
            m_curEditNote.GetSourceSize(ref nSrcWidth, ref nSrcHeight);
            if (nSrcWidth == 0 || nSrcHeight == 0)
            {
                return;
            }
            if (m_curUndoMgr != null)
            {
                m_curUndoMgr.CheckInUndo(1, null);
            }
            // Keeps the left, top and width, and sets the height from the source ratio.
            // Multiplying before dividing keeps integer precision: width 400 with a 1920x1080
            // source gives 400*1080/1920 = 225, so bottom = top + 225.
            m_curEditNote.m_rcRect.bottom = m_curEditNote.m_rcRect.top + (m_curEditNote.m_rcRect.right - m_curEditNote.m_rcRect.left) * nSrcHeight / nSrcWidth;
            Invalidate();
            if (TeacherMoveFinish != null)
            {
                TeacherMoveFinish(this, new EventArgs());
            }
            if (TeacherShowHide != null)
            {
                TeacherShowHide(this, new EventArgs());
            }
        }
        #endregion

        #region DalvoTro ChromaKey
        private void ChromaKeyItem_Click(object sender, EventArgs e)
        {
            // Only multi-position notes and image notes supply a source bitmap. For any other note
            // the command does nothing.
            Bitmap bmpSrc = null;
            if (m_curEditNote is CNoteMultiPos)
            {
                bmpSrc = ((CNoteMultiPos)m_curEditNote).GetSourceBitmap();
            }
            else if (m_curEditNote is CNoteImage)
            {
                bmpSrc = ((CNoteImage)m_curEditNote).m_bmpSrc;
            }
            if (bmpSrc != null)
            {
                FrmChromaKey dlgChromaKey = new FrmChromaKey();
                // The dialog gets the undo manager so it can check in its own undo step, because
                // this handler does not check one in.
                dlgChromaKey.m_curUndoMgr = m_curUndoMgr; 
                dlgChromaKey.SetSourceBitmap(bmpSrc);
                dlgChromaKey.SetNote(m_curEditNote);

                // The dialog is modal, so the repaint and event below run only after it closes.
                dlgChromaKey.ShowDialog();
                Invalidate();
                if (TeacherMoveFinish != null)
                {
                    TeacherMoveFinish(this, new EventArgs());
                }
            }
        }
        private void mnuDalvoTroTeacherChromakey_Click(object sender, EventArgs e)
        {
            // Only forwards the click to the host through its event, with no local change.
            if (this.OnDalvoTroTeacherChromaKeyItemClick != null)
            {
                this.OnDalvoTroTeacherChromaKeyItemClick(this, new EventArgs());
            }
        }
        private void mnuDalvoTroFSChromakey_Click(object sender, EventArgs e)
        {
            if (this.OnDalvoTroFSChromaKeyItemClick != null)
            {
                this.OnDalvoTroFSChromaKeyItemClick(this, new EventArgs());
            }
        }
        #endregion

        #region Audio UNIQUE & Cancel Unique
        private bool CheckAudioUnique(CNoteMultiPos noteUnique, List<CNoteObject> listNote)
        {
            // Clears m_bUseAudio on every other multi-position note in listNote whose audio range
            // overlaps the unique note's range, as judged by IsOverlapRange. It skips the note
            // itself and its related object, which share the audio. It returns true if any flag
            // was cleared.
            bool bModified = false;
            CNoteMultiPos otherRelatedNote = this.FindRelatedObject(noteUnique);
            int start1 = 0, end1 = 0;
            noteUnique.GetAudioTime(ref start1, ref end1);
            foreach (CNoteObject note in listNote)
            {
                if (note != noteUnique && note != otherRelatedNote && note is CNoteMultiPos)
                {
                    CNoteMultiPos mnote = (CNoteMultiPos)note;
                    int start2 = 0, end2 = 0;
                    mnote.GetAudioTime(ref start2, ref end2);
                    if (mnote.m_bUseAudio && NoteEditUtility.IsOverlapRange(start1, end1, start2, end2))
                    {
                        mnote.m_bUseAudio = false;
                        bModified = true;
                    }
                }
            }
            return bModified;
        }
        public void CheckAudioUnique(CNoteMultiPos noteUnique)
        {
            bool bModified = false;
            // Each list is checked with its own statement, so all four lists are scanned even
            // after one of them reports a change. The user sees at most one message, however many
            // notes lost their audio.
            if (this.CheckAudioUnique(noteUnique, m_listThemeBK))
            {
                bModified = true;
            }
            if (this.CheckAudioUnique(noteUnique, m_listMainRole))
            {
                bModified = true;
            }
            if (this.CheckAudioUnique(noteUnique, m_listNote))
            {
                bModified = true;
            }
            if (this.CheckAudioUnique(noteUnique, m_listTopMost))
            {
                bModified = true;
            }
            if (bModified)
            {
                MessageBox.Show(Lang.GetResource("NoteEditor", "msgAudioUniqueOverlap", ""));
            }
        }
        private CNoteMultiPos FindRelatedObject(CNoteMultiPos note)
        {
            // A teacher note looks for its Fs object in the main-role list and then the normal
            // list. An Fs player looks for its teacher in the top-most list and then the normal
            // list. Any other type has no related object and gets null.
            CNoteMultiPos relatedNote = null;
            if (note is CNoteTeacher)
            {
                relatedNote = NoteEditUtility.FindRelatedFsObject(m_listMainRole, (CNoteTeacher)note);
                if (relatedNote == null)
                {
                    relatedNote = NoteEditUtility.FindRelatedFsObject(m_listNote, (CNoteTeacher)note);
                }
            }
            else if (note is CNoteFsPlayer)
            {
                relatedNote = NoteEditUtility.FindRelatedTeacher(m_listTopMost, (CNoteFsPlayer)note);
                if (relatedNote == null)
                {
                    relatedNote = NoteEditUtility.FindRelatedTeacher(m_listNote, (CNoteFsPlayer)note);
                }
            }
            return relatedNote;
        }
        private void AudioUniqueItem_Click(object sender, EventArgs e)
        {
            // Turns on audio for the current note and its related object, then turns it off on any
            // other overlapping note. The order matters: the pair is excluded from the overlap
            // scan because it is flagged first and skipped by identity.
            if (m_curEditNote is CNoteMultiPos)
            {
                if (m_curUndoMgr != null)
                {
                    m_curUndoMgr.CheckInUndo(1, null);
                }
                ((CNoteMultiPos)m_curEditNote).m_bUseAudio = true;
                // update related note
                CNoteMultiPos noteRelated = this.FindRelatedObject((CNoteMultiPos)m_curEditNote);
                if (noteRelated != null)
                {
                    noteRelated.m_bUseAudio = true;
                }
                // check other tracks
                this.CheckAudioUnique((CNoteMultiPos)m_curEditNote);
                if (this.FsPositionResetExecuted != null)
                {
                    this.FsPositionResetExecuted(this, new EventArgs());
                }         
            }
        }
        private void AudioCancelUniqueItem_Click(object sender, EventArgs e)
        {
            // Turns audio off for the current note and its related object. No overlap check is
            // needed because nothing gains audio.
            if (m_curEditNote is CNoteMultiPos)
            {
                if (m_curUndoMgr != null)
                {
                    m_curUndoMgr.CheckInUndo(1, null);
                }
                ((CNoteMultiPos)m_curEditNote).m_bUseAudio = false;
                // update related note
                CNoteMultiPos noteRelated = this.FindRelatedObject((CNoteMultiPos)m_curEditNote);
                if (noteRelated != null)
                {
                    noteRelated.m_bUseAudio = false;
                }
                if (this.FsPositionResetExecuted != null)
                {
                    this.FsPositionResetExecuted(this, new EventArgs());
                }
            }
        }
        private void AudioVolumeItem_Click(object sender, EventArgs e)
        {
            // Reuses the open volume form if there is one. The FormClosed handler clears the
            // field, so the next click builds a new form and wires its events again.
            if (m_frmAudioVolume == null)
            {
                m_frmAudioVolume = new FrmAudioVolume();
                m_frmAudioVolume.FormClosed += new FormClosedEventHandler(AudioVolume_FormClosed);
                m_frmAudioVolume.OnVolumeChanged += new EventHandler(OnAudioVolume_VolumeChanged);
            }
            // Puts the dialog at the bottom-right corner of this control.
            Point myPoint = this.PointToScreen(new Point(this.Width, this.Height));
            // Subtracts the form size from the control's bottom-right screen point, so the form's
            // own bottom-right corner lines up with the control's.
            myPoint.X -= m_frmAudioVolume.Width;
            myPoint.Y -= m_frmAudioVolume.Height;
            m_frmAudioVolume.Location = myPoint;
            m_frmAudioVolume.EnableControl(true);
            // Loads the current volume into the form before ShowDialog blocks. UpdateAudioVolume
            // needs m_frmAudioVolume to be set already.
            this.UpdateAudioVolume();
            m_frmAudioVolume.ShowDialog();
        }
        private void AudioVolume_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_frmAudioVolume = null;
        }
        public void CloseAudioVolume()
        {
            if (m_frmAudioVolume != null)
            {
                // Closing the form raises FormClosed, which sets m_frmAudioVolume back to null.
                m_frmAudioVolume.Close();
            }
        }
        public void EnableAudioVolume(bool bEnable)
        {
            if (m_frmAudioVolume != null)
            {
                m_frmAudioVolume.EnableControl(bEnable);
            }
        }
        private void UpdateAudioVolume()
        {
            CNoteObject noteObj = m_curEditNote;
            // With no current note, the first main-role note is used instead. CustomizeMenuVisible
            // and the volume-changed handler use the same fallback, so all three act on the same
            // note.
            if (noteObj == null && m_listMainRole.Count > 0)
            {
                noteObj = m_listMainRole[0];
            }
            if (noteObj is CNoteMultiPos && m_frmAudioVolume != null)
            {
                CNoteMultiPos noteMulti = (CNoteMultiPos)noteObj;
                m_frmAudioVolume.Volume = noteMulti.m_fAudioVolume;
            }
        }
        private void OnAudioVolume_VolumeChanged(object sender, EventArgs e)
        {
            CNoteObject noteObj = m_curEditNote;
            if (noteObj == null && m_listMainRole.Count > 0)
            {
                noteObj = m_listMainRole[0];
            }
            if (noteObj is CNoteMultiPos)
            {
                if (m_curUndoMgr != null)
                {
                    // Every volume change event checks in its own undo step before the value is
                    // written.
                    m_curUndoMgr.CheckInUndo(1, null);
                }
                CNoteMultiPos noteMulti = (CNoteMultiPos)noteObj;
                noteMulti.m_fAudioVolume = m_frmAudioVolume.Volume;
                // Looks up the related note in the same list order as FindRelatedObject, so the
                // paired teacher and Fs object keep the same volume.
                CNoteMultiPos noteRelated = null;
                // update related note
                if (noteMulti is CNoteTeacher)
                {
                    noteRelated = NoteEditUtility.FindRelatedFsObject(m_listMainRole, (CNoteTeacher)noteMulti);
                    if (noteRelated == null)
                    {
                        noteRelated = NoteEditUtility.FindRelatedFsObject(m_listNote, (CNoteTeacher)noteMulti);
                    }
                }
                else if (noteMulti is CNoteFsPlayer)
                {
                    noteRelated = NoteEditUtility.FindRelatedTeacher(m_listTopMost, (CNoteFsPlayer)noteMulti);
                    if (noteRelated == null)
                    {
                        noteRelated = NoteEditUtility.FindRelatedTeacher(m_listNote, (CNoteFsPlayer)noteMulti);
                    }
                }
                if (noteRelated != null)
                {
                    noteRelated.m_fAudioVolume = noteMulti.m_fAudioVolume;
                }
                if (this.FsPositionResetExecuted != null)
                {
                    this.FsPositionResetExecuted(this, new EventArgs());
                }
                // Marks the project dirty after the volume change, which the other menu commands
                // in this region do not do.
                m_IProject.SetProjectDirty();
            }
        }
        #endregion

        #region Override Function
        protected virtual void CustomizeMenuText()
        {
            // Picks resource strings by note type. With no current note, the generic property and
            // video-reset texts are used.
            if (m_curEditNote != null && m_curEditNote is CNoteImage)
            {
                this.ObjPropertyItem.Text = Lang.GetResource("NoteEditor", "ImageProperty", "");
            }
            else
            {
                this.ObjPropertyItem.Text = Lang.GetResource("NoteEditor", "ObjPropertyItem", "");
            }
            if (m_curEditNote != null && m_curEditNote is CNoteTeacher)
            {
                this.ResetTeacherPosition.Text = Lang.GetResource("NoteEditor", "ResetTeacherPosition", "");
            }
            else
            {
                this.ResetTeacherPosition.Text = Lang.GetResource("NoteEditor", "ResetVideoPosition", "");
            }
            // The layer-switch item offers the opposite layer: a theme background note shows the
            // switch-to-layout text, and any other note shows the switch-to-background text.
            if (m_curEditNote != null && m_curEditNote.m_bThemeBK)
            {
                this.SwitchObjLayerItem.Text = Lang.GetResource("NoteEditor", "SwitchToLayout", "");
            }
            else
            {
                this.SwitchObjLayerItem.Text = Lang.GetResource("NoteEditor", "SwitchToBK", "");
            }
        }
        protected virtual void CustomizeMenuVisible()
        {
            // The object-switch item is always hidden here. Subclasses can override this virtual
            // method to show it.
            this.VideoObjectItem.Visible = false;
            if (m_curEditNote is CNoteImage)
            {
                this.ChangePicItem.Visible = true;
                this.SaveAsPictureItem.Visible = true;
            }
            else
            {
                this.ChangePicItem.Visible = false;
                this.SaveAsPictureItem.Visible = false;
            }
            // Shows the fit command only for notes whose source size
            // HandleFitSlideResolutionItem_Click can read, namely image and multi-position notes.
            if (m_curEditNote != null && (m_curEditNote is CNoteImage || m_curEditNote is CNoteMultiPos))
            {
                this.FitSlideResolutionItem.Visible = true;
            }
            else
            {
                this.FitSlideResolutionItem.Visible = false;
            }
            // The original-aspect command is offered only for the two grid types.
            if (m_curEditNote != null && (m_curEditNote is CNoteFsGrid || m_curEditNote is CNoteTeacherGrid))
            {
                this.ChangeAspectRatioToOriginal.Visible = true;
            }
            else
            {
                this.ChangeAspectRatioToOriginal.Visible = false;
            }
            if (m_curEditNote != null &&
                (m_curEditNote is CNoteTeacher ||
                    m_curEditNote is CNoteVideo ||
                    m_curEditNote is CNoteVideoPlayer
                ))
            {
                this.ChromaKeyItem.Visible = true;
            }
            else
            {
                this.ChromaKeyItem.Visible = false;
            }

            // toggle Audio UNIQUE & Cancel Unique
            if (m_curEditNote is CNoteMultiPos)
            {
                CNoteMultiPos noteMulti = (CNoteMultiPos)m_curEditNote;
                if (noteMulti.m_bUseAudio)
                {
                    this.AudioUniqueItem.Visible = false;
                    this.AudioCancelUniqueItem.Visible = true;
                }
                else
                {
                    this.AudioUniqueItem.Visible = true;
                    this.AudioCancelUniqueItem.Visible = false;
                }
            }
            else
            {
                this.AudioUniqueItem.Visible = false;
                this.AudioCancelUniqueItem.Visible = false;
            }

            // audio volume menu item
            CNoteObject note = m_curEditNote;
            // Uses the same fallback to the first main-role note as UpdateAudioVolume, so the
            // volume item can appear with nothing selected.
            if (note == null && m_listMainRole.Count > 0)
            {
                note = m_listMainRole[0];
            }
            if (note != null && note is CNoteMultiPos)
            {
                this.AudioVolumeItem.Visible = true;
            }
            else
            {
                this.AudioVolumeItem.Visible = false;
            }

            // Fit-Mode
            if (m_curEditNote is CNoteBaseGrid)
            {
                // Ticks exactly one fit item, the one matching the grid's current method; none are
                // ticked if the method matches none of the three.
                this.FitModeItem.Visible = true;
                GridFitMethod fitMethod = ((CNoteBaseGrid)m_curEditNote).m_gfmFitMethod;
                this.FitWidthItem.Checked = (fitMethod == GridFitMethod.FitWidth);
                this.FitHeightItem.Checked = (fitMethod == GridFitMethod.FitHeight);
                this.StretchFitItem.Checked = (fitMethod == GridFitMethod.StretchFit);
            }
            else
            {
                this.FitModeItem.Visible = false;
            }

            // With no mode checker, the editor behaves as if it were in media edit mode and shows
            // the DalvoTro items.
            this.SelectTemplateItem.Visible = (m_IModeChecker == null || m_IModeChecker.IsMediaEditMode());
            this.TeacherVideoHideItem.Visible = (m_IModeChecker == null || m_IModeChecker.IsMediaEditMode());
            this.TeacherVideoShowItem.Visible = (m_IModeChecker == null || m_IModeChecker.IsMediaEditMode());
            this.DeleteTeacherKeyframeItem.Visible = (m_IModeChecker == null || m_IModeChecker.IsMediaEditMode());
            this.ResetTeacherPosition.Visible = (m_IModeChecker == null || m_IModeChecker.IsMediaEditMode());
            this.toolStripSeparator5.Visible = (m_IModeChecker == null || m_IModeChecker.IsMediaEditMode());
            // Unlike the items above, this one is hidden when there is no mode checker. It appears
            // only in theme edit mode and when IsSelObjSwitchAble allows it.
            this.SwitchObjLayerItem.Visible = (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode() && this.IsSelObjSwitchAble());
        }
        protected bool IsSelObjSwitchAble()
        {
            // Returns false with no current note, when any selected note in the normal list is a
            // CNoteGrid, or when the selection includes both theme background and normal notes.
            // Selections in the main-role and top-most lists are not counted.
            if (m_curEditNote == null)
            {
                return false;
            }
            int nThemeBkCount = 0;
            foreach (CNoteObject note in m_listThemeBK)
            {
                if (note.m_bSelected)
                {
                    nThemeBkCount++;
                }
            }
            int nMainObjCount = 0;
            foreach (CNoteObject note in m_listNote)
            {
                if (note.m_bSelected && note is CNoteGrid)
                {
                    return false;
                }
                if (note.m_bSelected)
                {
                    nMainObjCount++;
                }
            }
            // Both counts are non-negative, so the product is positive only when each list has at
            // least one selected note. For example, 2 background and 1 normal gives 2, which means
            // false, while 0 and 3 gives 0, which means true.
            if (nMainObjCount * nThemeBkCount > 0)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Mouse Event

        #region Logic of Mouse Down
        private void HandleMouseDownOnEmpty(MouseEventArgs mouseDownEvent)
        {
            // In DalvoTro theme-modified mode, a click on empty space only clears the selection and
            // never starts a drag-select rectangle.
            if (m_IModeChecker != null && m_IModeChecker.IsDalvoTroThemeModifiedMode())
            {
                UnSelectAll();
                return;
            }
            // Holding Ctrl or Shift keeps the current selection, so the drag rectangle adds to it.
            if (!NoteEditUtility.IsCtrlKeyDown() && !NoteEditUtility.IsShiftKeyDown())
            {
                UnSelectAll();
            }
            NoteEditLog.WriteLog("Act: Edit Area Drag Select, Begin (" + mouseDownEvent.X.ToString() + ", " + mouseDownEvent.Y.ToString() + ")");
            m_EditMode = BaseEditWndEditMode.Edit_DragSel;
            // Begin and end both start at the click point, so the drag rectangle is empty until
            // the mouse moves.
            m_nDragSelBeginX = mouseDownEvent.X;
            m_nDragSelBeginY = mouseDownEvent.Y;
            m_nDragSelEndX = mouseDownEvent.X;
            m_nDragSelEndY = mouseDownEvent.Y;
        }
        private CNoteObject GetObjectByTotalIndex(int nObjIndex)
        {
            // Treats the four lists as one sequence: theme background, then main role, then
            // normal, then top-most. For example, with counts 2, 1, 3 and 2, index 4 maps to
            // m_listNote[1] and index 6 maps to m_listTopMost[0]. The index must be below the
            // combined count.
            if (nObjIndex < m_listThemeBK.Count)
            {
                return m_listThemeBK[nObjIndex];
            }
            else if (nObjIndex < m_listThemeBK.Count + m_listMainRole.Count)
            {
                return m_listMainRole[nObjIndex - m_listThemeBK.Count];
            }
            else if (nObjIndex < m_listThemeBK.Count + m_listMainRole.Count + m_listNote.Count)
            {
                return m_listNote[nObjIndex - m_listThemeBK.Count - m_listMainRole.Count];
            }
            else
            {
                return m_listTopMost[nObjIndex - m_listThemeBK.Count - m_listMainRole.Count - m_listNote.Count];
            }
        }
        private void HandleMouseDownOnObj(int nObjIndex, Point pt, MouseEventArgs mouseDownEvent)
        {
            // Resets the per-press flags, so nothing from an earlier press carries over.
            m_bMouseEverMove = false;
            m_bMouseDownOnSelObj = false;

            // A Ctrl-click never clears the existing selection. This does not apply in the DalvoTro
            // theme-modified mode, where a Ctrl-click acts like a plain click.
            if (NoteEditUtility.IsCtrlKeyDown() &&
                !(m_IModeChecker != null && m_IModeChecker.IsDalvoTroThemeModifiedMode()))
            {
                // A Ctrl-press on an already selected object, away from any handle, is flagged so
                // later mouse handling can tell it apart from a Ctrl-click that adds to the
                // selection.
                if ((m_handleType == TypeOfHandle.None) && GetObjectByTotalIndex(nObjIndex).m_bSelected)
                {
                    // Mouse down on selected object in Multi-Select
                    NoteEditLog.WriteLog("Act: Edit Area MouseDown on Object selected in Multi-Select");
                    m_bMouseDownOnSelObj = true;
                }
            }
            else
            {
                NoteEditLog.WriteLog("Act: Edit Area Select Object");
                // The first three branches keep the selection. This applies to a left press on a
                // resize handle (handle types ordered at or below OnBottomRight), a right press on
                // any handle other than text, and a right press on the text area of a box the text
                // editor owns. In those cases a drag or context menu acts on the whole current
                // selection. Any other press clears the selection first.
                if (mouseDownEvent.Button == MouseButtons.Left && m_handleType <= TypeOfHandle.OnBottomRight && GetObjectByTotalIndex(nObjIndex).m_bSelected)
                {
                    // Mouse down on selected object's handle
                }
                else if (mouseDownEvent.Button == MouseButtons.Right && m_handleType != TypeOfHandle.None && m_handleType != TypeOfHandle.OnText && GetObjectByTotalIndex(nObjIndex).m_bSelected)
                {
                    // Right-Mouse-Down on selected object's handle
                }
                else if (mouseDownEvent.Button == MouseButtons.Right && m_handleType == TypeOfHandle.OnText && GetObjectByTotalIndex(nObjIndex).m_bSelected && m_TextEditor.IsOwned(GetObjectByTotalIndex(nObjIndex)))
                {
                    // Right-Mouse-Down on empty area of textbox
                }
                else
                {
                    // Mouse down on non-selected object
                    UnSelectAll();
                }
            }
            // The pressed object always ends up selected and current, whichever branch ran above.
            GetObjectByTotalIndex(nObjIndex).m_bSelected = true;
            m_curEditNote = GetObjectByTotalIndex(nObjIndex);
            m_lMouseDownX = pt.X;
            m_lMouseDownY = pt.Y;
            // Rebuilds the snapshot of duplicates of every selected note, in the same list order
            // as GetObjectByTotalIndex. This keeps the state at mouse-down for later mouse
            // handling.
            m_listOriginalNote.Clear();
            // Theme background notes are copied only in theme edit mode, so outside that mode
            // their selection is left out of the snapshot.
            if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode())
            {
                foreach (CNoteObject note in m_listThemeBK)
                {
                    if (note.m_bSelected)
                    {
                        m_listOriginalNote.Add(note.Duplicate());
                    }
                }
            }
            foreach (CNoteObject note in m_listMainRole)
            {
                if (note.m_bSelected)
                {
                    m_listOriginalNote.Add(note.Duplicate());
                }
            }
            foreach (CNoteObject note in m_listNote)
            {
                if (note.m_bSelected)
                {
                    m_listOriginalNote.Add(note.Duplicate());
                }
            }
            foreach (CNoteObject note in m_listTopMost)
            {
                if (note.m_bSelected)
                {
                    m_listOriginalNote.Add(note.Duplicate());
                }
            }
        }

        #endregion

        #endregion
    }
}
