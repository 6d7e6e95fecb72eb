/*
 * Implements BaseEditWnd's edit commands that add, delete, copy and paste note objects across its
 * four note lists (m_listTopMost, m_listNote, m_listMainRole, m_listThemeBK) and its animation
 * list m_listAni, plus a few static helpers for parsing and pasting. Copy writes the selected
 * notes, and the animations that act on them, as XML to the clipboard under a private format.
 * Paste reads that back, or plain text, an image or a file list. It moves referenced media files
 * into the project's working folders, shifts notes to the current time and nudges notes that
 * overlap. Media notes keep only a file name in m_strFilePath, with the folder in
 * m_strReferencePath, and new files get a numbered name until the name is free. Commands started
 * from the menu or an add mode check in an undo step before they change the lists, and raise
 * OnNoteAdd or OnNoteRemove afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using NoteEditEngine;
using NoteEditEngine.Notes;
using BasicUtility;
using static NoteEditEngine.NoteEditApi;
using System.Xml;

namespace NoteEditEngine
{
    /// <summary>
    /// Basic control that implements basic edit procedures
    /// </summary>
    public partial class BaseEditWnd : UserControl
    {
        /// <summary>
        /// Reads every "chromakeyinfo" child of xmlNode into a new array: the key colour is parsed
        /// as base-16 text, and both tolerances are parsed as decimal. When there are no such
        /// children, both ref arguments keep the values the caller passed in, and "colorspace" is
        /// not read at all.
        /// </summary>
        public static void ParseChromaKeyInfo(XmlElement xmlNode, ref ChromaKeyInfo[] arrayChromaKeyInfo, ref int nChromaKeyColorSpaceType)
        {
            XmlNodeList xmlInfoList = xmlNode.SelectNodes("chromakeyinfo");
            if (xmlInfoList.Count > 0)
            {
                arrayChromaKeyInfo = new ChromaKeyInfo[xmlInfoList.Count];
            }

            for (int colorIndex = 0; colorIndex < xmlInfoList.Count; ++colorIndex)
            {
                XmlElement xmlChromaKeyInfoNode = (XmlElement)xmlInfoList.Item(colorIndex);
                arrayChromaKeyInfo[colorIndex].nChromaKey = Convert.ToInt32(xmlChromaKeyInfoNode.GetAttribute("chromakey"), 16);
                arrayChromaKeyInfo[colorIndex].nTolerance = Convert.ToInt32(xmlChromaKeyInfoNode.GetAttribute("chromatolerance"));
                arrayChromaKeyInfo[colorIndex].nHueTolerance = Convert.ToInt32(xmlChromaKeyInfoNode.GetAttribute("Huetolerance"));
            }
            if (xmlInfoList.Count > 0)
            {
                nChromaKeyColorSpaceType = Convert.ToInt32(xmlNode.GetAttribute("colorspace"));
            }
        }

        /// <summary>
        /// Returns the first CNoteTeacher in list order, or null when the list has none.
        /// </summary>
        public static CNoteTeacher FindTeacherVideo(List<CNoteObject> listNote)
        {
            foreach (CNoteObject note in listNote)
            {
                if (note is CNoteTeacher)
                    return (CNoteTeacher)note;
            }
            return null;
        }

        /// <summary>
        /// Switching mode always clears the selection, notifies OnNoteSelectChange and closes the
        /// audio volume control first. The two add modes are one-shot: they drop straight back to
        /// Edit_Normal and run their import at once, so the window never stays in them.
        /// </summary>
        public void SetEditMode(BaseEditWndEditMode EditMode)
        {
            m_EditMode = EditMode;
            UnSelectAll();
            if (OnNoteSelectChange != null)
            {
                EventArgs e = new EventArgs();
                OnNoteSelectChange(this, e);
            }
            CloseAudioVolume();

            if (m_EditMode == BaseEditWndEditMode.Edit_AddNoteImage)
            {
                m_EditMode = BaseEditWndEditMode.Edit_Normal;
                this.Cursor = Cursors.Default;
                OpenImageDialog.FileName = "";
                OpenImageDialog.Title = Lang.GetResource("FrmMedia", "ImageToolDialogTitle", "");
                // Cancelling the dialog returns before the undo check-in, so a cancelled import
                // leaves no undo step behind.
                DialogResult dlgResult = OpenImageDialog.ShowDialog();
                if (dlgResult != DialogResult.OK)
                    return;

                if (m_curUndoMgr != null)
                    m_curUndoMgr.CheckInUndo((int)IUndoMgr.ACT_TYPE.ACT_NEW_OBJECT, null);

                Bitmap bmp = new Bitmap(OpenImageDialog.FileName);
                Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
                // Centres the image only when it is smaller than m_sizeSrc in both directions;
                // otherwise it stays at the origin and AddImage pulls it back inside. Example: a
                // 400x300 image on 1280x720 lands at (440, 210).
                if (m_sizeSrc.Width > rect.Width && m_sizeSrc.Height > rect.Height)
                {
                    rect.X = (m_sizeSrc.Width - rect.Width) / 2;
					rect.Y = (m_sizeSrc.Height - rect.Height) / 2;
                }
                AddImage(bmp, rect, true);
            }
            else if (m_EditMode == BaseEditWndEditMode.Edit_AddNoteVideo)
            {
                m_EditMode = BaseEditWndEditMode.Edit_Normal;
                this.Cursor = Cursors.Default;

                string strSrcVideoPath = "";
                string strVideoThumbnailPath = "";
                int nSrcWidth = 0, nSrcHeight = 0;
                int nDuration = 0;
                Bitmap ThumbnailBmp = null;
                // The project fills in the path, size, duration and thumbnail; a false return
                // means the user made no choice.
                if (!m_IProject.SelectVideoToImport(ref strSrcVideoPath, ref nSrcWidth, ref nSrcHeight, ref nDuration, ref ThumbnailBmp, ref strVideoThumbnailPath))
                    return;

	            Form mainForm = this.ParentForm;
	            // The main form is disabled while the copy runs and then restored to its earlier
	            // state, not forced back on, and the status window is closed, even if File.Copy
	            // throws.
	            bool bEnabled = mainForm.Enabled;
	            mainForm.Enabled = false;

	            // The status window is shown and refreshed before the blocking copy so that it
	            // paints while the UI thread is busy.
	            FrmStatus frmStatus = new FrmStatus(Lang.GetResource("NoteEditor", "ImportingVideo", ""), true);
	            frmStatus.Show();
	            frmStatus.Refresh();
	            try
	            {
	            if (m_curUndoMgr != null)
		            m_curUndoMgr.CheckInUndo((int)IUndoMgr.ACT_TYPE.ACT_NEW_OBJECT, null);

                UnSelectAll();
                CNoteVideo pNoteVideo = new CNoteVideo(m_IProject.GetWorkingPath() + m_strReferencePath);
	            pNoteVideo.m_bSelected = true;
	            pNoteVideo.m_nStartTime = m_nCurPos;
                // The clip is cut off at m_nStopPos. Example: cur 1000, duration 5000, stop 4000
                // gives an end of 4000 instead of 6000.
                pNoteVideo.m_nEndTime = Math.Min(m_nCurPos + nDuration, m_nStopPos);
	            pNoteVideo.m_nSrcEndPos = nDuration;
	            // Zero when the whole clip fits, otherwise negative by the part cut off; in the
	            // example above it is 4000 - 6000 = -2000.
	            pNoteVideo.m_nSrcTailOffset = pNoteVideo.m_nEndTime - (m_nCurPos + nDuration);
	            if (!Directory.Exists(pNoteVideo.m_strReferencePath))
		            Directory.CreateDirectory(pNoteVideo.m_strReferencePath);
                
                string strExt = strSrcVideoPath;
                string strFileName = "video";
                // The copy is named "video" plus the source's extension. When that name is taken,
                // "video(0)", "video(1)" and so on are tried in turn, so File.Copy never meets an
                // existing file.
                string strDestStamp = pNoteVideo.m_strReferencePath + "\\" + strFileName + Path.GetExtension(strExt);
	            int nDupIndex = 0;
	            while (File.Exists(strDestStamp))
                {
                    strDestStamp = pNoteVideo.m_strReferencePath + "\\" + strFileName + "(" + nDupIndex + ")" + Path.GetExtension(strExt);
                    ++nDupIndex;
                }
                File.Copy(strSrcVideoPath, strDestStamp);
                
                // Only the bare name is stored; the folder stays in m_strReferencePath.
                pNoteVideo.m_strFilePath = Path.GetFileName(strDestStamp);
                pNoteVideo.m_nSrcWidth = nSrcWidth;
                pNoteVideo.m_nSrcHeight = nSrcHeight;
                pNoteVideo.m_nVideoDuration = nDuration;
                pNoteVideo.m_bmpThumbnail = ThumbnailBmp;
                pNoteVideo.m_rcRect = GetDefaultInsertedVideoPos(pNoteVideo);
                m_curEditNote = pNoteVideo;
	            // Videos always go into m_listNote, even in theme edit mode, unlike images added
	            // through AddImage.
	            m_listNote.Add(m_curEditNote);
	            Invalidate();

	            if (OnNoteAdd != null)
	            {
		            EventArgs e = new EventArgs();
		            OnNoteAdd(this, e);
	            }
	            // OnNoteAdd fires first, then the video-specific OnNoteVideoAdd.
	            if (OnNoteVideoAdd != null)
		            OnNoteVideoAdd(this, new EventArgs());

	            }
	            finally
	            {
                mainForm.Enabled = bEnabled;
	            frmStatus.Close();           
	            }
            }
            else if (m_EditMode == BaseEditWndEditMode.Edit_Normal)
                this.Cursor = Cursors.Default;
            else
                this.Cursor = m_SmallCross;
            Invalidate();
        }

        // copied note list
        public void SetCopyBuffList(List<CNoteObject> listCopyBuffList)
        {
            // Stores the caller's list object itself, so CopyCurNote and PasteNote fill and read
            // that same shared list.
            m_listCopiedNote = listCopyBuffList;
        }

        /// <summary>
        /// True as soon as one selected note is not a teacher, full-screen player, video player or
        /// grid note, since those kinds are never deleted.
        /// </summary>
        private bool IsRemoveable(List<CNoteObject> listNote)
        {
            foreach (CNoteObject note in listNote)
            {
                if (!note.m_bSelected)
                    continue;

                if (note as CNoteTeacher != null)
                    continue;

                if (note as CNoteFsPlayer != null)
                    continue;

                if (note as CNoteVideoPlayer != null)
                    continue;

                if (note as CNoteBaseGrid != null)
                    continue;
                return true;
            }
            return false;
        }

        // for SimpleListMenu
        public bool IsRemoveable() // for main menu editable checking
        {
            // In the DalvoTro theme-modified mode nothing may be deleted. Otherwise the four lists
            // are checked in order, and the check stops at the first hit.
            if (m_IModeChecker != null && m_IModeChecker.IsDalvoTroThemeModifiedMode())
                return false;
            return (IsRemoveable(m_listTopMost) ||
                    IsRemoveable(m_listNote) ||
                    IsRemoveable(m_listMainRole) ||
                    IsRemoveable(m_listThemeBK));
        }

        private void RemoveCurNote(List<CNoteObject> listNote, bool bCur)
        {
            // The selected notes are collected first, because removing from listNote while
            // enumerating it would throw.
            List<CNoteObject> listDel = new List<CNoteObject>();
            foreach (CNoteObject obj in listNote)
            {
                if (obj.m_bSelected)
                    listDel.Add(obj);
            }
            foreach (CNoteObject obj in listDel)
            {
                // Protected kinds are not deleted: a message is shown for each one and the note is
                // deselected, so it stays in the list.
                if (obj as CNoteTeacher != null)
                {
                    MessageBox.Show(Lang.GetResource("NoteEditor", "msgNotAllowCutOrDeleteTeacherObj", ""));
                    obj.m_bSelected = false;
                    continue;
                }
                if (obj as CNoteFsPlayer != null)
                {
                    MessageBox.Show(Lang.GetResource("NoteEditor", "msgNotAllowCutOrDeleteDalvoTroObj", ""));
                    obj.m_bSelected = false;
                    continue;
                }
                if (obj as CNoteVideoPlayer != null)
                {
                    MessageBox.Show(Lang.GetResource("NoteEditor", "msgNotAllowCutOrDeleteVideoPlayerObj", ""));
                    obj.m_bSelected = false;
                    continue;
                }
                if (obj as CNoteTeacherGrid != null)
                {
                    MessageBox.Show(Lang.GetResource("NoteEditor", "msgNotAllowCutOrDeleteTeacherObj", ""));
                    obj.m_bSelected = false;
                    continue;
                }
                if (obj as CNoteFsGrid != null)
                {
                    MessageBox.Show(Lang.GetResource("NoteEditor", "msgNotAllowCutOrDeleteDalvoTroObj", ""));
                    obj.m_bSelected = false;
                    continue;
                }
                
                // Drops every animation that acts on the deleted note. The loop runs backwards so
                // that RemoveAt does not shift entries not yet checked.
                for (int i = m_listAni.Count - 1; i >= 0; --i)
                {
                    Animation ani = m_listAni[i];
                    if (ani.ActObject == obj)
                        m_listAni.RemoveAt(i);
                }
                listNote.Remove(obj);
            }
            listDel.Clear();
        }

        /// <summary>
        /// Does nothing unless a note is current. Each of the four lists is swept, then
        /// m_curEditNote is cleared even if protected notes stayed behind.
        /// </summary>
        public void RemoveCurNote(bool bCut = false)
        {
            if (m_curEditNote != null)
            {
                RemoveCurNote(m_listTopMost, bCut);
                RemoveCurNote(m_listNote, bCut);
                RemoveCurNote(m_listMainRole, bCut);
                RemoveCurNote(m_listThemeBK, bCut);
                m_curEditNote = null;
                Invalidate();
                if (OnNoteRemove != null)
                    OnNoteRemove(this, new EventArgs());
            }
        }
        
        private bool IsCopyable(List<CNoteObject> listNote)
        {
            foreach (CNoteObject note in listNote)
            {
                if (!note.m_bSelected)
                    continue;
                // Multi-position notes can only be copied when they are plain videos, so teacher
                // and player objects are excluded, as are grids. CopyCurNote uses the same filter.
                if (note as CNoteMultiPos != null && note as CNoteVideo == null)
                    continue;
                if (note as CNoteBaseGrid != null)
                    continue;
                return true;
            }
            return false;
        }

        // for SimpleListMenu
        public bool IsCopyable() // for main menu editable checking
        {
            if (m_IModeChecker != null && m_IModeChecker.IsDalvoTroThemeModifiedMode())
                return false;
            return IsCopyable(m_listTopMost) ||
                   IsCopyable(m_listNote) ||
                   IsCopyable(m_listMainRole) ||
                   IsCopyable(m_listThemeBK);
        }

        /// <summary>
        /// Appends the copyable selected notes in list order; the caller clears the buffer
        /// beforehand.
        /// </summary>
        private void CopyCurNote(List<CNoteObject> listNote)
        {
            foreach (CNoteObject note in listNote)
            {
                if (!note.m_bSelected)
                    continue;
                if (note as CNoteMultiPos != null && note as CNoteVideo == null)
                    continue;
                if (note as CNoteBaseGrid != null)
                    continue;
                m_listCopiedNote.Add(note);
            }
        }
        /// <summary>
        /// Needs a current note. The buffer is filled only while the XML is built and is emptied
        /// again at the end, so after a copy the clipboard is the only place the notes are kept.
        /// </summary>
        public void CopyCurNote()
        {
            if (m_curEditNote != null)
            {
                m_listCopiedNote.Clear();
                CopyCurNote(m_listTopMost);
                CopyCurNote(m_listNote);
                CopyCurNote(m_listMainRole);
                CopyCurNote(m_listThemeBK);

                
                Clipboard.Clear();
                
                XmlDocument xmlDoc = new XmlDocument();
                //创建XML说明次，指定 XML 版本和字符编码:
                XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmldecl);
                XmlElement xmlNoteListRoot = xmlDoc.CreateElement("objects");
                // The writing application's product version is stored on the root element as
                // "ver".
                xmlNoteListRoot.SetAttribute("ver", Application.ProductVersion);
                xmlDoc.AppendChild(xmlNoteListRoot);
                DumpNoteToXml(xmlDoc, m_listCopiedNote, xmlNoteListRoot, true, false);
                if (m_listAni != null)
                {
                    List<Animation> listAni = new List<Animation>();
                    foreach (Animation ani in m_listAni)
                    {
                        // Only animations whose acting object is among the copied notes go along,
                        // so every pasted animation has its target in the same data.
                        if (m_listCopiedNote.IndexOf(ani.ActObject) >= 0)
                            listAni.Add(ani);
                    }
                    XmlElement xmlAniListRoot = xmlDoc.CreateElement("animations");
                    xmlNoteListRoot.AppendChild(xmlAniListRoot);
                    NoteEditUtility.DumpAniToXml(xmlDoc, listAni, m_listCopiedNote, xmlAniListRoot);
                }
                // A private clipboard format name; PasteNote looks for this exact name.
                Clipboard.SetData("NoteEditEngine_NoteList", xmlDoc.OuterXml);

                m_listCopiedNote.Clear();
            }
        }

        /// <summary>
        /// Copy must come first: RemoveCurNote takes the notes and their animations out of the
        /// lists, and they could not be serialized afterwards.
        /// </summary>
        public void CutCurNote()
        {
            CopyCurNote();
            RemoveCurNote(true);
        }

        private void CutNoteItem_Click(object sender, EventArgs e)
        {
            // While inline text is being edited, the command goes to the text editor as the
            // matching key stroke rather than acting on notes.
            if (m_TextEditor.IsEditing())
            {
                m_TextEditor.HandleKeyDown(Keys.Control | Keys.X);
                Invalidate();   // because context menu handles no key event. so we need to force it to update here.
                return;
            }

            if (m_curUndoMgr != null)
                m_curUndoMgr.CheckInUndo((int)IUndoMgr.ACT_TYPE.ACT_NEW_OBJECT, null);
            // Cut and Delete check in an undo step here; Copy changes nothing and Paste checks in
            // its own step inside PasteNote.
            CutCurNote();
        }
        private void CopyNoteItem_Click(object sender, EventArgs e)
        {
            if (m_TextEditor.IsEditing())
            {
                m_TextEditor.HandleKeyDown(Keys.Control | Keys.C);
                Invalidate();   // because context menu handles no key event. so we need to force it to update here.
                return;
            }
            CopyCurNote();
        }
        private void PasteNoteItem_Click(object sender, EventArgs e)
        {
            if (m_TextEditor.IsEditing())
            {
                m_TextEditor.HandleKeyDown(Keys.Control | Keys.V);
                Invalidate();   // because context menu handles no key event. so we need to force it to update here.
                return;
            }
            PasteNote();
        }

        private void RemoveNoteItem_Click(object sender, EventArgs e)
        {
            if (m_TextEditor.IsEditing())
            {
                m_TextEditor.HandleKeyDown(Keys.Delete);
                Invalidate();   // because context menu handles no key event. so we need to force it to update here.
                return;
            }
            if (m_curUndoMgr != null)
                m_curUndoMgr.CheckInUndo((int)IUndoMgr.ACT_TYPE.ACT_NEW_OBJECT, null);
            RemoveCurNote();
        }

        /// <summary>
        /// True when some note visible at the current time (start &lt;= m_nCurPos &lt; end) sits
        /// exactly at rcRect at that time. Theme background notes count only in theme edit mode.
        /// </summary>
        private bool RectEqualToNote(Area rcRect)
        {
            foreach (var note in m_listNote)
            {
                if (note.m_nStartTime <= m_nCurPos && m_nCurPos < note.m_nEndTime)
                    if (rcRect.Equals(note.GetObjPosition(m_nCurPos)))
                        return true;
            }

            if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode())
            {
                foreach (var note in m_listThemeBK)
                {
                    if (note.m_nStartTime <= m_nCurPos && m_nCurPos < note.m_nEndTime)
                        if (rcRect.Equals(note.GetObjPosition(m_nCurPos)))
                            return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Dispatches each note by kind to the helper that moves its file into the current project
        /// folders. Images use the image folder and the other kinds use the general reference
        /// folder; other note kinds are left as they are.
        /// </summary>
        public static void CheckPastedObject(List<CNoteObject> listNote, string strCurReferencePath, string strCurImgReferencePath)
        {
            foreach (CNoteObject note in listNote)
            {
                if (note as CNoteImage != null)
                {
                    CheckPastedImage((CNoteImage)note, strCurImgReferencePath);
                }
                else if (note as CNoteVideo != null || note as CNoteVideoPlayer != null)
                {
                    CheckPastedVideo((CNoteMultiPos)note, strCurReferencePath);
                }
                else if (note as CNoteTeacher != null)
                {
                    CheckPastedTeacher((CNoteMultiPos)note, strCurReferencePath);
                }
                else if (note as CNoteFsPlayer != null)
                {
                    CheckPastedFsObject((CNoteMultiPos)note, strCurReferencePath);
                }
            }
        }

        /// <summary>
        /// m_strFilePath may hold a full path to an existing file or just a name under
        /// m_strReferencePath; both cases are turned into a source path. If that file is in another
        /// folder, it is copied in as "image.png", "image(0).png", … and both fields are moved to
        /// the new place; otherwise only the name is kept.
        /// </summary>
        public static void CheckPastedImage(CNoteImage noteImage, string strCurReferencePath)
        {
            string strSrcPath;
            if (File.Exists(noteImage.m_strFilePath))
                strSrcPath = noteImage.m_strFilePath;
            else
                strSrcPath = noteImage.m_strReferencePath + "\\" + noteImage.m_strFilePath;
            // A plain string comparison of folder paths, so the same folder written differently
            // also counts as another folder and causes a copy.
            if (Path.GetDirectoryName(strSrcPath) != strCurReferencePath)
            {
                if (!Directory.Exists(strCurReferencePath))
                    Directory.CreateDirectory(strCurReferencePath);
                string strFileName = "image";
                string strDestPath = strCurReferencePath + "\\" + strFileName + ".png";
                int nDupIndex = 0;
                while (File.Exists(strDestPath))
                {
                    strDestPath = strCurReferencePath + "\\" + strFileName + "(" + nDupIndex + ")" + ".png";
                    ++nDupIndex;
                }
                File.Copy(strSrcPath, strDestPath);
                noteImage.m_strFilePath = Path.GetFileName(strDestPath);
                noteImage.m_strReferencePath = strCurReferencePath;
            }
            else
            {
                noteImage.m_strFilePath = Path.GetFileName(strSrcPath);
            }
        }

        /// <summary>
        /// Works like CheckPastedImage, but the copy is always given the ".wmv" extension, whatever
        /// the source file's extension is.
        /// </summary>
        public static void CheckPastedVideo(CNoteMultiPos noteVideo, string strCurReferencePath)
        {
            string strSrcPath;
            if (File.Exists(noteVideo.m_strFilePath))
                strSrcPath = noteVideo.m_strFilePath;
            else
                strSrcPath = noteVideo.m_strReferencePath + "\\" + noteVideo.m_strFilePath;
            if (Path.GetDirectoryName(strSrcPath) != strCurReferencePath)
            {
                if (!Directory.Exists(strCurReferencePath))
                    Directory.CreateDirectory(strCurReferencePath);
                string strFileName = "video";
                string strDestPath = strCurReferencePath + "\\" + strFileName + ".wmv";
                int nDupIndex = 0;
                while (File.Exists(strDestPath))
                {
                    strDestPath = strCurReferencePath + "\\" + strFileName + "(" + nDupIndex + ")" + ".wmv";
                    ++nDupIndex;
                }
                File.Copy(strSrcPath, strDestPath);
                noteVideo.m_strFilePath = Path.GetFileName(strDestPath);
                noteVideo.m_strReferencePath = strCurReferencePath;
            }
            else
            {
                noteVideo.m_strFilePath = Path.GetFileName(strSrcPath);
            }
        }

        /// <summary>
        /// Both branches only cut the path down to its file name; teacher files are never copied.
        /// </summary>
        public static void CheckPastedTeacher(CNoteMultiPos noteTeacher, string strCurReferencePath)
        {
            string strSrcPath = noteTeacher.m_strFilePath;
            if (Path.GetDirectoryName(strSrcPath) != strCurReferencePath)
            {
                noteTeacher.m_strFilePath = Path.GetFileName(strSrcPath);
            }
            else
            {
                noteTeacher.m_strFilePath = Path.GetFileName(strSrcPath);
            }
        }

        /// <summary>
        /// Files from another folder are left with their path unchanged; only files already in
        /// strCurReferencePath are cut down to their name.
        /// </summary>
        public static void CheckPastedFsObject(CNoteMultiPos noteFsObject, string strCurReferencePath)
        {
            string strSrcPath = noteFsObject.m_strFilePath;
            if (Path.GetDirectoryName(strSrcPath) != strCurReferencePath)
            {
                return;
            }
            else
            {
                noteFsObject.m_strFilePath = Path.GetFileName(strSrcPath);
            }
        }

        /// <summary>
        /// Clipboard kinds are tried in a fixed order: text, then image, then a file list, then
        /// this engine's own note XML. Only the first kind found is pasted.
        /// </summary>
        public void PasteNote()
        {
            // In the DalvoTro theme-modified mode the only paste allowed is text into one selected
            // shape, and the undo step is checked in only when that happens.
            if (m_IModeChecker != null && m_IModeChecker.IsDalvoTroThemeModifiedMode())
            {
                if (Clipboard.ContainsText(TextDataFormat.Text) || Clipboard.ContainsText(TextDataFormat.UnicodeText))
                {
                    string strText = Clipboard.GetText();
                    // "\r\n" must be replaced before a lone "\r", or each Windows line break would
                    // turn into two; for example "a\r\nb\rc" becomes "a\nb\nc".
                    strText = strText.Replace("\r\n", "\n");
                    strText = strText.Replace("\r", "\n");
                    if (m_curEditNote is CNoteShape && IsMultiSel() == false)
                    {
                        if (m_curUndoMgr != null)
                            m_curUndoMgr.CheckInUndo((int)IUndoMgr.ACT_TYPE.ACT_NEW_OBJECT, null);
                        CNoteShape noteShape = (CNoteShape)m_curEditNote;
                        noteShape.m_ntNoteText.m_strText = strText;
                        ShowTxtEdit(true);
                    }
                }
                return;
            }
            // Outside that mode the undo step is checked in before anything is known, even if
            // nothing ends up pasted.
            if (m_curUndoMgr != null)
                m_curUndoMgr.CheckInUndo((int)IUndoMgr.ACT_TYPE.ACT_NEW_OBJECT, null);
            if (Clipboard.ContainsText(TextDataFormat.Text) || Clipboard.ContainsText(TextDataFormat.UnicodeText))
            {
                string strText = Clipboard.GetText();
                strText = strText.Replace("\r\n", "\n");
                strText = strText.Replace("\r", "\n");
                // Text replaces the text of one selected shape; with no shape or a multi-selection
                // it becomes a new text note.
                if (m_curEditNote is CNoteShape && IsMultiSel() == false)
                {
                    CNoteShape noteShape = (CNoteShape)m_curEditNote;
                    noteShape.m_ntNoteText.m_strText = strText;
                    ShowTxtEdit(true);
                }
                else
                {
                    AddText(strText);
                }
            }
            else if (Clipboard.ContainsImage() && m_IProject.CanAddImage())
            {
                Image img = Clipboard.GetImage();
                if (img as Bitmap != null)
                {
                    // AddImage disposes the bitmap it is given, so it gets a clone rather than the
                    // clipboard image.
                    Bitmap bmp = (Bitmap)img.Clone();
                    Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
                    AddImage(bmp, rect);
                }
            }
            else if (Clipboard.ContainsFileDropList() && m_IProject.CanAddImage())
            {
                int x = 0, y = 0;
                bool bTrue = true;
                // Each file is loaded as a bitmap and the images cascade 20 px apart. Only the
                // first one clears the selection, so all pasted images end up selected. Files that
                // fail to load are logged and skipped, and because the offset moves only after a
                // successful load they leave no gap.
                foreach (String s in Clipboard.GetFileDropList())
                {
                    try
                    {
                        Bitmap bmp = new Bitmap(s);
                        Rectangle rect = new Rectangle(x, y, bmp.Width, bmp.Height);
                        x += 20;
                        y += 20;
                        AddImage(bmp, rect, bTrue);
                        bTrue = false;
                    }
                    catch (Exception e)
                    {
                        NoteEditLog.WriteLog("Exception: Clipboard FileDropList paste: " + e.Message);
                    }
                }
            }
            else
            {
                List<Animation> listAni = new List<Animation>();
                if (Clipboard.ContainsData("NoteEditEngine_NoteList"))
                {
                    Object value = Clipboard.GetData("NoteEditEngine_NoteList");
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, the XML from the clipboard cannot make the loader fetch
                    // external resources.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml((String)value);
                    List<CNoteObject> listTopMost = new List<CNoteObject>();
                    // listTopMost is passed for all three special lists, so top-most, main-role
                    // and theme notes are all gathered there and then appended after the ordinary
                    // notes.
                    ParseXmlToNote(xmlDoc, m_listCopiedNote, listTopMost, listTopMost, listTopMost, 
                        m_IProject.GetWorkingPath() + ReferencePath,
                        m_IProject.GetWorkingPath() + ImgReferencePath, "");
                    foreach (CNoteObject note in listTopMost)
                        m_listCopiedNote.Add(note);

                    XmlNodeList xmlAniNodeList = xmlDoc.SelectNodes("objects/animations/animation");
                    NoteEditUtility.ParserXmlToAni(xmlAniNodeList, xmlDoc, listAni, m_listCopiedNote);
                }
                // If the clipboard held no note data, whatever m_listCopiedNote already contains
                // is pasted.
                if (m_listCopiedNote.Count > 0)
                {
                    UnSelectAll();

                    foreach (CNoteObject obj in m_listCopiedNote)
                    {
                        CNoteObject note = obj; // note will be duplicate
                        // Each pasted note moves 20 px right and down until it no longer sits
                        // exactly on a visible note, so repeated pastes cascade instead of
                        // stacking.
                        while (RectEqualToNote((Area)note.m_rcRect))
                            HandleObjMove(note, 20, 20);
                        if (note as CNoteImage != null)
                        {
                            // Images and videos the project does not allow are skipped and left
                            // out of the lists. Their file is copied into the project folder only
                            // when they are allowed.
                            if (m_IProject.CanAddImage() == false)
                                continue;
                            CNoteImage noteImage = (CNoteImage)note;
                            CheckPastedImage(noteImage, m_IProject.GetWorkingPath() + m_strImgReferencePath);
                        }
                        else if (note as CNoteVideo != null) // dosn't include teacher and dalvotro object
                        {
                            if (m_IProject.CanAddVideo() == false)
                                continue;
                            CNoteMultiPos noteVideo = (CNoteMultiPos)note;
                            CheckPastedVideo(noteVideo, m_IProject.GetWorkingPath() + m_strReferencePath);
                        }

                        // Moves the note to the playhead and keeps its length, cut at m_nStopPos.
                        // Example: a note at 2000–5000 pasted at 10000 with stop 12000 gets shift
                        // 8000 and runs 10000–12000 instead of 10000–13000.
                        int nShiftTime = m_nCurPos - note.m_nStartTime;
                        int nOrgDuration = obj.m_nEndTime - obj.m_nStartTime;
                        note.m_nStartTime = m_nCurPos;
                        note.m_nEndTime = Math.Min(note.m_nStartTime + nOrgDuration, m_nStopPos);

                        if (note as CNoteGroup != null)
                        {
                            CNoteGroup pGroup = (CNoteGroup)note;
                            // A group's children get the same time shift so that they stay lined
                            // up with the group.
                            NoteEditUtility.ShiftNoteTime(pGroup.m_listNote, nShiftTime);
                        }
                        if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode())
                        {
                            if (note.m_bThemeBK)
                                m_listThemeBK.Add(note);
                            else
                                m_listNote.Add(note);
                        }
                        else
                        {
                            // Outside theme edit mode, theme background notes become ordinary
                            // notes.
                            if (note.m_bThemeBK)
                                note.m_bThemeBK = false;
                            m_listNote.Add(note);
                        }
                        note.m_bSelected = true;
                        // All pasted notes stay selected, and the last one pasted becomes the
                        // current note.
                        m_curEditNote = note;
                    }
                    foreach (Animation ani in listAni)
                        m_listAni.Add(ani);
                    
                    Invalidate();
                    if (OnNoteAdd != null)
                        OnNoteAdd(this, new EventArgs());

                    if (OnNoteZOrderChanged != null)
                        OnNoteZOrderChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Later lists override earlier ones, so a selected main-role note beats a top-most note,
        /// which beats an ordinary note. Theme background notes are looked at only when none was
        /// found and theme edit mode is on.
        /// </summary>
        private void UpdateCurNote()
        {
            m_curEditNote = null;
            foreach (CNoteObject note in m_listNote)
            {
                if (note.m_bSelected)
                {
                    m_curEditNote = note;
                    break;
                }
            }
            foreach (CNoteObject note in m_listTopMost)
            {
                if (note.m_bSelected)
                {
                    m_curEditNote = note;
                    break;
                }
            }
            foreach (CNoteObject note in m_listMainRole)
            {
                if (note.m_bSelected)
                {
                    m_curEditNote = note;
                    break;
                }
            }
            if (m_curEditNote == null)
            {
                if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode())
                {
                    foreach (CNoteObject note in m_listThemeBK)
                    {
                        if (note.m_bSelected)
                        {
                            m_curEditNote = note;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves bmp into the image folder as "image.png", "image(0).png", … and creates an image
        /// note for it at the current time. The caller's bitmap is disposed, and the note keeps its
        /// own copy.
        /// </summary>
        public void AddImage(Bitmap bmp, Rectangle rect, bool bUnSelectAll = true, bool bSerialScrnCap = false)
        {
            if (bUnSelectAll)
                UnSelectAll();

            CNoteImage pNoteImage = new CNoteImage(m_IProject.GetWorkingPath() + m_strImgReferencePath);
            pNoteImage.m_bSelected = true;
            pNoteImage.m_nStartTime = m_nCurPos;
            // The saved crop starts as the whole bitmap.
            pNoteImage.SetSavedCrop(0, 0, bmp.Width, bmp.Height);
            // Notes get DEFAULT_NOTE_DURATION, cut off at m_nStopPos.
            pNoteImage.m_nEndTime = Math.Min(m_nCurPos + DEFAULT_NOTE_DURATION, m_nStopPos);
            if (!Directory.Exists(pNoteImage.m_strReferencePath))
                Directory.CreateDirectory(pNoteImage.m_strReferencePath);
            string strFileName = "image";
			string strDestPath = m_IProject.GetWorkingPath() + m_strImgReferencePath + "\\" + strFileName + ".png";
            int nDupIndex = 0;
            while (File.Exists(strDestPath))
            {
                strDestPath = m_IProject.GetWorkingPath() + m_strImgReferencePath + "\\" + strFileName + "(" + nDupIndex + ")" + ".png";
                ++nDupIndex;
            }
            // Written through a file stream: the picture library takes the path as it is, while the
            // framework's file functions also take the backslash paths used here off Windows.
            using (FileStream fs = File.Create(strDestPath))
                bmp.Save(fs, ImageFormat.Png);

			pNoteImage.m_bmpSrc = new Bitmap(bmp);
            bmp.Dispose();
            
            
            pNoteImage.m_strFilePath = Path.GetFileName(strDestPath);    
            // Unless bSerialScrnCap is set, the rectangle is pulled back inside m_sizeSrc.
            // Anything at least as wide (or tall) goes to 0; otherwise the overhang is subtracted.
            // Example: width 1280, x 1000, w 400 gives right 1400, so x becomes 880.
            if (!bSerialScrnCap)
            {
                if (rect.Width >= m_sizeSrc.Width)
                    rect.X = 0;
                else if (rect.Right > m_sizeSrc.Width)
                    rect.X -= (rect.Right - m_sizeSrc.Width);
                if (rect.Height >= m_sizeSrc.Height)
                    rect.Y = 0;
                else if (rect.Bottom > m_sizeSrc.Height)
                    rect.Y -= (rect.Bottom - m_sizeSrc.Height);
            }

			pNoteImage.m_rcRect.left = rect.Left;
			pNoteImage.m_rcRect.top = rect.Top;
			pNoteImage.m_rcRect.right = rect.Right;
			pNoteImage.m_rcRect.bottom = rect.Bottom;

            m_curEditNote = pNoteImage;
            // In theme edit mode the image becomes a theme background without start or end effect;
            // otherwise it is an ordinary note.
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
            Invalidate();
            if (OnNoteAdd != null)
            {
                EventArgs e = new EventArgs();
                OnNoteAdd(this, e);
            }
        }
    }
}
