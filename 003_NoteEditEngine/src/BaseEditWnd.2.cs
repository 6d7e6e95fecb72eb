/*
 * Keeps the slide's note objects in layered lists and implements selection, hit-testing and bounds
 * measuring across them. The layers run from theme background through main role and normal notes
 * up to top-most. Selection is a per-object m_bSelected flag, and m_curEditNote names the note
 * being edited, usually the first one found selected. The theme-background list only takes part
 * when m_IModeChecker reports theme edit mode. Hit testing first looks for handles of selected
 * notes and then for any visible note, top layer first and last item first within a list. It
 * returns one combined index ordered theme background, main role, notes, top-most.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BasicUtility;
using NoteEditEngine.Notes;
using NoteEditEngine.Properties;
namespace NoteEditEngine {
	public partial class BaseEditWnd : UserControl {

		/// <summary>
		/// Notes drawn above m_listNote; in the combined index built by HitTest their block comes
		/// last, after the theme-background, main-role and note counts.
		/// </summary>
		public List<CNoteObject> m_listTopMost = new List<CNoteObject>();
		/// <summary>
		/// The main note list, and the only list that SelectNote indexes into and FindPtNearGrid
		/// searches.
		/// </summary>
		public List<CNoteObject> m_listNote = new List<CNoteObject>();
		/// <summary>
		/// Main-role notes count toward the combined index offsets, the edit rectangle,
		/// multi-selection and deselection, but HitTest never searches this list itself.
		/// </summary>
		public List<CNoteObject> m_listMainRole = new List<CNoteObject>();
		/// <summary>
		/// Theme-background notes are selected, hit-tested and measured only in theme edit mode;
		/// their indexes form the first block of the combined index.
		/// </summary>
		public List<CNoteObject> m_listThemeBK = new List<CNoteObject>();
		public List<Animation> m_listAni = new List<Animation>();

		/// <summary>
		/// InitializeComponent has to run first because InitialText writes to the menu items it
		/// creates. m_nCurPos starts at -1, which the hit tests treat as "ignore time ranges". The
		/// preview size stays 0x0 until it is set elsewhere.
		/// </summary>
		public BaseEditWnd() {
			InitializeComponent();
			m_sizeSrc = new Size(1024, 768);
			m_ptPreview = new Point(0, 0);
			m_sizePreview = new Size(0, 0);
			m_nCurPos = -1;
			m_nStopPos = 0;
			m_handleType = TypeOfHandle.None;
			m_lMouseDownX = 0;
			m_lMouseDownY = 0;
			m_EditMode = BaseEditWndEditMode.Edit_Normal;
			m_bmpShadow = Resources.shadow;
			m_bMouseDownOnSelObj = false;
			m_bMouseEverMove = false;
			m_bKeyEverMove = false;
			m_listCopiedNote = new List<CNoteObject>();
			m_listOriginalNote = new List<CNoteObject>();
			m_nDragSelBeginX = 0;
			m_nDragSelBeginY = 0;
			m_nDragSelEndX = 0;
			m_nDragSelEndY = 0;
			m_bModifyFsObj = false;

			// Three cursors are built from bitmap resources through GetHicon; the vertical I-beam
			// is read from raw cursor bytes, and the using block closes the stream once the Cursor
			// has been built from it.
			m_CustomArrow = new Cursor(Resources.point.GetHicon());
			m_SmallCross = new Cursor(Resources.SmallCrossCursor.GetHicon());
			m_BigCross = new Cursor(Resources.BigCrossCursor.GetHicon());
			using (var stream = new MemoryStream(Resources.Beam2)) {
				m_VerticalIBeam = new Cursor(stream);
			}

			// Both reference paths start with the same relative folder and can be replaced through
			// ImgReferencePath and ReferencePath.
			m_strImgReferencePath = @"\video\fs";
			m_strReferencePath = @"\video\fs";
			m_noteDefaultValue = NoteEditUtility.VideoDefaultNote;
			m_bResizingMode = false;
			m_bMovingMode = false;

			// 新增的作為吸附功能使用的變數
			m_curSnapGrid = null;
			// m_curSnapGrid stays null until a grid is found for snapping.
			m_noteSnapHelper = new CNoteSnapHelper();

			InitialText();

			ImeMode = ImeMode.OnHalf;
		}
		//+++ 多國語系
		void InitialText() {
			// Replaces the designer's built-in captions with strings from the "NoteEditor"
			// resource section, keyed by the item's own name, with an empty fallback. MenuItem1
			// and the separators get no entry.
			CutNoteItem.Text = Lang.GetResource("NoteEditor", "CutNoteItem", "");
			CopyNoteItem.Text = Lang.GetResource("NoteEditor", "CopyNoteItem", "");
			PasteNoteItem.Text = Lang.GetResource("NoteEditor", "PasteNoteItem", "");
			RemoveNoteItem.Text = Lang.GetResource("NoteEditor", "RemoveNoteItem", "");
			GroupNoteItem.Text = Lang.GetResource("NoteEditor", "GroupNoteItem", "");
			UngroupNoteItem.Text = Lang.GetResource("NoteEditor", "UngroupNoteItem", "");
			BringToFrontItem.Text = Lang.GetResource("NoteEditor", "BringToFrontItem", "");
			SendToBackItem.Text = Lang.GetResource("NoteEditor", "SendToBackItem", "");
			BringForwardItem.Text = Lang.GetResource("NoteEditor", "BringForwardItem", "");
			SendBackwardItem.Text = Lang.GetResource("NoteEditor", "SendBackwardItem", "");
			ObjPropertyItem.Text = Lang.GetResource("NoteEditor", "ObjPropertyItem", "");
			TeacherVideoHideItem.Text = Lang.GetResource("NoteEditor", "TeacherVideoHideItem", "");
			TeacherVideoShowItem.Text = Lang.GetResource("NoteEditor", "TeacherVideoShowItem", "");
			DeleteTeacherKeyframeItem.Text = Lang.GetResource("NoteEditor", "DeleteTeacherKeyframeItem", "");
			ResetTeacherPosition.Text = Lang.GetResource("NoteEditor", "ResetTeacherPosition", "");
			VideoObjectItem.Text = Lang.GetResource("NoteEditor", "VideoObjectItem", "");
			ChromaKeyItem.Text = Lang.GetResource("NoteEditor", "ChromaKeyItem", "");
			SetDefaultNoteItem.Text = Lang.GetResource("NoteEditor", "SetDefaultNoteItem", "");
			FitSlideResolutionItem.Text = Lang.GetResource("NoteEditor", "FitSlideResolutionItem", "");
			ChangeAspectRatioToOriginal.Text = Lang.GetResource("NoteEditor", "ChangeAspectRatioToOriginal", "");
			AudioUniqueItem.Text = Lang.GetResource("NoteEditor", "AudioUniqueItem", "");
			AudioCancelUniqueItem.Text = Lang.GetResource("NoteEditor", "AudioCancelUniqueItem", "");
			AudioVolumeItem.Text = Lang.GetResource("NoteEditor", "AudioVolumeItem", "");
			SelectTemplateItem.Text = Lang.GetResource("NoteEditor", "SelectTemplateItem", "");
			FitModeItem.Text = Lang.GetResource("NoteEditor", "FitModeItem", "");
			FitWidthItem.Text = Lang.GetResource("NoteEditor", "FitWidthItem", "");
			FitHeightItem.Text = Lang.GetResource("NoteEditor", "FitHeightItem", "");
			StretchFitItem.Text = Lang.GetResource("NoteEditor", "StretchFitItem", "");
			ChangePicItem.Text = Lang.GetResource("NoteEditor", "ChangePicItem", "");
			SaveAsPictureItem.Text = Lang.GetResource("NoteEditor", "SaveAsPictureItem", "");
		}

		#region Public Properties
		public string ImgReferencePath {
			get { return m_strImgReferencePath; }
			set { m_strImgReferencePath = value; }
		}

		public string ReferencePath {
			get { return m_strReferencePath; }
			set { m_strReferencePath = value; }
		}

		public Padding SlideDisplayPadding {
			get { return slideDisplayPadding; }
			set { slideDisplayPadding = value; }
		}
		#endregion

		#region Private Methods
		#endregion

		#region Public Methods

		/// <summary>
		/// While locked, this class's Invalidate returns at once, so a batch of edits can run
		/// before a single repaint.
		/// </summary>
		public void LockInvalidate(bool bLock) {
			m_bLockInvalidate = bLock;
		}

		/// <summary>
		/// Declared with new rather than override, so the lock is only honoured when the call goes
		/// through a BaseEditWnd reference; a call through a plain Control reference still
		/// repaints.
		/// </summary>
		new public void Invalidate() {
			if (m_bLockInvalidate) {
				return;
			}
			base.Invalidate();
		}

		/// <summary>
		/// Marks each unselected note as selected. The first one marked becomes m_curEditNote only
		/// when nothing is current yet. A null list is skipped.
		/// </summary>
		private void SelectAll(List<CNoteObject> listNote) {
			if (listNote == null) {
				return;
			}
			foreach (CNoteObject curNote in listNote) {
				if (!curNote.m_bSelected) {
					curNote.m_bSelected = true;
					if (m_curEditNote == null) {
						m_curEditNote = curNote;
					}
				}
			}
		}

		/// <summary>
		/// Notes are selected before top-most notes, so with no current note the first entry of
		/// m_listNote becomes current. Main-role notes are not included. Listeners are told about
		/// the change before the repaint.
		/// </summary>
		public void SelectAll() {
			SelectAll(m_listNote);
			SelectAll(m_listTopMost);
			if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode()) {
				SelectAll(m_listThemeBK);
			}

			if (OnNoteSelectChange != null) {
				OnNoteSelectChange(this, new EventArgs());
			}
			Invalidate();
		}

		/// <summary>
		/// Only a CNoteTextBox whose text equals "" counts as empty; whitespace-only text does not.
		/// </summary>
		private bool IsEmptyNoteTextBox(CNoteObject note) {
			if (note is CNoteTextBox) {
				CNoteTextBox txtBox = note as CNoteTextBox;
				if (txtBox.m_ntNoteText.m_strText == "") {
					return true;
				}
			}
			return false;
		}

		private bool HasSelectEmptyText(List<CNoteObject> listNote) {
			if (listNote == null) {
				return false;
			}
			foreach (CNoteObject note in listNote) {
				if (note.m_bSelected == true && IsEmptyNoteTextBox(note)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Stops at the first list that holds a selected empty text box.
		/// </summary>
		private bool HasSelectEmptyText() {
			if (HasSelectEmptyText(m_listThemeBK)) {
				return true;
			}
			if (HasSelectEmptyText(m_listMainRole)) {
				return true;
			}
			if (HasSelectEmptyText(m_listNote)) {
				return true;
			}
			if (HasSelectEmptyText(m_listTopMost)) {
				return true;
			}
			return false;
		}

		private void RemoveEmptyNoteTextBox(List<CNoteObject> listNote) {
			if (listNote == null) {
				return;
			}
			// Walking from the end keeps the indexes of the entries not yet visited valid while
			// entries are removed.
			for (int index = listNote.Count - 1; index >= 0; --index) {
				CNoteObject note = listNote[index];
				if (note.m_bSelected == true && IsEmptyNoteTextBox(note)) {
					listNote.Remove(note);
				}
			}
		}

		/// <summary>
		/// Selected empty text boxes are deleted before anything is deselected. The undo state is
		/// checked in first so the deletion can be undone, and OnNoteRemove fires only when
		/// something was removed. Theme-background flags are cleared only in theme edit mode,
		/// although empty text boxes there are removed in any mode. The text editor is hidden last.
		/// </summary>
		public void UnSelectAll() {
			if (HasSelectEmptyText()) {
				if (m_curUndoMgr != null) {
					m_curUndoMgr.CheckInUndo((int)TypeOfUndo.NoteTxtChange, null);
				}
				RemoveEmptyNoteTextBox(m_listThemeBK);
				RemoveEmptyNoteTextBox(m_listMainRole);
				RemoveEmptyNoteTextBox(m_listNote);
				RemoveEmptyNoteTextBox(m_listTopMost);

				if (OnNoteRemove != null) {
					OnNoteRemove(this, new EventArgs());
				}
			}
			m_curEditNote = null;
			if (m_listNote != null) {
				foreach (CNoteObject curObj in m_listNote) {
					curObj.m_bSelected = false;
				}
			}

			if ((m_IModeChecker != null) && (m_IModeChecker.IsThemeEditMode()) && (m_listThemeBK != null)) {
				foreach (CNoteObject curObj in m_listThemeBK) {
					curObj.m_bSelected = false;
				}
			}
			if (m_listTopMost != null) {
				foreach (CNoteObject curObj in m_listTopMost) {
					curObj.m_bSelected = false;
				}
			}
			if (m_listMainRole != null) {
				foreach (CNoteObject curObj in m_listMainRole) {
					curObj.m_bSelected = false;
				}
			}
			HideTxtEdit();
		}

		/// <summary>
		/// Adds to the current selection without clearing earlier flags and expects a non-null
		/// list. The list's first note becomes current; an empty list clears the current note but
		/// leaves the flags as they are. The audio volume control is refreshed only when the
		/// current note is a CNoteMultiPos, otherwise it is closed.
		/// </summary>
		public void SelectItem(List<CNoteObject> listNoteObj) {
			if (listNoteObj.Count > 0) {
				m_curEditNote = listNoteObj[0];
				foreach (CNoteObject noteObj in listNoteObj) {
					noteObj.m_bSelected = true;
				}
			} else {
				m_curEditNote = null;
			}
			if (!(m_curEditNote is CNoteMultiPos)) {
				CloseAudioVolume();
			} else {
				UpdateAudioVolume();
			}
		}

		/// <summary>
		/// Selects notes by their position in m_listNote without clearing earlier flags. The
		/// current note is the lowest matching position, not the first index given. For example,
		/// [2, 0] selects notes 0 and 2 and makes note 0 current. The event fires only when at
		/// least one index matched.
		/// </summary>
		public void SelectNote(List<int> listSelectedNoteIndex) {
			m_curEditNote = null;
			int nCurIndex = 0;
			foreach (CNoteObject noteObj in m_listNote) {
				if (listSelectedNoteIndex.IndexOf(nCurIndex) >= 0) {
					if (m_curEditNote == null) {
						m_curEditNote = noteObj;
					}
					noteObj.m_bSelected = true;
				}
				++nCurIndex;
			}
			if (m_curEditNote != null) {
				if (OnNoteSelectChange != null) {
					EventArgs e = new EventArgs();
					OnNoteSelectChange(this, e);
				}
			}
			CloseAudioVolume();
		}

		public CNoteObject GetSelectedNote() {
			return m_curEditNote;
		}

		/// <summary>
		/// Widens the ref bounds with every note active at m_nCurPos, counting both the start and
		/// end times as inside, whereas the hit tests exclude the end time. Callout tip points are
		/// included as well; a tip at (0,0) reads as "no tip", which cannot widen bounds that start
		/// at 0.
		/// </summary>
		private void GetBoundaryRectFromList(
			List<CNoteObject> listNote,
				ref int minLeft, ref int minTop,
				ref int maxRight, ref int maxBottom) {

			if (listNote == null) {
				return;
			}

			foreach (CNoteObject noteObj in listNote) {
				if (m_nCurPos >= noteObj.m_nStartTime
						 && m_nCurPos <= noteObj.m_nEndTime) {

					/**將物件本身所占據的位置納入考量*/
					Area objRect = noteObj.GetObjPosition(m_nCurPos);
					if (objRect.left < minLeft) {
						minLeft = objRect.left;
					}
					if (objRect.top < minTop) {
						minTop = objRect.top;
					}
					if (objRect.right > maxRight) {
						maxRight = objRect.right;
					}
					if (objRect.bottom > maxBottom) {
						maxBottom = objRect.bottom;
					}

					/**將Callout 所占據的位置也列入考量*/
					Point ptCallout = new Point();
					if (noteObj is CNoteEllipseCallout) {
						Rectangle objRect1 =
								new Rectangle(objRect.left, objRect.top,
								 objRect.right - objRect.left,
								 objRect.bottom - objRect.top);
						CNoteEllipseCallout ellipseCallout = noteObj as CNoteEllipseCallout;
						ptCallout = ellipseCallout.GetCalloutPoint(objRect1);
					} else if (noteObj is CNoteRectCallout) {
						Rectangle objRect1 =
								new Rectangle(objRect.left, objRect.top,
								 objRect.right - objRect.left,
								 objRect.bottom - objRect.top);
						CNoteRectCallout rectCallout = noteObj as CNoteRectCallout;
						ptCallout = rectCallout.m_Callout.GetCalloutPoint(objRect1);
					} else if (noteObj is CNoteRoundedRectCallout) {
						Rectangle objRect1 =
								new Rectangle(objRect.left, objRect.top,
								 objRect.right - objRect.left,
								 objRect.bottom - objRect.top);
						CNoteRoundedRectCallout roundedRectCallout = noteObj as CNoteRoundedRectCallout;
						ptCallout = roundedRectCallout.m_Callout.GetCalloutPoint(objRect1);
					}
					if (!ptCallout.IsEmpty) {
						if (ptCallout.X < minLeft) {
							minLeft = ptCallout.X;
						}
						if (ptCallout.X > maxRight) {
							maxRight = ptCallout.X;
						}
						if (ptCallout.Y < minTop) {
							minTop = ptCallout.Y;
						}
						if (ptCallout.Y > maxBottom) {
							maxBottom = ptCallout.Y;
						}
					}
				}
			}

		}

		/**會回傳包含所有物件的範圍，nTopBottomPadding、nLeftRightPadding為欲附加在上下左右的空白
		 * 可藉由保留一些空白來防止hit到範圍外的物件。
		*/
		public Rectangle GetEditRect(int nTopBottomPadding, int nLeftRightPadding) {
			// One ratio, taken from the widths, converts source pixels to preview pixels on both
			// axes.
			double dblRatio = (double)m_sizePreview.Width / (double)m_sizeSrc.Width;

			// With no note list the result is the preview rectangle padded by at least 20 pixels
			// on every side.
			if (m_listNote == null) {
				int nPaddingTop = (nTopBottomPadding > 20) ? nTopBottomPadding : 20;
				int nPaddingLeft = (nLeftRightPadding > 20) ? nLeftRightPadding : 20;
				int nPaddingRight = (nLeftRightPadding > 20) ? nLeftRightPadding : 20;
				int nPaddingBottom = (nTopBottomPadding > 20) ? nTopBottomPadding : 20;

				Rectangle rcRet = new Rectangle();
				rcRet.Location = new Point(-nPaddingLeft, -nPaddingTop);
				rcRet.Width = m_sizePreview.Width + nPaddingLeft + nPaddingRight;
				rcRet.Height = m_sizePreview.Height + nPaddingTop + nPaddingBottom;
				return rcRet;
			}

			/**先取得物件所占據的範圍*/

			int nMinLeft = 0;
			// The bounds start as the full source canvas, so the result never shrinks below the
			// slide; the lists can only extend it.
			int nMinTop = 0;
			int nMaxRight = m_sizeSrc.Width;
			int nMaxBottom = m_sizeSrc.Height;
			GetBoundaryRectFromList(m_listTopMost, ref nMinLeft, ref nMinTop, ref nMaxRight, ref nMaxBottom);
			GetBoundaryRectFromList(m_listNote, ref nMinLeft, ref nMinTop, ref nMaxRight, ref nMaxBottom);
			GetBoundaryRectFromList(m_listMainRole, ref nMinLeft, ref nMinTop, ref nMaxRight, ref nMaxBottom);
			if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode()) {
				GetBoundaryRectFromList(m_listThemeBK, ref nMinLeft, ref nMinTop, ref nMaxRight, ref nMaxBottom);
			}

			// Overflow beyond the canvas is turned into preview pixels. With a preview 512 wide, a
			// source 1024 wide and a note at left -100, the ratio is 0.5, so the overflow is 50
			// and becomes 70 after the fixed 20.
			int nMaxExceedLeft = (int)(-nMinLeft * dblRatio);
			int nMaxExceedTop = (int)(-nMinTop * dblRatio);
			int nMaxExceedRight = (int)((nMaxRight - m_sizeSrc.Width) * dblRatio);
			int nMaxExceedBottom = (int)((nMaxBottom - m_sizeSrc.Height) * dblRatio);

			/**考慮到舊的Padding (註: 因為有當初的小筆刷，相連的兩個筆刷可能有鋸齒狀態*/
			int nNewLeft = nMaxExceedLeft + 20;
			int nNewTop = nMaxExceedTop + 20;
			int nNewRight = nMaxExceedRight + 20;
			int nNewBottom = nMaxExceedBottom + 20;

			// The caller's padding is used on a side only when it is larger; in the example above,
			// a padding of 30 leaves 70, so the rectangle starts at x = -70.
			nNewLeft = (nLeftRightPadding > nNewLeft) ? nLeftRightPadding : nNewLeft;
			nNewTop = (nTopBottomPadding > nNewTop) ? nTopBottomPadding : nNewTop;
			nNewRight = (nLeftRightPadding > nNewRight) ? nLeftRightPadding : nNewRight;
			nNewBottom = (nTopBottomPadding > nNewBottom) ? nTopBottomPadding : nNewBottom;

			Rectangle rc = new Rectangle();
			rc.Location = new Point(-nNewLeft, -nNewTop);
			rc.Width = m_sizePreview.Width + nNewLeft + nNewRight;
			rc.Height = m_sizePreview.Height + nNewTop + nNewBottom;
			return rc;
		}


		private int GetSelNoteCount(List<CNoteObject> listNote) {
			int nSelCount = 0;
			foreach (CNoteObject note in listNote) {
				if (note.m_bSelected) {
					++nSelCount;
				}
			}
			return nSelCount;
		}

		/// <summary>
		/// Counts selected notes over all four lists, including theme background in any mode; more
		/// than one means a multi-selection.
		/// </summary>
		public bool IsMultiSel() {
			int nSum = GetSelNoteCount(m_listNote) +
							GetSelNoteCount(m_listThemeBK) +
							GetSelNoteCount(m_listMainRole) +
							GetSelNoteCount(m_listTopMost);
			return nSum > 1;
		}

		/// <summary>
		/// Looks only at visible, selected notes active at m_nCurPos, where the end time is
		/// exclusive and -1 matches any time. Only handle results count, meaning anything other
		/// than Inside, None or OnText, so a click on a body falls through to HitTest. The index
		/// returned is local to listNote.
		/// </summary>
		private bool HitTestSelectedNote(Point pt, ref int nObjIndex, ref TypeOfHandle nHandleType,
				List<CNoteObject> listNote) {
			for (int index = listNote.Count - 1; index >= 0; index--) {
				if ((listNote[index].m_bSelected == true)
								&& (listNote[index].m_bVisible == true)) {
					if (m_nCurPos == -1
							|| (listNote[index].m_nStartTime <= m_nCurPos
									&& m_nCurPos < listNote[index].m_nEndTime)) {
						TypeOfHandle nRet =
								listNote[index].HitTest(pt,
										0, 0,
										m_sizePreview.Width,
										m_sizePreview.Height,
										m_sizeSrc.Width,
										m_sizeSrc.Height, m_nCurPos);
						if ((nRet != TypeOfHandle.Inside)
									&& (nRet != TypeOfHandle.None)
									&& (nRet != TypeOfHandle.OnText)) {
							nObjIndex = index;
							nHandleType = nRet;
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Accepts any visible, active note whose HitTest result has a non-negative enum value. It
		/// scans from the end of the list, so the note drawn last wins.
		/// </summary>
		protected bool HitTest(Point pt, ref int nObjIndex, ref TypeOfHandle nHandleType,
				List<CNoteObject> listNote) {
			for (int index = listNote.Count - 1; index >= 0; index--) {
				if (listNote[index].m_bVisible == true) {
					if (m_nCurPos == -1
							|| (listNote[index].m_nStartTime <= m_nCurPos
									&& m_nCurPos < listNote[index].m_nEndTime)) {
						TypeOfHandle nRet =
								listNote[index].HitTest(pt,
										0, 0,
										m_sizePreview.Width,
										m_sizePreview.Height,
										m_sizeSrc.Width,
										m_sizeSrc.Height,
										m_nCurPos);
						if (nRet >= 0) {
							nObjIndex = index;
							nHandleType = nRet;
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Handles of selected notes are tried first, so a handle still wins even when another
		/// note's body covers it. Local indexes are moved into the combined index. For example,
		/// with 2 theme-background, 1 main-role and 5 notes, top-most item 0 becomes 8. If nothing
		/// is hit, nHandleType becomes None and nObjIndex is left as passed.
		/// </summary>
		protected void HitTest(Point pt, ref int nObjIndex, ref TypeOfHandle nHandleType) {
			if (HitTestSelectedNote(pt, ref nObjIndex, ref nHandleType, m_listTopMost)) {
				nObjIndex += m_listThemeBK.Count + m_listMainRole.Count + m_listNote.Count;
				return;
			}
			if (HitTestSelectedNote(pt, ref nObjIndex, ref nHandleType, m_listNote)) {
				nObjIndex += m_listThemeBK.Count + m_listMainRole.Count;
				return;
			}
			if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode()) {
				if (HitTestSelectedNote(pt, ref nObjIndex, ref nHandleType, m_listThemeBK)) {
					return;
				}
			}
			if (HitTest(pt, ref nObjIndex, ref nHandleType, m_listTopMost)) {
				nObjIndex += m_listThemeBK.Count + m_listMainRole.Count + m_listNote.Count;
				return;
			}
			if (HitTest(pt, ref nObjIndex, ref nHandleType, m_listNote)) {
				nObjIndex += m_listThemeBK.Count + m_listMainRole.Count;
				return;
			}
			if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode()) {
				if (HitTest(pt, ref nObjIndex, ref nHandleType, m_listThemeBK)) {
					return;
				}
			}
			nHandleType = TypeOfHandle.None;
		}

		/// <summary>
		/// Grid snapping applies only outside theme edit mode, while one CNoteMultiPos or
		/// CNoteImage note is dragged by its body.
		/// </summary>
		bool CanFitToGrid() {
			if (m_IModeChecker != null && m_IModeChecker.IsThemeEditMode()) {
				return false;
			}

			return (m_handleType == TypeOfHandle.Inside) &&
						!IsMultiSel() &&
						((m_curEditNote is CNoteMultiPos) || (m_curEditNote is CNoteImage));
		}

		/// <summary>
		/// Returns the topmost grid in m_listNote, active at m_nCurPos, whose area contains pt. Pt
		/// is in preview coordinates, so the grid's source area is first passed through
		/// CNoteObject.ResizeRect with the preview-to-source scale factors for x and y.
		/// </summary>
		private CNoteGrid FindPtNearGrid(Point pt) {
			for (int i = m_listNote.Count - 1; i >= 0; i--) {
				if (m_listNote[i] is CNoteGrid) {
					if (m_nCurPos == -1 ||
							(m_listNote[i].m_nStartTime <= m_nCurPos && m_nCurPos < m_listNote[i].m_nEndTime)) {
						float nMaxExceedLeft = (float)m_sizePreview.Width / (float)m_sizeSrc.Width;
						float nMaxExceedTop = (float)m_sizePreview.Height / (float)m_sizeSrc.Height;
						Area area = new Area(0, 0, 0, 0);
						CNoteObject.ResizeRect(m_listNote[i].GetObjPosition(m_nCurPos),
																		ref area,
																		0, 0,
																		nMaxExceedLeft,
																		nMaxExceedTop);
						Rectangle newObjRect = new Rectangle(area.left, area.top,
								area.right - area.left, area.bottom - area.top);
						if (newObjRect.Contains(pt)) {
							return m_listNote[i] as CNoteGrid;
						}
					}
				}
			}
			return null;
		}

		#endregion

		#region BaseEditWnd Events (override)
		/// <summary>
		/// Arrow keys, also with Ctrl or Alt for the 1-pixel nudge, are claimed as input so they
		/// reach KeyDown for nudging instead of moving focus.
		/// </summary>
		protected override bool IsInputKey(Keys keyData) {
			// Masking with KeyCode strips the modifier bits, so Ctrl+Arrow and Alt+Arrow match the
			// same cases.
			switch (keyData & Keys.KeyCode) {
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return true;
			}
			return base.IsInputKey(keyData);
		}
		#endregion

		#region BaseEditWnd Events
		/// <summary>
		/// Releasing an arrow key ends a keyboard nudge. It clears m_bKeyEverMove, raises
		/// OnNoteFsObjEdited once only if m_bModifyFsObj was set during the nudge, and then always
		/// raises OnNoteAdjustFinished.
		/// </summary>
		private void BaseEditWnd_KeyUp(object sender, KeyEventArgs e) {
			switch (e.KeyCode) {
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					m_bKeyEverMove = false;
					if (m_bModifyFsObj) {
						m_bModifyFsObj = false;
						if (OnNoteFsObjEdited != null) {
							OnNoteFsObjEdited(this, new EventArgs());
						}
					}
					if (OnNoteAdjustFinished != null) {
						OnNoteAdjustFinished(this, new EventArgs());
					}
					break;
			}
		}

		/// <summary>
		/// All key-down handling, arrow nudging included, goes through HandleKeyDown.
		/// </summary>
		private void BaseEditWnd_KeyDown(object sender, KeyEventArgs e) {
			HandleKeyDown(sender, e);
		}

		#endregion BaseEditWnd Events

		#region BaseEditWnd Properties
		#endregion BaseEditWnd Properties

		/// <summary>
		/// Raised when an arrow key is released after nudging notes.
		/// </summary>
		public event EventHandler OnNoteAdjustFinished;
		/// <summary>
		/// Raised from KeyUp only when m_bModifyFsObj was set during a keyboard nudge.
		/// </summary>
		public event EventHandler OnNoteFsObjEdited;
		public event EventHandler OnNoteVideoAdd;
		public event EventHandler OnNoteZOrderChanged;
		public event EventHandler OnCroppingClickNone;
		public event EventHandler OnDalvoTroTeacherChromaKeyItemClick;
		public event EventHandler OnDalvoTroFSChromaKeyItemClick;
	}
}
