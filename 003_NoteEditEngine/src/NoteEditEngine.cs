/*
 * Editing helpers for slide notes: an Area struct given by its edges, and a static class of
 * editor-wide settings and routines over lists of CNoteObject. The Find, Has and Get lookups
 * search only the top level of a list, while ShiftNoteTime also descends into groups. The other
 * routines cover rectangle math, modifier-key state, animation XML, font choices and cutting a
 * time segment out of a note list. The static fields are shared by every caller in the process.
 * DrawThumbnail switches BaseEditWnd.m_DrawMode and CNoteMosaic.m_bmpThumbBK only while it draws,
 * so notes that read them, such as CNoteVideo.GetSourceBitmap, use thumbnail sources, and then it
 * restores them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using BasicUtility;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    /// <summary>
    /// A rectangle stored as four edges rather than as a size; the constructor assigns the fields
    /// by name, so their declaration order does not matter.
    /// </summary>
    public struct Area
    {
        public Area(int left, int top, int right, int bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
        public int top;
        public int right;
        public int bottom;
        public int left;

        /// <summary>
        /// Swaps the edges so that left &lt;= right and top &lt;= bottom; for example, Area(10, 0,
        /// 2, 5) becomes left 2, right 10.
        /// </summary>
        public void NormalizeRect()
        {
            if (left > right)
            {
                int temp = left;
                left = right;
                right = temp;
            }
            if (top > bottom)
            {
                int temp = top;
                top = bottom;
                bottom = temp;
            }
        }
    }

    public static class NoteEditUtility
    {
        static public CNoteDefaultValue VideoDefaultNote = new CNoteDefaultValue();
        /// <summary>
        /// A negative width means X holds the right edge, so the width is flipped and X moves left
        /// by it: X=10 with Width=-4 becomes X=6 with Width=4. Height and Y are handled the same
        /// way.
        /// </summary>
        public static void NormalizeRectangle(ref Rectangle rect)
        {
            if (rect.Width < 0)
            {
                rect.Width = -rect.Width;
                rect.X = rect.X - rect.Width;
            }
            if (rect.Height < 0)
            {
                rect.Height = -rect.Height;
                rect.Y = rect.Y - rect.Height;
            }
        }
        /// <summary>
        /// Float version of the normalization above, with the same sign flip and origin shift.
        /// </summary>
        public static void NormalizeRectangle(ref RectangleF rect)
        {
            if (rect.Width < 0)
            {
                rect.Width = -rect.Width;
                rect.X = rect.X - rect.Width;
            }
            if (rect.Height < 0)
            {
                rect.Height = -rect.Height;
                rect.Y = rect.Y - rect.Height;
            }
        }
        public static int nGridSize = 8;
        /// <summary>
        /// Both canvas sizes are capped by the primary screen and computed once, when the class is
        /// first used. DrawThumbnail passes them to each note as the logical size that gets scaled
        /// into the thumbnail.
        /// </summary>
        public static int nSlideCanvasWidth = Math.Min(1366, Screen.PrimaryScreen.Bounds.Width);
        public static int nSlideCanvasHeight = Math.Min(800, Screen.PrimaryScreen.Bounds.Height);
        public static bool m_bGridVisible = false;
        public static bool m_bGridEnable = true;
        /// <summary>
        /// Sixteen custom color slots, all starting with the same value.
        /// </summary>
        public static int[] m_nCustomColors = new int[16] {	(int)0xFFFFFF, (int)0xFFFFFF, (int)0xFFFFFF, (int)0xFFFFFF, 
                                                            (int)0xFFFFFF, (int)0xFFFFFF, (int)0xFFFFFF, (int)0xFFFFFF, 
                                                            (int)0xFFFFFF, (int)0xFFFFFF, (int)0xFFFFFF, (int)0xFFFFFF, 
                                                            (int)0xFFFFFF, (int)0xFFFFFF, (int)0xFFFFFF, (int)0xFFFFFF
                                                           };
        /// <summary>
        /// Distance from pt to the segment LinePt1 to LinePt2. cs tests whether pt lies past
        /// LinePt1 along the segment direction (positive dot product), and cs2 tests whether it
        /// lies before LinePt2. When both hold, the result is the perpendicular distance, the cross
        /// product divided by the segment length. Otherwise it is the distance to the nearer
        /// endpoint. For (0,0) to (10,0) and pt (5,3), both tests hold and the result is 3; for pt
        /// (12,3), cs2 fails and the result is the distance to (10,0), sqrt(13).
        /// </summary>
        public static double DistanceToLine(Point pt, Point LinePt1, Point LinePt2)
        {
            // 점과 직선 LinePt1, LinePt2 사이의 최단거리 계산
            double x3 = pt.X - LinePt1.X;
            double y3 = pt.Y - LinePt1.Y;

            double x4 = LinePt2.X - LinePt1.X;
            double y4 = LinePt2.Y - LinePt1.Y;

            bool cs = x3 * x4 + y3 * y4 > 0;
            bool cs2 = (pt.X - LinePt2.X) * x4 + (pt.Y - LinePt2.Y) * y4 < 0;

            // When the two endpoints are equal, x4 and y4 are 0, so cs is false and the division
            // is never reached; the result is the distance to LinePt1.
            if (cs && cs2)
            {
                return Math.Abs((x4 * y3 - y4 * x3) / Math.Sqrt((Math.Pow(x4, 2) + Math.Pow(y4, 2))));
            }
            else if (cs)
            {
                return Math.Sqrt(Math.Pow(pt.X - LinePt2.X, 2) + Math.Pow(pt.Y - LinePt2.Y, 2));
            }
            else
            {
                return Math.Sqrt(Math.Pow(pt.X - LinePt1.X, 2) + Math.Pow(pt.Y - LinePt1.Y, 2));
            }
        }

        /// <summary>
        /// Returns a copy of rcBound grown just enough on each axis to reach pt; the rectangle is a
        /// value type, so the caller's copy is untouched. For (0,0,10,10) and pt (15,-5), the width
        /// grows to 15, Y moves to -5 and the height grows to 15. A point exactly on Right or
        /// Bottom leaves the size unchanged.
        /// </summary>
        public static Rectangle ExtentRectBound(Rectangle rcBound, Point pt)
        {
            // Extend Rectangle bound in order to embrace the specified point
            if (pt.X < rcBound.Left)
            {
                rcBound.Width += rcBound.X - pt.X;
                rcBound.X = pt.X;
            }
            else if (pt.X > rcBound.Right)
            {
                rcBound.Width += pt.X - rcBound.Right;
            }

            if (pt.Y < rcBound.Top)
            {
                rcBound.Height += rcBound.Y - pt.Y;
                rcBound.Y = pt.Y;
            }
            else if (pt.Y > rcBound.Bottom)
            {
                rcBound.Height += pt.Y - rcBound.Bottom;
            }

            return rcBound;
        }

        public static bool IsCtrlKeyDown()
        {
            Win32API.GetKeyState((int)Win32API.VIRTUAL_KEY.VK_CONTROL); // VK_CONTROL
            // GetKeyState sets the high bit 0x8000 while the key is held down.
            return ((Win32API.GetKeyState((int)Win32API.VIRTUAL_KEY.VK_CONTROL)) & 0x8000) == 0x00 ? false : true;
        }
        public static bool IsShiftKeyDown()
        {
            return ((Win32API.GetKeyState((int)Win32API.VIRTUAL_KEY.VK_SHIFT)) & 0x8000) == 0x00 ? false : true;
        }
        /// <summary>
        /// VK_MENU is the Win32 code for the Alt key.
        /// </summary>
        public static bool IsAltKeyDown()
        {
            return ((Win32API.GetKeyState((int)Win32API.VIRTUAL_KEY.VK_MENU)) & 0x8000) == 0x00 ? false : true;
        }

        /// <summary>
        /// Pairs a teacher note with the first CNoteFsPlayer that has the same file path and the
        /// same source begin and end positions. Only the top level is searched, and null means no
        /// match. A null list is not checked here, so foreach throws on it.
        /// </summary>
        public static CNoteFsPlayer FindRelatedFsObject(List<CNoteObject> listNote, CNoteTeacher noteTeacher)
        {
            foreach (CNoteObject note in listNote)
            {
                if (note is CNoteFsPlayer)
                {
                    CNoteFsPlayer fs = (CNoteFsPlayer)note;
                    if (fs.m_strFilePath == noteTeacher.m_strFilePath
                        && fs.m_nSrcBeginPos == noteTeacher.m_nSrcBeginPos
                        && fs.m_nSrcEndPos == noteTeacher.m_nSrcEndPos)
                    {
                        return fs;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// The reverse of FindRelatedFsObject, using the same three-field match, top-level search
        /// and null result.
        /// </summary>
        public static CNoteTeacher FindRelatedTeacher(List<CNoteObject> listNote, CNoteFsPlayer noteFsObject)
        {
            foreach (CNoteObject note in listNote)
            {
                if (note is CNoteTeacher)
                {
                    CNoteTeacher teacher = (CNoteTeacher)note;
                    if (noteFsObject.m_strFilePath == teacher.m_strFilePath
                        && noteFsObject.m_nSrcBeginPos == teacher.m_nSrcBeginPos
                        && noteFsObject.m_nSrcEndPos == teacher.m_nSrcEndPos)
                    {
                        return teacher;
                    }
                }
            }
            return null;
        }

        public static bool HasFsObject(List<CNoteObject> listNote)
        {
            foreach (CNoteObject note in listNote)
            {
                if (note is CNoteFsPlayer)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first CNoteFsPlayer in list order; a null list or no match gives null.
        /// </summary>
        public static CNoteFsPlayer GetFsObject(List<CNoteObject> listNote)
        {
            if (listNote == null)
                return null;

            foreach (CNoteObject note in listNote)
            {
                if (note is CNoteFsPlayer)
                    return (CNoteFsPlayer)note;
            }

            return null;
        }

        /// <summary>
        /// Same as GetFsObject, but for the first CNoteTeacher.
        /// </summary>
        public static CNoteTeacher GetTeacherObject(List<CNoteObject> listNote)
        {
            if (listNote == null)
                return null;

            foreach (CNoteObject note in listNote)
            {
                if (note is CNoteTeacher)
                    return (CNoteTeacher)note;
            }

            return null;
        }

        public static bool HasVideoPlayerObject(List<CNoteObject> listNote)
        {
            foreach (CNoteObject note in listNote)
            {
                if (note is CNoteVideoPlayer)
                    return true;
            }
            return false;
        }

        public static CNoteVideoPlayer GetNoteVideoPlayerObject(List<CNoteObject> listNote)
        {
            foreach (CNoteObject note in listNote)
            {
                if (note is CNoteVideoPlayer)
                    return (CNoteVideoPlayer)note;
            }

            return null;
        }

        public static CNoteVideo GetNoteVideoObject(List<CNoteObject> listNote)
        {
            foreach (CNoteObject note in listNote)
            {
                if (note is CNoteVideo)
                    return (CNoteVideo)note;
            }

            return null;
        }

        /// <summary>
        /// True when either video note type is present at the top level.
        /// </summary>
        public static bool HasVideo(List<CNoteObject> listNote)
        {
            foreach (CNoteObject note in listNote)
            {
                if (note is CNoteVideoPlayer || note is CNoteVideo)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Walks the integer values 0 to Last-1 and compares each enum name with strDashStyle,
        /// ignoring case. Last is returned as the "not found" result, including for null or unknown
        /// input.
        /// </summary>
        public static NotePenDashType MapPenDashType(string strDashStyle)
        {
            for (int i = 0; i < (int)NotePenDashType.Last; i++)
            {
                if (String.Compare(strDashStyle, ((NotePenDashType)i).ToString(), true) == 0)
                {
                    return (NotePenDashType)i;
                }
            }

            return NotePenDashType.Last;
        }

        /**********************************************
         * Overlap check for two ranges
         * 
         * Local range parameter is NOT need to be normalized
         **********************************************/
        public static bool IsOverlapRange(int nRange1Begin, int nRange1End, int nRange2Begin, int nRange2End)
        {
            // Treats the ranges as half-open [begin, end). The three tests catch range2 starting
            // inside range1, range2 ending inside range1, and range1 starting strictly inside
            // range2. (0,10) and (5,20) match the first test. (0,10) and (10,20) fail all three,
            // so ranges that only touch do not count as overlapping.
            if (nRange1Begin <= nRange2Begin && nRange2Begin < nRange1End)
            {
                return true;
            }
            else if (nRange1Begin < nRange2End && nRange2End <= nRange1End)
            {
                return true;
            }
            else if (nRange2Begin < nRange1Begin && nRange1Begin < nRange2End)
            {
                return true;
            }

            return false;
        }

        /************************************************************************
         * Description
         *  TransparentToAlpha : Convert transparent value to alpha value.
         *                       This function is only using for displaing transparent value.
         *  AlphaToTransparent : Convert aplha value to transparent value.
         *                       This function is only using for displaing transparent value.
         * 
         * Parameters
         *  nTrans : Current transparent value ranged from 0 to nTransMax
         *  nTransMax: 100
         * 
         * Return Values : 
         *  It will return alpha or tnasparent value.
         ************************************************************************/
        public static int TransparentToAlpha(int nTrans, int nTransMax)
        {
            // Integer math that multiplies before dividing; with nTransMax 100, nTrans 30 gives
            // 70*255/100 = 178. An nTransMax of 0 throws DivideByZeroException.
            return (int)((nTransMax - nTrans) * 255 / nTransMax);
        }

        public static int AlphaToTransparent(int nAlpha, int nTransMax)
        {
            // The inverse, truncating the same way: alpha 178 gives 77*100/255 = 30, so the round
            // trip comes back to the value above.
            return (int)((255 - nAlpha) * nTransMax / 255);
        }

        /// <summary>
        /// Writes one animation element per entry. The target object is stored as its index in
        /// objList, and the enums as their integer values. ParserXmlToAni resolves that index
        /// against its own list, so both lists must have the same order. An ActObject that is not
        /// in objList is written as -1.
        /// </summary>
        public static void DumpAniToXml(XmlDocument doc, List<Animation> aniList, List<CNoteObject> objList, XmlElement animations)
        {
            for (int i = 0; i < aniList.Count; i++)
            {
                Animation ani = aniList[i];
                XmlElement animation = doc.CreateElement("animation");
                animation.SetAttribute("objindex", objList.IndexOf(ani.ActObject).ToString());
                animation.SetAttribute("type", ((int)ani.AniType).ToString());
                animation.SetAttribute("starttype", ((int)ani.StartType).ToString());
                animation.SetAttribute("duration", ani.Duration.ToString());
                animations.AppendChild(animation);
            }
        }

        public static void ParserXmlToAni(XmlDocument doc, List<Animation> aniList, List<CNoteObject> listNote)
        {
            // parsing animations
            XmlNodeList XmlNodes = doc.SelectNodes("slide/animations/animation");
            // Reads the nodes under slide/animations/animation and passes them to the overload
            // that does the parsing.
            ParserXmlToAni(XmlNodes, doc, aniList, listNote);
        }

        /// <summary>
        /// Clears aniList, then adds one Animation per element in document order, binding each to
        /// listNote[objindex]. A missing or non-numeric attribute makes Convert.ToInt32 throw, and
        /// an index outside listNote throws when the note is looked up.
        /// </summary>
        public static void ParserXmlToAni(XmlNodeList XmlNodes, XmlDocument doc, List<Animation> aniList, List<CNoteObject> listNote)
        {
            if (XmlNodes.Count > 0)
            {
                if (aniList == null)
                {
                    aniList = new List<Animation>();
                }
            }
            // remove all animation objects
            if (aniList != null)
                aniList.Clear();

            for (int i = 0; i < XmlNodes.Count; i++)
            {
                XmlElement animation = (XmlElement)XmlNodes.Item(i);
                int nIndex = Convert.ToInt32(animation.GetAttribute("objindex"));
                Animation ani = new Animation(listNote[nIndex]);
                ani.AniType = (TypeOfAni)Convert.ToInt32(animation.GetAttribute("type"));
                ani.StartType = (TypeOfAniStart)Convert.ToInt32(animation.GetAttribute("starttype"));
                ani.Duration = Convert.ToInt32(animation.GetAttribute("duration"));
                aniList.Add(ani);
            }
        }

        /// <summary>
        /// Adds nShiftTime to the start and end time of every note, to each position time of a
        /// CNoteMultiPos, and recursively to the members of each group. A negative shift moves
        /// notes earlier, and times are not clamped at zero.
        /// </summary>
        public static void ShiftNoteTime(List<CNoteObject> listNote, int nShiftTime)
        {
            foreach (CNoteObject note in listNote)
            {
                // 기본 시작 끝 시간을 이동
                note.m_nStartTime += nShiftTime;
                note.m_nEndTime += nShiftTime;
                // 모습 시간 설정이 필요한 객체
                if (note is CNoteMultiPos)
                {
                    foreach (PositionInfo posInfo in ((CNoteMultiPos)note).m_listPosInfo)
                    {
                        posInfo.m_nTime += nShiftTime;
                    }
                }
                // 그룹 객체인 경우는 소속 객체를  모두 이동
                else if (note is CNoteGroup)
                {
                    ShiftNoteTime(((CNoteGroup)note).m_listNote, nShiftTime);
                }
            }
        }

        /// <summary>
        /// Reads one pixel through the control's device context and releases the DC straight away.
        /// GetPixel returns a COLORREF, which holds red in the low byte and blue in the third byte,
        /// so the bytes are unpacked in that order. The three-argument FromArgb gives an opaque
        /// color.
        /// </summary>
        public static Color GetControlColor(Control ctrl, int nX, int nY)
        {
            IntPtr hdc = Win32API.GetDC(ctrl.Handle);
            uint c = Win32API.GetPixel(hdc, nX, nY);
            Win32API.ReleaseDC(ctrl.Handle, hdc);

            uint red = (c & 0xFF);
            uint green = (c & 0xFF00) >> 8;
            uint blue = (c & 0xFF0000) >> 16;

            return Color.FromArgb((int)red, (int)green, (int)blue);
        }

        // NoteEdit and Animation Editor update
        public static string GetAniEffectName(TypeOfNoteAni nAniType, bool bStartAni)
        {
            // NoEffect, Fade, Fly and Zoom use different resource keys for the start and end
            // effects. Any other type uses its enum name as the key for both.
            string strEffect = "";
            switch (nAniType)
            {
                case TypeOfNoteAni.NoEffect:
                    if (bStartAni)
                        strEffect = Lang.GetResource("NoteEditor", "Appear");
                    else
                        strEffect = Lang.GetResource("NoteEditor", "Disappear");
                    break;
                case TypeOfNoteAni.Fade:
                    if (bStartAni)
                        strEffect = Lang.GetResource("NoteEditor", "FadeIn");
                    else
                        strEffect = Lang.GetResource("NoteEditor", "FadeOut");
                    break;
                case TypeOfNoteAni.Fly:
                    if (bStartAni)
                        strEffect = Lang.GetResource("NoteEditor", "FlyIn");
                    else
                        strEffect = Lang.GetResource("NoteEditor", "FlyOut");
                    break;
                case TypeOfNoteAni.Zoom:
                    if (bStartAni)
                        strEffect = Lang.GetResource("NoteEditor", "ZoomIn");
                    else
                        strEffect = Lang.GetResource("NoteEditor", "ZoomOut");
                    break;
                default:
                    strEffect = Lang.GetResource("NoteEditor", nAniType.ToString());
                    break;
            }

            return strEffect;
        }

        public static void GetAnimationOptionName(List<string> listOptionName, TypeOfNoteAni noteAni, bool bStartAni)
        {
            // The list is cleared and refilled. Fly gets four directions in the order top, right,
            // bottom, left, worded as "from" for a start effect and "to" for an end effect. Every
            // other type gets a single "none" entry.
            listOptionName.Clear();
            switch (noteAni)
            {
                case TypeOfNoteAni.Fly:
                    listOptionName.Add(Lang.GetResource("NoteEditor", bStartAni ? "FlyFromTop" : "FlyToTop"));
                    listOptionName.Add(Lang.GetResource("NoteEditor", bStartAni ? "FlyFromRight" : "FlyToRight"));
                    listOptionName.Add(Lang.GetResource("NoteEditor", bStartAni ? "FlyFromBottom" : "FlyToBottom"));
                    listOptionName.Add(Lang.GetResource("NoteEditor", bStartAni ? "FlyFromLeft" : "FlyToLeft"));
                    break;
                default:
                    listOptionName.Add(Lang.GetResource("NoteEditor", "OptNone"));
                    break;
            }
        }

        /// <summary>
        /// Keeps fStyle if the family supports it. From Regular it falls back to Bold, then Italic,
        /// then Underline. From any other style it toggles one flag with XOR, trying Bold, then
        /// Italic, then Underline; for example, Bold|Italic first tries Italic alone, then Bold
        /// alone.
        /// </summary>
        public static System.Drawing.FontStyle GetAvailableFontStyle(FontFamily fFamily, System.Drawing.FontStyle fStyle)
        {
            // 현재 상태의 글꼴이 출력 가능한 경우는 그대로 사용
            if (fFamily.IsStyleAvailable(fStyle))
                return fStyle;

            // 기본 상태가 안되므로 굵게나 기울임중에 하나로 이동
            if (fStyle == System.Drawing.FontStyle.Regular)
            {
                if (fFamily.IsStyleAvailable(System.Drawing.FontStyle.Bold))
                    return System.Drawing.FontStyle.Bold;
                else if (fFamily.IsStyleAvailable(System.Drawing.FontStyle.Italic))
                    return System.Drawing.FontStyle.Italic;
                else if (fFamily.IsStyleAvailable(System.Drawing.FontStyle.Underline))
                    return System.Drawing.FontStyle.Underline;
            }
            else
            {
                if (fFamily.IsStyleAvailable(fStyle ^ System.Drawing.FontStyle.Bold))
                    return fStyle ^ System.Drawing.FontStyle.Bold;
                else if (fFamily.IsStyleAvailable(fStyle ^ System.Drawing.FontStyle.Italic))
                    return fStyle ^ System.Drawing.FontStyle.Italic;
                else if (fFamily.IsStyleAvailable(fStyle ^ System.Drawing.FontStyle.Underline))
                    return fStyle ^ System.Drawing.FontStyle.Underline;
            }

            // 기본 상태로도, 굵게나 기울임중에 하나로도 텍스트 출력이 불가능하므로 가능한 스타일을 확인
            int i = (int)System.Drawing.FontStyle.Regular;
            // The last resort scans the style values 0 to 7, which is every combination of Bold,
            // Italic and Underline, and returns the first one available. If none is available, the
            // loop ends with i = 8, and that value is returned.
            for (i = 0; i <= (int)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline); i++)
            {
                if (fFamily.IsStyleAvailable((System.Drawing.FontStyle)i))
                    break;
            }
            return (System.Drawing.FontStyle)i;
        }

        /// <summary>
        /// Appends, without clearing, 8 to 12 with 10.5 after 10, then 14 to 20 in steps of 2, 24
        /// to 48 in steps of 4, 54 to 72 in steps of 6, and 80, 88 and 96.
        /// </summary>
        public static void GenerateFontSizeList(List<string> listFontSize)
        {
            for (int i = 8; i <= 12; i++)
            {
                listFontSize.Add(i.ToString());
                if (i == 10)
                    listFontSize.Add("10.5");
            }

            for (int i = 14; i <= 20; i += 2)
            {
                listFontSize.Add(i.ToString());
            }

            for (int i = 24; i <= 48; i += 4)
            {
                listFontSize.Add(i.ToString());
            }

            for (int i = 54; i <= 72; i += 6)
            {
                listFontSize.Add(i.ToString());
            }

            for (int i = 80; i <= 96; i += 8)
            {
                listFontSize.Add(i.ToString());
            }
        }


        /// <summary>
        /// Cuts the time span [begin, end) out of the notes and pulls everything after it back by
        /// its length. The loop runs backwards, so removing a note does not skip the next one. For
        /// a cut of 10 to 20 (shift -10): a note at 12 to 18 is removed, 5 to 30 becomes 5 to 20, 5
        /// to 15 is trimmed at 10, 15 to 30 is trimmed at 20 and then shifted, and 25 to 40 becomes
        /// 15 to 30. Notes that end at or before 10 match no branch and stay as they are.
        /// </summary>
        static public void ModifyNoteForRemoveSeg(List<CNoteObject> listNote, int nRemoveSegBegin, int nRemoveSegEnd)
        {
            int nMoveValue = -(nRemoveSegEnd - nRemoveSegBegin);
            for (int i = listNote.Count - 1; i >= 0; i--)
            {
                CNoteObject note = listNote[i];

                // contained case : 통쨰로 잘릴 때, note 전체 삭제
                if (nRemoveSegBegin <= note.m_nStartTime && note.m_nEndTime <= nRemoveSegEnd)
                {
                    listNote.Remove(note);
                }
                // Note 가 잘린 구간을 포함하고 있는 경우, 그 길이만큼 뒤의 EndTime을 조정
                else if (note.m_nStartTime < nRemoveSegBegin
                    && nRemoveSegEnd < note.m_nEndTime)
                {
                    note.m_nEndTime += nMoveValue;
                }
                // 잘린 구간의 왼쪽 앞에 note 의 일부가 나오는 경우, 해당 note의 end time을 조정
                else if (note.m_nStartTime < nRemoveSegBegin &&
                    nRemoveSegBegin < note.m_nEndTime)
                {
                    note.SplitTrim(nRemoveSegBegin, true);
                }
                // 잘린 구간의 오른쪽에 note의 일부가 나오는 경우, 해당 note를  잘라서(end time = remove segment time)
                //                   잘린 길이만큼 앞의 시간과 끝 시간을 땡김
                else if (note.m_nStartTime < nRemoveSegEnd &&
                    nRemoveSegEnd < note.m_nEndTime)
                {
                    note.SplitTrim(nRemoveSegEnd, false);
                    note.m_nStartTime += nMoveValue;
                    note.m_nEndTime += nMoveValue;
                }
                // 잘린 구간 이후에 있는 note는 앞의 시간과 끝 시간을 땡김
                else if (nRemoveSegEnd <= note.m_nStartTime)
                {
                    note.m_nStartTime += nMoveValue;
                    note.m_nEndTime += nMoveValue;
                }
            }
        }
        static public void DrawThumbnail(Bitmap bmpThumb, List<CNoteObject> listNote)
        {
            // The previous mode is saved so the editor's normal drawing state can be restored
            // after the thumbnail pass.
            NoteDrawMode oldMode = BaseEditWnd.m_DrawMode;

            BaseEditWnd.m_DrawMode = NoteDrawMode.Draw_Thumbnail;

            using (Graphics g = Graphics.FromImage(bmpThumb))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias; // 부드러운 선 처리
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;  // 문자열 입력 시, 안티 에일리어싱(계단현상제거) 지원

                CNoteMosaic.m_bmpThumbBK = bmpThumb;

                // The bitmap is filled with white first, so each note draws over a blank
                // background and not over earlier contents. Notes are drawn in list order, so
                // later notes paint over earlier ones, and each is scaled from the slide canvas
                // size to the bitmap size.
                g.FillRectangle(Brushes.White, 0, 0, bmpThumb.Width, bmpThumb.Height);
                foreach (CNoteObject note in listNote)
                {
                    note.DrawNote(g,
                        0, 0, bmpThumb.Width, bmpThumb.Height,
                        nSlideCanvasWidth, nSlideCanvasHeight,
                        -1, 255);
                }

                // The mosaic background reference is cleared before the Graphics object is
                // disposed, so the static field does not keep pointing at the thumbnail once
                // drawing ends.
                CNoteMosaic.m_bmpThumbBK = null;
            }

            BaseEditWnd.m_DrawMode = oldMode;
        }
    }
}
