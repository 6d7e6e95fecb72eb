/*
 * Edits selected notes in place and saves note lists as XML. NoteAlignment lines up a list of
 * notes on an edge or a centre, or spreads them evenly, with each rectangle read and written at
 * the current position m_nCurPos; groups then shift their children through HandleObjAdjInGroup.
 * Most public text-attribute setters share one sequence: check in an undo step, apply the change
 * through a recursive helper to the top-most, normal, main-role and theme-background lists,
 * repaint, raise OnNoteAdjusting and mark the project dirty. Each recursive helper changes
 * selected shapes and enters selected groups with the selection check turned off, so every note
 * inside such a group changes. The two save methods write the four lists, theme background first
 * and top-most last, under an "objects" root element that carries the product version.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using System.Media;
using System.Collections.Generic;

using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    public partial class BaseEditWnd : UserControl
    {
        /// <summary>
        /// Moves every note in listNote to the target for direct while keeping its width or height,
        /// reading and writing its rectangle at m_nCurPos. Callers must pass at least one note: the
        /// multi-note branches read listNote[0] or divide by the count. Directions not handled by a
        /// case leave the notes unchanged.
        /// </summary>
        private void NoteAlignment(List<CNoteObject> listNote, NoteAlignDirection direct)
        {
            switch (direct)
            {
                case NoteAlignDirection.Left:
                    {
                        int nStandard;
                        // A lone note goes to the canvas's left edge (x = 0), because aligning a
                        // note with itself would not move it.
                        if (listNote.Count == 1) nStandard = 0;
                        else
                        {
                            // With several notes the target is the smallest left edge; for lefts
                            // 40, 10 and 25 every note moves to x = 10.
                            nStandard = listNote[0].GetObjPosition(m_nCurPos).left;
                            for (int i = 1; i < listNote.Count; i++)
                           {
                                if (listNote[i].GetObjPosition(m_nCurPos).left < nStandard)
                                    nStandard = listNote[i].GetObjPosition(m_nCurPos).left;
                            }
                        }
                        for (int i = 0; i < listNote.Count; i++)
                        {
                            // objPos is later handed to HandleObjAdjInGroup as the rectangle
                            // before the move, and objPos1 as the rectangle after it.
                            Area objPos = listNote[i].GetObjPosition(m_nCurPos);
                            Area objPos1 = objPos;
                            // The width is kept. A note at 30..80 (width 50) with target 10 ends
                            // up at 10..60.
                            int nWidth = objPos1.right - objPos1.left;
                            objPos1.left = nStandard;
                            objPos1.right = objPos1.left + nWidth;
                            listNote[i].ModifyPosition(objPos1, m_nCurPos);

                            // ModifyPosition moves only the group's own rectangle. Each child is
                            // then adjusted from the old rectangle to the new one, with the child
                            // passed as both of the first two arguments.
                            if (listNote[i] is CNoteGroup)//转成CNoteGroup
                            {
                                CNoteGroup cng = listNote[i] as CNoteGroup;
                                foreach (CNoteObject item in cng.m_listNote)
                                {
                                    HandleObjAdjInGroup(item, item, objPos1, objPos);
                                }
                            }
                        }
                    }
                    break;
                case NoteAlignDirection.HorizontalCenter:
                    {
                        int nStandard;
                        // A lone note is centred on the canvas width.
                        if (listNote.Count == 1)
                            nStandard = NoteEditUtility.nSlideCanvasWidth / 2;
                        else
                        {
                            // The target is the mean of the horizontal centres, truncated at each
                            // step. Notes at 0..100 and 200..301 have centres 50 and 250, so the
                            // target is 150.
                            nStandard = 0;
                            for (int i = 0; i < listNote.Count; i++)
                                nStandard += (listNote[i].GetObjPosition(m_nCurPos).right + listNote[i].GetObjPosition(m_nCurPos).left) / 2;
                            nStandard /= listNote.Count;
                        }
                        for (int i = 0; i < listNote.Count; i++)
                        {
                            Area objPos = listNote[i].GetObjPosition(m_nCurPos);
                            Area objPos1 = objPos;
                            int nWidth = objPos1.right - objPos1.left;
                            // nWidth / 2 truncates on both sides, so an odd width shrinks by one.
                            // A width of 51 centred at 150 becomes 125..175, which is width 50.
                            objPos1.left = nStandard - nWidth / 2;
                            objPos1.right = nStandard + nWidth / 2;
                            listNote[i].ModifyPosition(objPos1, m_nCurPos);

                            if (listNote[i] is CNoteGroup)
                            {
                                CNoteGroup cng = listNote[i] as CNoteGroup;
                                foreach (CNoteObject item in cng.m_listNote)
                                {
                                    HandleObjAdjInGroup(item, item, objPos1, objPos);
                                }
                            }
                        }
                    }
                    break;
                case NoteAlignDirection.Right:
                    {
                        int nStandard;
                        // A lone note is pushed to the right edge of the canvas.
                        if (listNote.Count == 1) nStandard = NoteEditUtility.nSlideCanvasWidth;
                        else
                        {
                            // With several notes the target is the largest right edge among them.
                            nStandard = listNote[0].GetObjPosition(m_nCurPos).right;
                            for (int i = 1; i < listNote.Count; i++)
                            {
                                if (listNote[i].GetObjPosition(m_nCurPos).right > nStandard)
                                    nStandard = listNote[i].GetObjPosition(m_nCurPos).right;
                            }
                        }
                        for (int i = 0; i < listNote.Count; i++)
                        {
                            Area objPos = listNote[i].GetObjPosition(m_nCurPos);
                            Area objPos1 = objPos;
                            int nWidth = objPos1.right - objPos1.left;
                            // The right edge is fixed first and the left edge is derived from the
                            // kept width.
                            objPos1.right = nStandard;
                            objPos1.left = objPos1.right - nWidth;
                            listNote[i].ModifyPosition(objPos1, m_nCurPos);

                            if (listNote[i] is CNoteGroup)
                            {
                                CNoteGroup cng = listNote[i] as CNoteGroup;
                                foreach (CNoteObject item in cng.m_listNote)
                                {
                                    HandleObjAdjInGroup(item, item, objPos1, objPos);
                                }
                            }
                        }
                    }
                    break;
                case NoteAlignDirection.Top:
                    {
                        int nStandard;
                        // A lone note goes to the canvas's top edge (y = 0).
                        if (listNote.Count == 1) nStandard = 0;
                        else
                        {
                            // With several notes the target is the smallest top edge.
                            nStandard = listNote[0].GetObjPosition(m_nCurPos).top;
                            for (int i = 1; i < listNote.Count; i++)
                            {
                                if (listNote[i].GetObjPosition(m_nCurPos).top < nStandard)
                                    nStandard = listNote[i].GetObjPosition(m_nCurPos).top;
                            }
                        }
                        for (int i = 0; i < listNote.Count; i++)
                        {
                            Area objPos = listNote[i].GetObjPosition(m_nCurPos);
                            Area objPos1 = objPos;
                            // The height is kept. A note at 40..70 with target 15 ends up at
                            // 15..45.
                            int nHeight = objPos1.bottom - objPos1.top;
                            objPos1.top = nStandard;
                            objPos1.bottom = objPos1.top + nHeight;
                            listNote[i].ModifyPosition(objPos1, m_nCurPos);

                            if (listNote[i] is CNoteGroup)
                            {
                                CNoteGroup cng = listNote[i] as CNoteGroup;
                                foreach (CNoteObject item in cng.m_listNote)
                                {
                                    HandleObjAdjInGroup(item, item, objPos1, objPos);
                                }
                            }
                        }
                    }
                    break;
                case NoteAlignDirection.VerticalCenter:
                    {
                        int nStandard;
                        // A lone note is centred on the canvas height.
                        if (listNote.Count == 1)
                            nStandard = NoteEditUtility.nSlideCanvasHeight / 2;
                        else
                        {
                            // The target is the mean of the vertical centres, truncated in the
                            // same way as the horizontal-centre case.
                            nStandard = 0;
                            for (int i = 0; i < listNote.Count; i++)
                                nStandard += (listNote[i].GetObjPosition(m_nCurPos).top + listNote[i].GetObjPosition(m_nCurPos).bottom) / 2;
                            nStandard /= listNote.Count;
                        }
                        for (int i = 0; i < listNote.Count; i++)
                        {
                            Area objPos = listNote[i].GetObjPosition(m_nCurPos);
                            Area objPos1 = objPos;
                            int nHeight = objPos1.bottom - objPos1.top;
                            // An odd height loses one unit here, as an odd width does in
                            // horizontal centring.
                            objPos1.top = nStandard - nHeight / 2;
                            objPos1.bottom = nStandard + nHeight / 2;
                            listNote[i].ModifyPosition(objPos1, m_nCurPos);

                            if (listNote[i] is CNoteGroup)
                            {
                                CNoteGroup cng = listNote[i] as CNoteGroup;
                                foreach (CNoteObject item in cng.m_listNote)
                                {
                                    HandleObjAdjInGroup(item, item, objPos1, objPos);
                                }
                            }
                        }
                    }
                    break;
                case NoteAlignDirection.Bottom:
                    {
                        int nStandard;
                        // A lone note is pushed to the bottom edge of the canvas.
                        if (listNote.Count == 1) nStandard = NoteEditUtility.nSlideCanvasHeight;
                        else
                        {
                            // With several notes the target is the largest bottom edge.
                            nStandard = listNote[0].GetObjPosition(m_nCurPos).bottom;
                            for (int i = 1; i < listNote.Count; i++)
                            {
                                if (listNote[i].GetObjPosition(m_nCurPos).bottom > nStandard)
                                    nStandard = listNote[i].GetObjPosition(m_nCurPos).bottom;
                            }
                        }
                        for (int i = 0; i < listNote.Count; i++)
                        {
                            Area objPos = listNote[i].GetObjPosition(m_nCurPos);
                            Area objPos1 = objPos;
                            int nHeight = objPos1.bottom - objPos1.top;
                            // The bottom edge is fixed first and the top edge is derived from the
                            // kept height.
                            objPos1.bottom = nStandard;
                            objPos1.top = objPos1.bottom - nHeight;
                            listNote[i].ModifyPosition(objPos1, m_nCurPos);

                            if (listNote[i] is CNoteGroup)
                            {
                                CNoteGroup cng = listNote[i] as CNoteGroup;
                                foreach (CNoteObject item in cng.m_listNote)
                                {
                                    HandleObjAdjInGroup(item, item, objPos1, objPos);
                                }
                            }
                        }
                    }
                    break;
                case NoteAlignDirection.HorizontalBalanced:
                    {
                        // Even spacing needs two notes, so a lone note is horizontally centred
                        // instead; break then leaves the switch.
                        if (listNote.Count == 1) { NoteAlignment(listNote, NoteAlignDirection.HorizontalCenter); break; }
                        // nAttr holds the horizontal centres and nWidth the widths, both by list
                        // index. nIndex starts as 0..n-1 and is sorted along with the centres.
                        int[] nAttr = new int[listNote.Count];
                        int[] nWidth = new int[listNote.Count];
                        int[] nIndex = new int[listNote.Count];
                        for (int i = 0; i < listNote.Count; i++)
                        {
                            nIndex[i] = i;
                            Area objPos = listNote[i].GetObjPosition(m_nCurPos);
                            nAttr[i] = (objPos.right + objPos.left) / 2;
                            nWidth[i] = objPos.right - objPos.left;
                        }
                        // Array.Sort(keys, items) sorts the centres ascending and reorders nIndex
                        // the same way. nIndex[k] is then the list index of the k-th note from the
                        // left. nWidth is still indexed by list position, which is why it is read
                        // as nWidth[nIndex[i]].
                        Array.Sort(nAttr, nIndex);
                        // The free span runs from the right edge of the leftmost note to the left
                        // edge of the rightmost note. Those two outer notes are never moved.
                        int nCapacity = listNote[nIndex[listNote.Count - 1]].GetObjPosition(m_nCurPos).left - listNote[nIndex[0]].GetObjPosition(m_nCurPos).right;
                        int nUnitWidth = 0;
                        // Adds up the widths of the inner notes only, the ones that sit between
                        // the two outer notes.
                        for (int i = 1; i < listNote.Count - 1; i++)
                            nUnitWidth += nWidth[nIndex[i]];
                        // Example: first note at 0..20, inner width 30, last note at 100..120. The
                        // span is 80, the gap is (80 - 30) / 2 = 25, and the inner note lands at
                        // 45..75. When the inner widths exceed the span, nGap is negative and
                        // neighbours overlap.
                        int nGap = (nCapacity - nUnitWidth) / (listNote.Count - 1);
                        // Inner notes are placed from left to right. Each one starts after its
                        // predecessor's right edge, which was already updated in the previous
                        // pass, so this order is required.
                        for (int i = 1; i < listNote.Count - 1; i++)
                        {
                            Area objPos = listNote[nIndex[i]].GetObjPosition(m_nCurPos);
                            Area objPos1 = objPos;
                            objPos1.left = listNote[nIndex[i - 1]].GetObjPosition(m_nCurPos).right + nGap;
                            objPos1.right = objPos1.left + nWidth[nIndex[i]];
                            listNote[nIndex[i]].ModifyPosition(objPos1, m_nCurPos);

                            if (listNote[nIndex[i]] is CNoteGroup)
                            {
                                CNoteGroup cng = listNote[nIndex[i]] as CNoteGroup;
                                foreach (CNoteObject item in cng.m_listNote)
                                {
                                    HandleObjAdjInGroup(item, item, objPos1, objPos);
                                }
                            }
                        }
                    }
                    break;
                case NoteAlignDirection.VerticalBalanced:
                    {
                        // Vertical even spacing also needs two notes; a lone note is vertically
                        // centred instead.
                        if (listNote.Count == 1) { NoteAlignment(listNote, NoteAlignDirection.VerticalCenter); break; }
                        int[] nAttr = new int[listNote.Count];
                        int[] nHeight = new int[listNote.Count];
                        int[] nIndex = new int[listNote.Count];
                        for (int i = 0; i < listNote.Count; i++)
                        {
                            nIndex[i] = i;
                            Area objPos = listNote[i].GetObjPosition(m_nCurPos);
                            // Vertical centres and heights are keyed by list index, as in the
                            // horizontal case.
                            nAttr[i] = (objPos.top + objPos.bottom) / 2;
                            nHeight[i] = objPos.bottom - objPos.top;
                        }
                        // After sorting, nIndex lists the notes from top to bottom by vertical
                        // centre.
                        Array.Sort(nAttr, nIndex);
                        // The free span runs from the bottom of the topmost note to the top of the
                        // bottommost note; those two notes stay where they are.
                        int nCapacity = listNote[nIndex[listNote.Count - 1]].GetObjPosition(m_nCurPos).top - listNote[nIndex[0]].GetObjPosition(m_nCurPos).bottom;
                        int nUnitHeight = 0;
                        for (int i = 1; i < listNote.Count - 1; i++)
                            nUnitHeight += nHeight[nIndex[i]];
                        // Example: first note at 0..10, inner heights 20 and 20, last note at
                        // 90..100. The span is 80, the gap is (80 - 40) / 3 = 13, and the inner
                        // notes land at 23..43 and 56..76.
                        int nGap = (nCapacity - nUnitHeight) / (listNote.Count - 1);
                        for (int i = 1; i < listNote.Count - 1; i++)
                        {
                            Area objPos = listNote[nIndex[i]].GetObjPosition(m_nCurPos);
                            Area objPos1 = objPos;
                            // Each note's top follows the already moved bottom of the note above
                            // it, so the pass must run from top to bottom.
                            objPos1.top = listNote[nIndex[i - 1]].GetObjPosition(m_nCurPos).bottom + nGap;
                            objPos1.bottom = objPos1.top + nHeight[nIndex[i]];
                            listNote[nIndex[i]].ModifyPosition(objPos1, m_nCurPos);

                            if (listNote[nIndex[i]] is CNoteGroup)
                            {
                                CNoteGroup cng = listNote[nIndex[i]] as CNoteGroup;
                                foreach (CNoteObject item in cng.m_listNote)
                                {
                                    HandleObjAdjInGroup(item, item, objPos1, objPos);
                                }
                            }
                        }
                    }
                    break;
                // Any other direction leaves the notes untouched.
                default:
                    break;
            }
        }

        //소스크기, 미리보기에서 윈도우좌표, 윈도우크기를 설정
        public void SetSizeInfo(int nOffsetX, int nOffsetY, int nDstWidth, int nDstHeight, int nSrcWidth, int nSrcHeight)
        {
            // Only stores the source size and the preview offset and size; nothing is repainted
            // here.
            m_sizeSrc.Width = nSrcWidth;
            m_sizeSrc.Height = nSrcHeight;
            m_ptPreview.X = nOffsetX;
            m_ptPreview.Y = nOffsetY;
            m_sizePreview.Width = nDstWidth;
            m_sizePreview.Height = nDstHeight;
        }

        //미리보기에서 윈도우 좌표를 설정
        public void SetPreviewOffset(int nOffsetX, int nOffsetY)
        {
            // Changes the preview offset only and keeps the stored sizes.
            m_ptPreview.X = nOffsetX;
            m_ptPreview.Y = nOffsetY;
        }

        // Reset View port
        public virtual void SetCurPos(int nCurPos, int nStartPos, int nStopPos)
        {
            // m_nCurPos also selects which rectangle NoteAlignment reads and writes. Invalidate
            // makes the next paint use the new positions.
            m_nCurPos = nCurPos;
            m_nStartPos = nStartPos;
            m_nStopPos = nStopPos;
            Invalidate();
        }

        //컨테이너 안의 Note의 서체를 설정한다.(이러한 항목들을 Textbox에서 호출하고 Note 분류의 Text Edit Box를 갱신시킨다.)
        private void SetNoteFontFamily(List<CNoteObject> listNote, FontFamily fontFamily, bool bCheckSel = true)
        {
            // At the top level only selected items change. A selected group is entered with
            // bCheckSel false, so all of its children change, including nested groups. Items that
            // are neither shapes nor groups are skipped.
            foreach (CNoteObject item in listNote)
            {
                if ((!bCheckSel || item.m_bSelected) && item is CNoteShape)
                {
                    CNoteShape his = (CNoteShape)item;
                    his.m_ntNoteText.m_fontFamily = fontFamily;
                    // The current style is replaced by one the new family supports, as chosen by
                    // GetAvailableFontStyle.
                    his.m_ntNoteText.m_fontStyle = NoteEditUtility.GetAvailableFontStyle(his.m_ntNoteText.m_fontFamily, his.m_ntNoteText.m_fontStyle);
                    // Only text boxes refit their text area after the font change.
                    if (item is CNoteTextBox)
                    {
                        ((CNoteTextBox)item).FitTextArea();
                    }
                }
                else if ((!bCheckSel || item.m_bSelected) && item is CNoteGroup)
                {
                    SetNoteFontFamily(((CNoteGroup)item).m_listNote, fontFamily, false);
                }
            }
        }

        public void SetFontFamily(FontFamily fontFamily)
        {
            // The undo step is checked in before any note changes, so one undo restores the state
            // before the whole change.
            if (m_curUndoMgr != null) m_curUndoMgr.CheckInUndo((int)EditCommand.EC_NoteAttr, null);

            // 먼저 설정윈도우에 나타나는 State표지는 갱신되지 않는다.기본적으로 PEWindow에 있는 TextAttrChange event투사기를 등록해야 한다.
            SetNoteFontFamily(m_listTopMost, fontFamily, true);
            // The same change goes to all four note lists, so a selection in any list is covered.
            SetNoteFontFamily(m_listNote, fontFamily, true);
            SetNoteFontFamily(m_listMainRole, fontFamily, true);
            SetNoteFontFamily(m_listThemeBK, fontFamily, true);
            Invalidate();

            // Listeners are told that notes changed, and then the project is flagged as needing a
            // save.
            if (OnNoteAdjusting != null)
                OnNoteAdjusting(this, new EventArgs());
            m_IProject.SetProjectDirty();
        }

        //컨테이너 안의 Note의 Text크기를 설정한다.(이러한 항목들을 Textbox에서 호출하고 Note 분류의 Text Edit Box를 갱신시킨다.)
        private void SetNoteFontSize(List<CNoteObject> listNote, float fFontSize, bool bCheckSel = true)
        {
            // Sets the size on selected shapes and on every shape inside selected groups, then
            // refits text boxes.
            foreach (CNoteObject item in listNote)
            {
                if ((!bCheckSel || item.m_bSelected) && item is CNoteShape)
                {
                    CNoteShape his = (CNoteShape)item;
                    his.m_ntNoteText.m_fFontSize = fFontSize;
                    if (item is CNoteTextBox)
                    {
                        ((CNoteTextBox)item).FitTextArea();
                    }
                }
                else if ((!bCheckSel || item.m_bSelected) && item is CNoteGroup)
                {
                    SetNoteFontSize(((CNoteGroup)item).m_listNote, fFontSize, false);
                }
            }
        }

        /// <summary>
        /// Checks every child of the group whatever its own selection state, matching how the
        /// setters treat group members.
        /// </summary>
        public bool IsFontSizeTheSame(CNoteGroup noteGroup, float fFontSize)
        {
            return IsFontSizeTheSame(noteGroup.m_listNote, fFontSize, false);
        }

        /// <summary>
        /// Returns false at the first shape whose size differs, compared with exact float equality.
        /// Items that are neither shapes nor groups are ignored. An empty list, or one with nothing
        /// selected when bCheckSel is true, gives true.
        /// </summary>
        public bool IsFontSizeTheSame(List<CNoteObject> listNote, float fFontSize, bool bCheckSel)
        {
            foreach (CNoteObject item in listNote)
            {
                if ((!bCheckSel || item.m_bSelected) && item is CNoteShape)
                {
                    CNoteShape his = (CNoteShape)item;
                    if (his.m_ntNoteText.m_fFontSize != fFontSize)
                        return false;
                }
                else if ((!bCheckSel || item.m_bSelected) && item is CNoteGroup)
                {
                    // Recurses through the group overload, so nested groups are also checked
                    // without the selection filter.
                    if (!IsFontSizeTheSame((CNoteGroup)item, fFontSize))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True only when every selected shape in all four lists already has fFontSize. The later
        /// lists are checked only while the result is still true.
        /// </summary>
        public bool IsFontSizeTheSame(float fFontSize)
        {
            bool result = IsFontSizeTheSame(m_listNote, fFontSize, true);
            if (result)
                result = IsFontSizeTheSame(m_listTopMost, fFontSize, true);
            if (result)
                result = IsFontSizeTheSame(m_listMainRole, fFontSize, true);
            if (result)
                result = IsFontSizeTheSame(m_listThemeBK, fFontSize, true);

            return result;
        }

        public void SetFontSize(float fFontSize)
        {
            // When nothing would change, the method returns before the undo check-in, so no empty
            // undo step, event or dirty flag is produced.
            if (IsFontSizeTheSame(fFontSize))
                return;

            if (m_curUndoMgr != null) m_curUndoMgr.CheckInUndo((int)EditCommand.EC_NoteAttr, null);

            // 먼저 설정윈도우에 나타나는 State표지는 갱신되지 않는다.기본적으로 PEWindow에 있는 TextAttrChange event투사기를 등록해야 한다.
            SetNoteFontSize(m_listTopMost, fFontSize, true);
            SetNoteFontSize(m_listNote, fFontSize, true);
            SetNoteFontSize(m_listMainRole, fFontSize, true);
            SetNoteFontSize(m_listThemeBK, fFontSize, true);
            Invalidate();

            if (OnNoteAdjusting != null)
                OnNoteAdjusting(this, new EventArgs());
            m_IProject.SetProjectDirty();
        }

        //컨테이너 안의 Note의 텍스트 Bold속성을 설정한다.(이러한 항목들을 Textbox에서 호출하고 Note 분류의 Text Edit Box를 갱신시킨다.)
        private void SetNoteBold(List<CNoteObject> listNote, bool bBold, bool bCheckSel = true)
        {
            // Sets the bold flag on selected shapes and on everything inside selected groups, then
            // refits text boxes.
            foreach (CNoteObject item in listNote)
            {
                if ((!bCheckSel || item.m_bSelected) && item is CNoteShape)
                {
                    CNoteShape his = (CNoteShape)item;
                    CNoteText nTxt = his.m_ntNoteText;
                    if (bBold)
                    {
                        // The flag changes only when the family reports the style with Bold added
                        // as available. If it does not, m_bBold keeps its value and nothing is
                        // reported.
                        if (nTxt.m_fontFamily.IsStyleAvailable(nTxt.m_fontStyle | FontStyle.Bold))
                            nTxt.m_bBold = true;
                    }
                    else
                    {
                        // Turning bold off likewise requires the style without Bold to be
                        // available.
                        if (nTxt.m_fontFamily.IsStyleAvailable(nTxt.m_fontStyle & ~FontStyle.Bold))
                            nTxt.m_bBold = false;
                    }
                    if (item is CNoteTextBox)
                    {
                        ((CNoteTextBox)item).FitTextArea();
                    }
                }
                else if ((!bCheckSel || item.m_bSelected) && item is CNoteGroup)
                {
                    SetNoteBold(((CNoteGroup)item).m_listNote, bBold, false);
                }
            }
        }

        public void SetBold(bool bBold)
        {
            if (m_curUndoMgr != null) m_curUndoMgr.CheckInUndo((int)EditCommand.EC_NoteAttr, null);

            // 먼저 설정윈도우에 나타나는 State표지는 갱신되지 않는다.기본적으로 PEWindow에 있는 TextAttrChange event투사기를 등록해야 한다.
            SetNoteBold(m_listTopMost, bBold, true);
            SetNoteBold(m_listNote, bBold, true);
            SetNoteBold(m_listMainRole, bBold, true);
            SetNoteBold(m_listThemeBK, bBold, true);
            Invalidate(); 

            if (OnNoteAdjusting != null)
                OnNoteAdjusting(this, new EventArgs());
            m_IProject.SetProjectDirty();
        }

        //컨테이너 안의 Note의 텍스트Italic 속성을 설정한다.(이러한 항목들을 Textbox에서 호출하고 Note 분류의 Text Edit Box를 갱신시킨다.)
        private void SetNoteItalic(List<CNoteObject> listNote, bool bItalic, bool bCheckSel = true)
        {
            // Same pattern as SetNoteBold, using the italic flag and FontStyle.Italic.
            foreach (CNoteObject item in listNote)
            {
                if ((!bCheckSel || item.m_bSelected) && item is CNoteShape)
                {
                    CNoteShape his = (CNoteShape)item;
                    CNoteText nTxt = his.m_ntNoteText;
                    if (bItalic)
                    {
                        // m_bItalic is set only when the family offers the style with Italic
                        // added.
                        if (nTxt.m_fontFamily.IsStyleAvailable(nTxt.m_fontStyle | FontStyle.Italic))
                            nTxt.m_bItalic = true;
                    }
                    else
                    {
                        if (nTxt.m_fontFamily.IsStyleAvailable(nTxt.m_fontStyle & ~FontStyle.Italic))
                            nTxt.m_bItalic = false;
                    }
                    if (item is CNoteTextBox)
                    {
                        ((CNoteTextBox)item).FitTextArea();
                    }
                }
                else if ((!bCheckSel || item.m_bSelected) && item is CNoteGroup)
                {
                    SetNoteItalic(((CNoteGroup)item).m_listNote, bItalic, false);
                }
            }
        }

        public void SetItalic(bool bItalic)
        {
            if (m_curUndoMgr != null) m_curUndoMgr.CheckInUndo((int)EditCommand.EC_NoteAttr, null);

            // 먼저 설정윈도우에 나타나는 State표지는 갱신되지 않는다.기본적으로 PEWindow에 있는 TextAttrChange event투사기를 등록해야 한다.
            SetNoteItalic(m_listTopMost, bItalic, true);
            SetNoteItalic(m_listNote, bItalic, true);
            SetNoteItalic(m_listMainRole, bItalic, true);
            SetNoteItalic(m_listThemeBK, bItalic, true);
            Invalidate();

            if (OnNoteAdjusting != null)
                OnNoteAdjusting(this, new EventArgs());
            m_IProject.SetProjectDirty();
        }

        //컨테이너 안의 텍스트 Underline속성을 설정한다.(이러한 항목들을 Textbox에서 호출하고 Note 분류의 Text Edit Box를 갱신시킨다.)
        private void SetNoteUnderline(List<CNoteObject> listNote, bool bUnderline, bool bCheckSel = true)
        {
            // Same availability check as bold and italic, but text boxes are not refitted after an
            // underline change.
            foreach (CNoteObject item in listNote)
            {
                if ((!bCheckSel || item.m_bSelected) && item is CNoteShape)
                {
                    CNoteShape his = (CNoteShape)item;
                    CNoteText nTxt = his.m_ntNoteText;
                    if (bUnderline)
                    {
                        if (nTxt.m_fontFamily.IsStyleAvailable(nTxt.m_fontStyle | FontStyle.Underline))
                            nTxt.m_bUnderline = true;
                    }
                    else
                    {
                        if (nTxt.m_fontFamily.IsStyleAvailable(nTxt.m_fontStyle & ~FontStyle.Underline))
                            nTxt.m_bUnderline = false;
                    }
                }
                else if ((!bCheckSel || item.m_bSelected) && item is CNoteGroup)
                {
                    SetNoteUnderline(((CNoteGroup)item).m_listNote, bUnderline, false);
                }
            }
        }
        public void SetUnderline(bool bUnderline)
        {
            if (m_curUndoMgr != null) m_curUndoMgr.CheckInUndo((int)EditCommand.EC_NoteAttr, null);

            // 먼저 설정윈도우에 나타나는 State표지는 갱신되지 않는다.기본적으로 PEWindow에 있는 TextAttrChange event투사기를 등록해야 한다.
            SetNoteUnderline(m_listTopMost, bUnderline, true);
            SetNoteUnderline(m_listNote, bUnderline, true);
            SetNoteUnderline(m_listMainRole, bUnderline, true);
            SetNoteUnderline(m_listThemeBK, bUnderline, true);
            Invalidate();

            if (OnNoteAdjusting != null)
                OnNoteAdjusting(this, new EventArgs());
            m_IProject.SetProjectDirty();
        }

        //컨테이너 안의 텍스트 Shadow속성을 설정한다.(이러한 항목들을 Textbox에서 호출하고 Note 분류의 Text Edit Box를 갱신시킨다.)
        private void SetNoteFontShadow(List<CNoteObject> listNote, bool bFontShadow, bool bCheckSel = true)
        {
            // Only the shadow's Visible flag is switched; no font check is made and nothing is
            // refitted.
            foreach (CNoteObject item in listNote)
            {
                if ((!bCheckSel || item.m_bSelected) && item is CNoteShape)
                {
                    CNoteShape his = (CNoteShape)item;
                    his.m_ntNoteText.m_TextShadow.Visible = bFontShadow;
                }
                else if ((!bCheckSel || item.m_bSelected) && item is CNoteGroup)
                {
                    SetNoteFontShadow(((CNoteGroup)item).m_listNote, bFontShadow, false);
                }
            }
        }
        public void SetFontShadow(bool bFontShadow)
        {
            // Checks in undo, applies the change to the four lists, repaints, notifies and marks
            // the project dirty, like the other setters.
            if (m_curUndoMgr != null) m_curUndoMgr.CheckInUndo((int)EditCommand.EC_NoteAttr, null);
            // 먼저 설정윈도우에 나타나는 State표지는 갱신되지 않는다.기본적으로 PEWindow에 있는 TextAttrChange event투사기를 등록해야 한다.
            SetNoteFontShadow(m_listTopMost, bFontShadow, true);
            SetNoteFontShadow(m_listNote, bFontShadow, true);
            SetNoteFontShadow(m_listMainRole, bFontShadow, true);
            SetNoteFontShadow(m_listThemeBK, bFontShadow, true);
            Invalidate();
            if (OnNoteAdjusting != null)
                OnNoteAdjusting(this, new EventArgs());
            m_IProject.SetProjectDirty();
        }

        //컨테이너 안의 텍스트 Text color속성을 설정한다.(이러한 항목들을 Textbox에서 호출하고 Note 분류의 Text Edit Box를 갱신시킨다.)
        private void SetNoteTextColor(List<CNoteObject> listNote, Color clrText, bool bCheckSel = true)
        {
            // Assigns the colour to selected shapes and to every shape inside selected groups.
            foreach (CNoteObject item in listNote)
            {
                if ((!bCheckSel || item.m_bSelected) && item is CNoteShape)
                {
                    CNoteShape his = (CNoteShape)item;
                    his.m_ntNoteText.m_clrColor = clrText;
                }
                else if ((!bCheckSel || item.m_bSelected) && item is CNoteGroup)
                {
                    SetNoteTextColor(((CNoteGroup)item).m_listNote, clrText, false);
                }
            }
        }
        /// <summary>
        /// With bCheckUndo false, the color is applied and repainted with no undo step, no
        /// OnNoteAdjusting event and no dirty flag.
        /// </summary>
        public void SetTextColor(Color clrText,bool bCheckUndo = true)
        {
            if (m_curUndoMgr != null)
            {
                if (bCheckUndo)
                    m_curUndoMgr.CheckInUndo((int)EditCommand.EC_NoteAttr, null);
            }

            // 먼저 설정윈도우에 나타나는 State표지는 갱신되지 않는다.기본적으로 PEWindow에 있는 TextAttrChange event투사기를 등록해야 한다.
            SetNoteTextColor(m_listTopMost, clrText, true);
            SetNoteTextColor(m_listNote, clrText, true);
            SetNoteTextColor(m_listMainRole, clrText, true);
            SetNoteTextColor(m_listThemeBK, clrText, true);
            // Refresh repaints at once rather than queuing a paint as Invalidate does, so the new
            // colour shows before the method returns.
            Refresh();
            if (bCheckUndo)
            {
                if (OnNoteAdjusting != null)
                    OnNoteAdjusting(this, new EventArgs());
                m_IProject.SetProjectDirty();
            }
        }

        //컨테이너 안의 텍스트 Alignment속성을 설정한다.(이러한 항목들을 Textbox에서 호출하고 Note 분류의 Text Edit Box를 갱신시킨다.)
        private void SetNoteTextAlign(List<CNoteObject> listNote, StringAlignment Alignment, bool bCheckSel = true)
        {
            // Only the text alignment value is stored; no text box is refitted.
            foreach (CNoteObject item in listNote)
            {
                if ((!bCheckSel || item.m_bSelected) && item is CNoteShape)
                {
                    CNoteShape his = (CNoteShape)item;
                    his.m_ntNoteText.m_Alignment = Alignment;
                }
                else if ((!bCheckSel || item.m_bSelected) && item is CNoteGroup)
                {
                    SetNoteTextAlign(((CNoteGroup)item).m_listNote, Alignment, false);
                }
            }
        }
        /// <summary>
        /// The same alignment is applied to selected notes across all four lists.
        /// </summary>
        public void SetTextAlign(StringAlignment Alignment)
        {
            if (m_curUndoMgr != null) m_curUndoMgr.CheckInUndo((int)EditCommand.EC_NoteAttr, null);
            // 먼저 설정윈도우에 나타나는 State표지는 갱신되지 않는다.기본적으로 PEWindow에 있는 TextAttrChange event투사기를 등록해야 한다.
            SetNoteTextAlign(m_listTopMost, Alignment, true);
            SetNoteTextAlign(m_listNote, Alignment, true);
            SetNoteTextAlign(m_listMainRole, Alignment, true);
            SetNoteTextAlign(m_listThemeBK, Alignment, true);
            Invalidate();
            if (OnNoteAdjusting != null)
                OnNoteAdjusting(this, new EventArgs());
            m_IProject.SetProjectDirty();
        }

        //file에 note(편집상자)리스트를 Save한다.
        public void SaveNoteList(string strFileName)
        {
            // Builds a fresh document holding an XML declaration and one "objects" root element.
            XmlDocument xmlDoc = new XmlDocument();          //XmlDocument 클래스 객체화

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(xmldecl);
            XmlElement xe1 = xmlDoc.CreateElement("objects");
            // The root records the running application's ProductVersion.
            xe1.SetAttribute("ver", Application.ProductVersion);   //ProdunctVersion으로 버전정보를 Save한다.
            xmlDoc.AppendChild(xe1);
            // The lists are written in this fixed order under the same root, theme background
            // first and top-most last. The fifth argument is false here, unlike in
            // SaveNoteListBuff.
            DumpNoteToXml(xmlDoc, m_listThemeBK, xe1, false, false, -1);
            DumpNoteToXml(xmlDoc, m_listMainRole, xe1, false, false, -1);
            DumpNoteToXml(xmlDoc, m_listNote, xe1, false, false, -1);
            DumpNoteToXml(xmlDoc, m_listTopMost, xe1, false, false, -1);   //각 목록의 Notes항목들을 모두 Save한다.
            // XmlDocument.Save writes to strFileName and replaces any file already there; I/O
            // exceptions are passed to the caller.
            xmlDoc.Save(strFileName);
        }

        /// <summary>
        /// This builds the same XML as SaveNoteList but returns it as a string instead of writing a
        /// file. Saved for the project, the videos' thumbnails are written beside them.
        /// </summary>
        public string SaveNoteListBuff(bool bForSaveProject = false)
        {
            // Builds the same document structure as SaveNoteList.
            XmlDocument xmlDoc = new XmlDocument();          //XmlDocument 클래스 객체화

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(xmldecl);
            XmlElement xe1 = xmlDoc.CreateElement("objects");
            xe1.SetAttribute("ver", Application.ProductVersion);   //ProdunctVersion으로 버전정보를 Save한다.
            xmlDoc.AppendChild(xe1);
            // bForSaveProject goes to DumpNoteToXml as the fifth argument; in the file-saving
            // version that argument is always false.
            DumpNoteToXml(xmlDoc, m_listThemeBK, xe1, false, bForSaveProject, -1);
            DumpNoteToXml(xmlDoc, m_listMainRole, xe1, false, bForSaveProject, -1);
            DumpNoteToXml(xmlDoc, m_listNote, xe1, false, bForSaveProject, -1);
            DumpNoteToXml(xmlDoc, m_listTopMost, xe1, false, bForSaveProject, -1);   //각 목록의 Notes항목들을 모두 Save한다.

            // OuterXml returns the whole document, declaration included, as a string. The "UTF-8"
            // in the declaration is only text here, because nothing is encoded to bytes.
            return xmlDoc.OuterXml;
        }
    }
}
