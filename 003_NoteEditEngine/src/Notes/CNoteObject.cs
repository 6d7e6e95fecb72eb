/*
 * Base class for a timed note on an editing canvas: it holds the note's timing, position,
 * animation and shadow state, maps source coordinates into a scaled, offset view, and draws and
 * hit-tests a selection outline with resize handles. DrawNote saves the graphics transform, lets
 * ModifyTransform apply fly or zoom motion, calls the virtual DrawNoteRect, then restores the
 * transform. Outline drawing, hit testing and the animation transform all get the rectangle from
 * virtual GetObjPosition and scale it with ResizeRect, using a ratio of view size minus twice the
 * offset over source size. GetCurAlpha and ComputeCurColor turn the current time into an opacity,
 * either from the start/end fade settings or from the action-animation list. Two static fields are
 * shared by every note: a global animation switch and a mode checker that decides whether resize
 * handles are drawn and hit-tested.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using NoteEditEngine.Properties;

namespace NoteEditEngine.Notes
{
    public class CNoteObject
    {
        /// <summary>
        /// Side length of each square resize handle; because it is odd, integer halving gives 3
        /// pixels on each side of the anchor point.
        /// </summary>
        public const int RESIZE_HANDLE_WIDTH = 7;

        /// <summary>
        /// Shared by all notes: when false, ModifyTransform applies no motion and GetCurAlpha falls
        /// back to 255 unless an action-animation list or a -1 time decides first.
        /// </summary>
        public static bool m_bAnimation = false;  //! Check whether perform an animation effect or not
        /// <summary>
        /// Shared by all notes; when null, resize handles are always drawn and hit-tested.
        /// </summary>
        public static IModeChecker m_pIModeChecker = null;//! Interface to check current mode

        public TypeOfNote m_type;           //! type of this note
        public int m_nID;                //! id value of this note
        public TypeOfHandle m_handletype;   //! handle type of this note
        public int m_nStartTime;            //! time to start display note
        public int m_nEndTime;              //! time to end display note
        public Area m_rcRect;               //! display position
        public bool m_bSelected;            //! indicate whether this note is selected state or not
        public string m_strAlias { get; set; }           //! alias name for note
        public bool m_bThemeBK;             //! flag to check whether this is a note for background image or not
        public bool m_bLayoutObj;           //! flag to check whether this is layout obj or not
        public bool m_bPauseVideo;          //! flag to check whether the video should be paused or not
        public bool m_bVisible;             //! indicates whether the note is visible or not
        public CNoteShadow m_Shadow { get; set; }        //! shadow properties
        public TypeOfNoteAni m_StartAni;    //! animation effect on start time
        public TypeOfNoteAni m_EndAni;      //! animation effect on end time
        public int m_nStartAniDuration;     //! duration of animation effect on start time, if animation is none, just zero
        public int m_nEndAniDuration;       //! duration of animation effect on end time, if animation is none, just zero
        public int m_nStartAniOption;     //! To select direction of animation
        public int m_nEndAniOption;       //! To select direction of animation
        /// <summary>
        /// When non-null, DrawNote draws the note at any time, and GetCurAlpha takes its opacity
        /// from this list instead of the start/end fades.
        /// </summary>
        public List<AniInfo> m_AniInfoList; //! To save action animation information(start, duration)

        internal CNoteObject(TypeOfNote type)
        {
            // Defaults: shown from 0 to 1000 time units at a 300x220 rectangle at the origin, with
            // a 700-unit fade at both ends and an ID of -1.
            m_type = type;
            m_nStartTime = 0;
            m_nEndTime = 1000;
            m_rcRect = new Area(0, 0, 300, 220);
            m_bSelected = false;

            m_StartAni = TypeOfNoteAni.Fade;
            m_EndAni = TypeOfNoteAni.Fade;
            m_nStartAniDuration = 700;
            m_nEndAniDuration = 700;
            m_nStartAniOption = 0;
            m_nEndAniOption = 0;
            m_bThemeBK = false;
            m_bLayoutObj = false;
            m_bPauseVideo = false;
            m_strAlias = "";
            m_bVisible = true;
            m_nID = -1;

            // The shadow is handed its owner so it can refer back to this note.
            m_Shadow = new CNoteShadow(this);
        }

        static public void ResizeRect(Area rcSrc, ref Area rcResize, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY)
        {
            // Each edge is scaled, offset and rounded half up by adding 0.5 before Floor; e.g.
            // offset 20, left 10, ratio 0.5 gives 25.5, stored as 25.
            rcResize.left = (int)Math.Floor(nOffsetX + rcSrc.left * fRatioX + 0.5f);
            rcResize.right = (int)Math.Floor(nOffsetX + rcSrc.right * fRatioX + 0.5f);
            rcResize.top = (int)Math.Floor(nOffsetY + rcSrc.top * fRatioY + 0.5f);
            rcResize.bottom = (int)Math.Floor(nOffsetY + rcSrc.bottom * fRatioY + 0.5f);
        }

        static public void ResizeRect(Rectangle rcSrc, ref Area rcResize, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY)
        {
            // Example for the width-based right edge: X 10, Width 101, ratio 0.5, offset 0 gives
            // left floor(5.5)=5 and right floor(5+50.5+0.5)=56.
            rcResize.left = (int)Math.Floor(nOffsetX + rcSrc.X * fRatioX + 0.5f);
            // right and bottom are computed from the already rounded left and top, so in this
            // overload the offset is already included in right and bottom.
            rcResize.right = (int)Math.Floor(rcResize.left + rcSrc.Width * fRatioX + 0.5f);
            rcResize.top = (int)Math.Floor(nOffsetY + rcSrc.Y * fRatioY + 0.5f);
            rcResize.bottom = (int)Math.Floor(rcResize.top + rcSrc.Height * fRatioY + 0.5f);
        }

        static public Pen GiveMeAPen(Color clr, float fWidth, NotePenDashType nDashType)
        {
            Pen pen = new Pen(clr, fWidth);

            // Dash types that no case matches keep the pen's default dash style.
            switch (nDashType)
            {
            case NotePenDashType.Solid:
                pen.DashStyle = DashStyle.Solid;
                break;
            case NotePenDashType.Dot:
                pen.DashStyle = DashStyle.Dot;
                break;
            case NotePenDashType.Dash:
                pen.DashStyle = DashStyle.Dash;
                break;
            case NotePenDashType.DashDot:
                pen.DashStyle = DashStyle.DashDot;
                break;
            case NotePenDashType.DashDotDot:
                pen.DashStyle = DashStyle.DashDotDot;
                break;
            }

            return pen;
        }

        virtual protected void GenerateResizeHandle(Rectangle rect, List<Rectangle> listRect)
        {
            BasicGenerateResizeHandle(rect, listRect);
        }

        static public void BasicGenerateResizeHandle(Rectangle rect, List<Rectangle> listRect)
        {
            // Each handle is a 7x7 square centred on its anchor point, reaching from 3 pixels
            // before the anchor to 3 pixels after it.
            Rectangle rectLT = new Rectangle(rect.Left - RESIZE_HANDLE_WIDTH / 2, rect.Top - RESIZE_HANDLE_WIDTH / 2, RESIZE_HANDLE_WIDTH, RESIZE_HANDLE_WIDTH);
            Rectangle rectRT = new Rectangle(rect.Right - RESIZE_HANDLE_WIDTH / 2, rect.Top - RESIZE_HANDLE_WIDTH / 2, RESIZE_HANDLE_WIDTH, RESIZE_HANDLE_WIDTH);
            Rectangle rectRB = new Rectangle(rect.Right - RESIZE_HANDLE_WIDTH / 2, rect.Bottom - RESIZE_HANDLE_WIDTH / 2, RESIZE_HANDLE_WIDTH, RESIZE_HANDLE_WIDTH);
            Rectangle rectLB = new Rectangle(rect.Left - RESIZE_HANDLE_WIDTH / 2, rect.Bottom - RESIZE_HANDLE_WIDTH / 2, RESIZE_HANDLE_WIDTH, RESIZE_HANDLE_WIDTH);

            // Midpoints use integer division, so for odd spans the edge handles sit half a pixel
            // toward the top or left.
            int nCenterX = (rect.Left + rect.Right) / 2;
            int nCenterY = (rect.Top + rect.Bottom) / 2;
            Rectangle rectCT = new Rectangle(nCenterX - RESIZE_HANDLE_WIDTH / 2, rect.Top - RESIZE_HANDLE_WIDTH / 2, RESIZE_HANDLE_WIDTH, RESIZE_HANDLE_WIDTH);
            Rectangle rectRC = new Rectangle(rect.Right - RESIZE_HANDLE_WIDTH / 2, nCenterY - RESIZE_HANDLE_WIDTH / 2, RESIZE_HANDLE_WIDTH, RESIZE_HANDLE_WIDTH);
            Rectangle rectCB = new Rectangle(nCenterX - RESIZE_HANDLE_WIDTH / 2, rect.Bottom - RESIZE_HANDLE_WIDTH / 2, RESIZE_HANDLE_WIDTH, RESIZE_HANDLE_WIDTH);
            Rectangle rectLC = new Rectangle(rect.Left - RESIZE_HANDLE_WIDTH / 2, nCenterY - RESIZE_HANDLE_WIDTH / 2, RESIZE_HANDLE_WIDTH, RESIZE_HANDLE_WIDTH);

            // The order is clockwise from the top-left corner; HitTest casts the 1-based position
            // in this list to TypeOfHandle, so reordering changes which handle is reported.
            listRect.Add(rectLT);
            listRect.Add(rectCT);
            listRect.Add(rectRT);
            listRect.Add(rectRC);
            listRect.Add(rectRB);
            listRect.Add(rectCB);
            listRect.Add(rectLB);
            listRect.Add(rectLC);
        }

        virtual protected bool PtInObject(Point pt, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY, int nCurPos)
        {
            return BasicPtInObject(pt, nOffsetX, nOffsetY, fRatioX, fRatioY, nCurPos);
        }

        protected bool BasicPtInObject(Point pt, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY, int nCurPos)
        {
            Area rcResize = new Area(0, 0, 0, 0);
            // Same scaling as the outline, so a point counts as inside exactly where the note's
            // body rectangle is drawn.
            ResizeRect(GetObjPosition(nCurPos), ref rcResize, nOffsetX, nOffsetY, fRatioX, fRatioY);
            System.Drawing.Rectangle rect = new Rectangle(rcResize.left, rcResize.top, rcResize.right - rcResize.left, rcResize.bottom - rcResize.top);
            return rect.Contains(pt);
        }

        public void DrawNote(Graphics g, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, long lCurTime = -1, int nBasicAlpha = 255)
        {
            // Hidden notes are still drawn in thumbnail mode.
            if (!m_bVisible && BaseEditWnd.m_DrawMode != NoteDrawMode.Draw_Thumbnail)
                return;

            // The note is drawn when lCurTime falls in the half-open range from start to end, when
            // lCurTime is -1, or whenever an action-animation list is attached.
            if (m_nStartTime <= lCurTime && lCurTime < m_nEndTime
                || lCurTime == -1 || m_AniInfoList != null)  // If current mode is preview, always display
            {
                Matrix transMatrix = g.Transform;   //! save current transform to recover after end of drawing
                // The motion has to be applied to g before the subclass draws, because
                // DrawNoteRect draws through whatever transform g holds.
                ModifyTransform(g, lCurTime, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight);
                DrawNoteRect(g, lCurTime, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, nBasicAlpha);
                g.Transform = transMatrix;  //! recover transform
            }
        }

        virtual public void DrawNoteRect(Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nBasicAlpha)
        {
            //! Just need direct drawing function for child class
        }

        virtual protected void DrawSelectOutline(Graphics g, Rectangle rect, float fRatio)
        {
            // Crop mode swaps the handle squares for the crop marker images.
            if (BaseEditWnd.m_DrawMode != NoteDrawMode.Draw_CropImage)
            {
                BasicDrawSelectOutline(g, rect, fRatio);
            }
            else
            {
                CropDrawSelectOutline(g, rect);
            }
        }

        protected void CropDrawSelectOutline(Graphics g, Rectangle rect)
        {
            Pen pen = new Pen(Color.Black);

            g.DrawRectangle(pen, rect);
            // The corner images are pulled inward by their own width or height, so every marker
            // lies inside the rectangle.
            g.DrawImage(Resources.NW_Crop, rect.Location);
            g.DrawImage(Resources.Horizontal_Crop, (rect.Right + rect.Left) / 2 - Resources.Vertical_Crop.Width / 2, rect.Top);
            g.DrawImage(Resources.NE_Crop, rect.Right - Resources.NE_Crop.Width, rect.Top);
            g.DrawImage(Resources.Vertical_Crop, rect.Right - 6, (rect.Top + rect.Bottom) / 2 - Resources.Vertical_Crop.Height / 2);
            g.DrawImage(Resources.SE_Crop, rect.Right - Resources.SE_Crop.Width, rect.Bottom - Resources.SE_Crop.Height);
            g.DrawImage(Resources.Horizontal_Crop, (rect.Right + rect.Left) / 2 - Resources.Vertical_Crop.Width / 2, rect.Bottom - 6);
            g.DrawImage(Resources.SW_Crop, rect.Left, rect.Bottom - Resources.SW_Crop.Height);
            g.DrawImage(Resources.Vertical_Crop, rect.Left, (rect.Bottom + rect.Top) / 2 - Resources.Vertical_Crop.Height / 2);
        }

        public void BasicDrawSelectOutline(Graphics g, Rectangle rect, float fRatio)
        {
            Pen pen = new Pen(Color.Black);
            Brush br = new SolidBrush(Color.White);

            g.DrawRectangle(pen, rect);
            // This condition matches the one in HitTest, so handles are hit-testable exactly when
            // they are drawn; change both together.
            if (m_pIModeChecker == null || !m_pIModeChecker.IsDalvoTroThemeModifiedMode() || m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode() )
            {
                List<Rectangle> listHandle = new List<Rectangle>();
                // The virtual call lets a subclass supply its own handle set, which is then
                // painted here.
                GenerateResizeHandle(rect, listHandle);

                foreach (Rectangle rctHandle in listHandle)
                {
                    g.FillRectangle(br, rctHandle.Left, rctHandle.Top, rctHandle.Width, rctHandle.Height);
                    // The outline is one pixel smaller than the fill, so the 1-pixel border lands
                    // on the filled square's edge pixels.
                    g.DrawRectangle(pen, rctHandle.Left, rctHandle.Top, rctHandle.Width - 1, rctHandle.Height - 1);
                }
            }

            pen.Dispose();
            br.Dispose();
        }

        public void DrawNoteSelectOutline(Graphics g, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, long lCurTime = -1)
        {
            if (m_bSelected)
            {
                // The offset is a margin on both sides; e.g. width 1000, offset 100 and source
                // width 800 give a ratio of 800/800 = 1.0.
                float fRatioX = (nWidth - nOffsetX * 2) / (float)nSrcWidth;
                float fRatioY = (nHeight - nOffsetY * 2) / (float)nSrcHeight;
                Area rcResize = new Area(0, 0, 0, 0);
                ResizeRect(GetObjPosition(lCurTime), ref rcResize, nOffsetX, nOffsetY, fRatioX, fRatioY);
                System.Drawing.Rectangle rect = new Rectangle(rcResize.left, rcResize.top, rcResize.right - rcResize.left, rcResize.bottom - rcResize.top);

                DrawSelectOutline(g, rect, fRatioX);
            }
        }

        /// <summary>
        /// Returns the handle under the point, All for a point inside the body, or None otherwise.
        /// </summary>
        virtual public TypeOfHandle HitTest(Point pt, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nCurPos = -1)
        {
            float fRatioX = (nWidth - nOffsetX * 2) / (float)nSrcWidth;
            float fRatioY = (nHeight - nOffsetY * 2) / (float)nSrcHeight;
            Area rcResize = new Area(0, 0, 0, 0);
            ResizeRect(GetObjPosition(nCurPos), ref rcResize, nOffsetX, nOffsetY, fRatioX, fRatioY);
            System.Drawing.Rectangle rect = new Rectangle(rcResize.left, rcResize.top, rcResize.right - rcResize.left, rcResize.bottom - rcResize.top);

            // Check last selected state first.
            // This check method is useful for the case that some notes are overlapped
            if (m_bSelected)
            {
                if (m_pIModeChecker == null || !m_pIModeChecker.IsDalvoTroThemeModifiedMode() || m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode() )
                {
                    List<Rectangle> listHandle = new List<Rectangle>();
                    // Handles are tested before the body, so a point on the part of a handle that
                    // lies outside the rectangle still hits. The counter starts at 1, so the first
                    // handle in the list maps to the TypeOfHandle value 1.
                    GenerateResizeHandle(rect, listHandle);
                    int nCounter = 1;
                    foreach (Rectangle rctHandle in listHandle)
                    {
                        if (rctHandle.Contains(pt))
                            return (TypeOfHandle)nCounter;

                        nCounter++;
                    }
                }
            }

            // PtInObject is virtual, so a subclass can change the body test while handle testing
            // stays here.
            if (PtInObject(pt, nOffsetX, nOffsetY, fRatioX, fRatioY, nCurPos))
                return TypeOfHandle.All;
            return TypeOfHandle.None;
        }

		virtual public void NormalizeRect()
		{
            m_rcRect.NormalizeRect();
		}

        virtual public CNoteObject Duplicate()
        {
            return null;
        }

        /// <summary>
        /// Copies identity, geometry, flags, alias and shadow; when bApplyAttribute is true, this
        /// note keeps its own times and start/end animation settings.
        /// </summary>
        virtual public void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            m_type = noteSrc.m_type;
            m_rcRect = noteSrc.m_rcRect;
            m_nID = noteSrc.m_nID;
            m_bThemeBK = noteSrc.m_bThemeBK;
            m_bLayoutObj = noteSrc.m_bLayoutObj;
            m_bPauseVideo = noteSrc.m_bPauseVideo;

            m_strAlias = noteSrc.m_strAlias;
            m_bVisible = noteSrc.m_bVisible;
            // The clone is re-pointed at this note so the copy does not share or point back to the
            // source's shadow.
            m_Shadow = noteSrc.m_Shadow.Clone() as CNoteShadow;
            m_Shadow.SetOwner(this);

            if (!bApplyAttribute)
            {
                m_nStartTime = noteSrc.m_nStartTime;
                m_nEndTime = noteSrc.m_nEndTime;

                m_StartAni = noteSrc.m_StartAni;
                m_EndAni = noteSrc.m_EndAni;
                m_nStartAniDuration = noteSrc.m_nStartAniDuration;
                m_nEndAniDuration = noteSrc.m_nEndAniDuration;
                m_nStartAniOption = noteSrc.m_nStartAniOption;
                m_nEndAniOption = noteSrc.m_nEndAniOption;
            }
        }

        virtual public void ClearCache() { }
        /// <summary>
        /// The base reports a 0x0 source size.
        /// </summary>
        virtual public void GetSourceSize(ref int nWidth, ref int nHeight) { nWidth = 0; nHeight = 0; }

        /// <summary>
        /// The base ignores the time and returns the stored rectangle; an override can make the
        /// position depend on time, and every geometry path here will follow it.
        /// </summary>
        virtual public Area GetObjPosition(long lCurTime)
        {
            return m_rcRect;
        }

        /// <summary>
        /// The base ignores nCurPos and replaces the stored rectangle.
        /// </summary>
        virtual public void ModifyPosition(Area rcRect, int nCurPos)
        {
            m_rcRect = rcRect;
        }

        /// <summary>
        /// Returns an opacity from 0 to 255; a time of -1 always means fully opaque.
        /// </summary>
        virtual protected int GetCurAlpha(int nCurTime)
        {
            if (nCurTime == -1)
                return 255;

            if (m_AniInfoList != null)
            {
                return GetCurAlphaByAniList(nCurTime);
            }
           
            if (!m_bAnimation)
                return 255;

            // Start fade rises linearly; e.g. start 1000, duration 700, time 1350 gives
            // 350*255/700 = 127. It is checked first, so where the start and end windows overlap
            // the start fade wins.
            if (m_StartAni == TypeOfNoteAni.Fade
                && m_nStartTime <= nCurTime && nCurTime < m_nStartTime + m_nStartAniDuration)
            {
                return (nCurTime - m_nStartTime) * 255/m_nStartAniDuration;
            }
            else if (m_EndAni == TypeOfNoteAni.Fade 
                && m_nEndTime - m_nEndAniDuration <= nCurTime && nCurTime < m_nEndTime )
            {
                // End fade falls linearly; e.g. end 5000, duration 700, time 4650 gives
                // 350*255/700 = 127.
                return (m_nEndTime - nCurTime) * 255 / m_nEndAniDuration;
            }

            return 255;
        }

        protected int GetCurAlphaByAniList(int nCurTime)
        {
            // Keeps only the entries that act on this note, in the same order as the shared list.
            List<AniInfo> aniList = new List<AniInfo>();
            foreach(AniInfo aniInfo in m_AniInfoList)
            {
                if (aniInfo.aniItem.ActObject == this)
                {
                    aniList.Add(aniInfo);
                }
            }

            if (aniList.Count == 0)
                return 255;

             //Find List item in time
            int nOrderIdx;
            // Searches from the back for the last entry in list order that has a start time (not
            // -1) at or before the current time.
            for(nOrderIdx = aniList.Count - 1; nOrderIdx >= 0; nOrderIdx--)
            {
                if (aniList[nOrderIdx].startTime != -1 
                    && aniList[nOrderIdx].startTime <= nCurTime)
                    break;
            }

            if (nOrderIdx >= 0)// Found
            {
                // Check Disappear case
                if (aniList[nOrderIdx].aniItem.AniType == TypeOfAni.disappear)
                {
                    return 0;
                }
                else if (aniList[nOrderIdx].aniItem.AniType == TypeOfAni.fadeOut)
                {
                    // Fades out linearly from 255, clamped at 0; e.g. start 2000, duration 500,
                    // time 2250 gives 255-127 = 128, and any time from 2500 on gives 0.
                    int nRet = 255 - 255*(nCurTime - aniList[nOrderIdx].startTime)/aniList[nOrderIdx].aniItem.Duration;
                    return Math.Max(0, nRet);
                }
                else if (aniList[nOrderIdx].aniItem.AniType == TypeOfAni.appear)
                {
                    return 255;
                }
                else if (aniList[nOrderIdx].aniItem.AniType == TypeOfAni.fadeIn)
                {
                    // Fades in linearly, clamped at 255; e.g. start 2000, duration 500, time 2250
                    // gives 127, and time 2600 gives 306, clamped to 255.
                    int nRet = 255*(nCurTime - aniList[nOrderIdx].startTime)/aniList[nOrderIdx].aniItem.Duration;
                    return Math.Min(255, nRet);
                }
                                
                return 255;
            }
            else //not found
            {
                // Before any of the note's actions has begun, the first action decides: if it
                // removes the note, the note is visible until then; otherwise it stays hidden
                // until it appears.
                if (aniList[0].aniItem.AniType == TypeOfAni.disappear
                    || aniList[0].aniItem.AniType == TypeOfAni.fadeOut)
                    return 255;
                else
                    return 0;
            }
        }

        protected Color ComputeCurColor(int nAlphaRatio, Color clrBase)
        {
            // Scales the color's own alpha and keeps its RGB; e.g. alpha 200 with ratio 127 gives
            // 200*127/255 = 99.
            return Color.FromArgb(clrBase.A * nAlphaRatio /255, clrBase);
        }

        protected void ModifyTransform(Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight)
        {
            if (!m_bAnimation )
                return;

            // The rectangle is scaled into view coordinates here because the fly distances and the
            // zoom centre are measured in the output space.
            float fRatioX = (nWidth - nOffsetX * 2) / (float)nSrcWidth;
            float fRatioY = (nHeight - nOffsetY * 2) / (float)nSrcHeight;
            Area rcResize = new Area(0, 0, 0, 0);
            ResizeRect(GetObjPosition(lCurTime), ref rcResize, nOffsetX, nOffsetY, fRatioX, fRatioY);

            // Only one effect applies per call, in this order of priority: start fly, end fly,
            // start zoom, end zoom.
            if (m_StartAni == TypeOfNoteAni.Fly
                && m_nStartTime <= lCurTime && lCurTime < m_nStartTime + m_nStartAniDuration)
            {
                int nFlyX = 0;
                int nFlyY = 0;

                // Option 0 shifts the note up until its bottom reaches y 0, 1 shifts it right
                // until its left edge reaches the view width, 2 shifts it down until its top
                // reaches the view height, and 3 shifts it left until its right edge reaches x 0.
                // Any other option leaves it in place.
                switch(m_nStartAniOption)
                {
                case 0:
                    nFlyY = rcResize.bottom;
                    break;
                case 1:
                    nFlyX = rcResize.left - nWidth;
                    break;
                case 2:
                    nFlyY = rcResize.top - nHeight;
                    break;
                case 3:
                    nFlyX = rcResize.right;
                    break;
                }
                // The shift shrinks linearly to zero over the duration; e.g. bottom 400, start
                // 1000, duration 700, time 1350 gives -400*350/700 = -200. Integer division
                // truncates the shift before it reaches TranslateTransform.
                g.TranslateTransform(-nFlyX * (m_nStartAniDuration + m_nStartTime - lCurTime)/m_nStartAniDuration, -nFlyY * (m_nStartAniDuration + m_nStartTime - lCurTime)/m_nStartAniDuration);
            }
            else if (m_EndAni == TypeOfNoteAni.Fly
                && m_nEndTime - m_nEndAniDuration <= lCurTime && lCurTime < m_nEndTime)
            {
                int nFlyX = 0;
                int nFlyY = 0;

                switch(m_nEndAniOption)
                {
                case 0:
                    nFlyY = rcResize.bottom;
                    break;
                case 1:
                    nFlyX = rcResize.left - nWidth;
                    break;
                case 2:
                    nFlyY = rcResize.top - nHeight;
                    break;
                case 3:
                    nFlyX = rcResize.right;
                    break;
                }

                // This mirrors the start case: the shift grows from zero at the start of the end
                // window toward the full distance at the end time, so the note leaves toward the
                // side chosen by the option.
                g.TranslateTransform(-nFlyX * (lCurTime - ( m_nEndTime - m_nEndAniDuration))/m_nEndAniDuration, -nFlyY * (lCurTime - ( m_nEndTime - m_nEndAniDuration))/m_nEndAniDuration);
            }
            else if (m_StartAni == TypeOfNoteAni.Zoom
                && m_nStartTime <= lCurTime && lCurTime < m_nStartTime + m_nStartAniDuration)
            {
                // The scale grows from 0 to 1 across the start window; e.g. 350 units into a
                // 700-unit window it is 0.5.
                float fRatio = (float)(lCurTime - m_nStartTime)/(float)m_nStartAniDuration;
                // At exactly the start time the ratio would be 0, which would make a zero scale
                // matrix, so it is raised to 0.01.
                if (fRatio == 0)
                    fRatio = 0.01f;
                // Translating to the centre, scaling, then translating back makes the note scale
                // about its own centre rather than the view origin.
                g.TranslateTransform((rcResize.left + rcResize.right)/2, (rcResize.top + rcResize.bottom)/2);
                g.ScaleTransform(fRatio, fRatio);
                g.TranslateTransform(-(rcResize.left + rcResize.right)/2, -(rcResize.top + rcResize.bottom)/2);
            }
            else if (m_EndAni == TypeOfNoteAni.Zoom
                && m_nEndTime - m_nEndAniDuration <= lCurTime && lCurTime < m_nEndTime)
            {
                // The scale shrinks from 1 toward 0 as the end time nears.
                float fRatio = (float)(m_nEndTime - lCurTime)/(float)m_nEndAniDuration;
                if (fRatio == 0)
                    fRatio = 0.01f;
                g.TranslateTransform((rcResize.left + rcResize.right)/2, (rcResize.top + rcResize.bottom)/2);
                g.ScaleTransform(fRatio, fRatio);
                g.TranslateTransform(-(rcResize.left + rcResize.right)/2, -(rcResize.top + rcResize.bottom)/2);
            }
        }

        /// <summary>
        /// Moves one edge of the time range to nTargetPos and turns off that edge's animation, so
        /// the cut edge appears or vanishes without a fade, fly or zoom.
        /// </summary>
        virtual public void SplitTrim(int nTargetPos, bool bTrimRight)
        {
            if (bTrimRight)
            {
                m_nEndTime = nTargetPos;
                m_EndAni = TypeOfNoteAni.NoEffect;
            }
            else
            {
                m_nStartTime = nTargetPos;
                m_StartAni = TypeOfNoteAni.NoEffect;
            }
        }
    }
}
