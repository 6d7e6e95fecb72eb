/*
 * Draws a straight line or arrow whose two endpoints are the top-left and bottom-right corners of
 * m_rcRect, scaled to the view. Caps come from GetPenCap, and the optional shadow is rendered from
 * an off-screen copy of the stroke. Hit-testing measures the distance to the segment. Only the two
 * endpoint handles are offered for resizing, and NormalizeRect does nothing, so the corners keep
 * their order and the line keeps its direction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NoteEditEngine.Notes
{
    //Line, Arrow Object.
    public class CNoteLine : CNoteObject
    {
        public int m_nPenWidth;             //Pen Width
        public Color m_clrPenColor;         //Pen Color
        public TypeOfPenCap m_penStartCap;  //Pen Start Cap
        public TypeOfPenCap m_penEndCap;    //Pen End Cap
        public NotePenDashType m_nDashType; //Pen Dash Type
        public bool m_bArrow;               //Is arrow?

        /// <summary>
        /// This value is used twice: as the diameter of the oval end cap, and as the hit-test
        /// tolerance in pixels beyond half the pen width.
        /// </summary>
        const float BASE_CIRCLE_WIDTH = 3.0F;

        public CNoteLine(TypeOfNote type = TypeOfNote.Line)
            : base(type)
        {
            m_nPenWidth = 1;
            m_clrPenColor = Color.Black;
            m_penStartCap = TypeOfPenCap.NoArrow;
            m_penEndCap = TypeOfPenCap.NoArrow;
            m_nDashType = NotePenDashType.Solid;
            m_bArrow = false;
        }

        //Resize Handle
        protected override void GenerateResizeHandle(Rectangle rect, List<Rectangle> listRect)
        {
            // Each handle is a 7x7 square centred on an endpoint, offset 3 each way. Eight entries
            // are always added, with the endpoints at positions 0 and 4 and zero-sized
            // placeholders elsewhere. DrawSelectOutline skips entries with zero width.
            Rectangle rcLeftTop = new Rectangle(rect.Left - 3, rect.Top - 3, 7, 7);
            Rectangle rcRightBottom = new Rectangle(rect.Right - 3, rect.Bottom - 3, 7, 7);
            Rectangle rcNothing = new Rectangle(0, 0, 0, 0);
            listRect.Add(rcLeftTop);
            listRect.Add(rcNothing);
            listRect.Add(rcNothing);
            listRect.Add(rcNothing);
            listRect.Add(rcRightBottom);
            listRect.Add(rcNothing);
            listRect.Add(rcNothing);
            listRect.Add(rcNothing);
        }

        //Draw Line/Arrow
        public override void DrawNoteRect(System.Drawing.Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nBasicAlpha)
        {
            //Get Ratio
            float ratioX = (float)((float)(nWidth - nOffsetX * 2) / (float)nSrcWidth);
            // Scale from source to view after removing the margins on both sides; e.g. view width
            // 1000, offset 100 and source 800 give (1000 - 200) / 800 = 1.0. The pen width scales
            // by ratioX only.
            float ratioY = (float)((float)(nHeight - nOffsetY * 2) / (float)nSrcHeight);
            // Animated alpha scaled by the base alpha in integer math; e.g. 200 * 128 / 255 = 100.
            // At zero the line and its shadow are both skipped.
            int nCurAlpha = GetCurAlpha((int)lCurTime) * nBasicAlpha / 255;
            if(nCurAlpha == 0)
            {
                return;
            }

            //Make Pen
            using (var pen = CNoteObject.GiveMeAPen(ComputeCurColor(nCurAlpha, m_clrPenColor), m_nPenWidth * ratioX, m_nDashType))
            {
                //Make Cap
                using (CustomLineCap penStartCap = GetPenCap(m_penStartCap))
                {
                    // GetPenCap returns null for caps it does not build, which leaves the pen's
                    // default end.
                    if (penStartCap != null)
                    {
                        pen.CustomStartCap = penStartCap;
                    }
                }

                using (CustomLineCap penEndCap = GetPenCap(m_penEndCap))
                {
                    if (penEndCap != null)
                    {
                        pen.CustomEndCap = penEndCap;
                    }
                }

                //Draw
                Area drawRect = new Area(0, 0, 0, 0);
                ResizeRect(m_rcRect, ref drawRect, nOffsetX, nOffsetY, ratioX, ratioY);
                using (GraphicsPath gpLine = new GraphicsPath())
                {
                    // The stroke runs from (left, top) to (right, bottom), so swapping the corners
                    // flips the arrow direction.
                    gpLine.AddLine(new Point(drawRect.left, drawRect.top), new Point(drawRect.right, drawRect.bottom));
                    if (m_Shadow.Visible)
                    {
                        // The bounds include the pen width and caps. A shadow is made only when
                        // they have positive size.
                        RectangleF boundRect = gpLine.GetBounds(null, pen);
                        if (boundRect.Width > 0 && boundRect.Height > 0)
                        {
                            using (Bitmap orgImg = new Bitmap((int)Math.Ceiling(boundRect.Width), (int)Math.Ceiling(boundRect.Height)))
                            {
                                using (Graphics gBitmap = Graphics.FromImage(orgImg))
                                {
                                    using (Matrix mat = new System.Drawing.Drawing2D.Matrix())
                                    {
                                        using (var gpTmp = gpLine.Clone() as System.Drawing.Drawing2D.GraphicsPath)
                                        {
                                            gBitmap.SmoothingMode = SmoothingMode.AntiAlias;
                                            // Moving the path by minus the bounds origin puts the
                                            // stroke at (0, 0) inside a bitmap sized to those
                                            // bounds, so it is not clipped.
                                            mat.Translate(-boundRect.X, -boundRect.Y); //Make move
                                            gpTmp.Transform(mat);
                                            gBitmap.DrawPath(pen, gpTmp);
                                            // The shadow image is drawn before the real line, at
                                            // the position m_Shadow computes, so the line stays on
                                            // top.
                                            g.DrawImage(m_Shadow.GetShadow(orgImg, ratioX, nCurAlpha), m_Shadow.GetShadowPosition(boundRect, ratioX, ratioY));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    g.DrawPath(pen, gpLine);
                    gpLine.Dispose();
                    pen.Dispose();
                }
            }
        }

        //Normalize Rect(With Absolute Value)
        public override void NormalizeRect()
        {
        }

        //Test point in object
        protected override bool PtInObject(System.Drawing.Point pt, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY, int nCurPos)
        {
            //Get ratio
            Area drawRect = new Area(0, 0, 0, 0);
            ResizeRect(GetObjPosition(nCurPos), ref drawRect, nOffsetX, nOffsetY, fRatioX, fRatioY);
            // The distance to the segment, minus half the pen width (integer division), must be
            // under 3. E.g. pen width 5 and distance 4 give 4 - 2 = 2, a hit.
            if (NoteEditUtility.DistanceToLine(pt, new Point(drawRect.left, drawRect.top), new Point(drawRect.right, drawRect.bottom)) - (m_nPenWidth / 2) < BASE_CIRCLE_WIDTH)
            {
                return true;
            }

            return false;
        }

        //Draw Select Outline
        protected override void DrawSelectOutline(System.Drawing.Graphics g, Rectangle rect, float fRatio)
        {
            // No handles are drawn when IsDalvoTroThemeModifiedMode is true and
            // IsDalvoTroThemeModifiedLocationMode is false.
            if (null != m_pIModeChecker && m_pIModeChecker.IsDalvoTroThemeModifiedMode() && false == m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode())
            {
                return;
            }

            Pen p1 = new Pen(Color.Black);
            Brush b1 = new SolidBrush(Color.White);

            //Make Resize handle
            List<Rectangle> listRect = new List<Rectangle>();
            GenerateResizeHandle(rect, listRect);
            foreach(var r in listRect)
            {
                if(r.Width > 0)
                {
                    // A white fill comes first, then a black outline one pixel smaller, so the
                    // border of each 7x7 handle lies within its own rectangle.
                    g.FillRectangle(b1, r.Left, r.Top, r.Width, r.Height);
                    g.DrawRectangle(p1, r.Left, r.Top, r.Width-1, r.Height-1);
                }
            }

            p1.Dispose();
            b1.Dispose();            
        }

        //Arrow thickness
        private float GetArrowCapWidth()
        {
            // AdjustableArrowCap sizes are multiples of the pen width, so thinner pens get a
            // larger factor. Width 1 gives a 6-pixel head, width 2 gives 10, and width 3 gives 12.
            if (m_nPenWidth == 1)
                return 6F;
            else if (m_nPenWidth == 2)
                return 5F;

            return 4F;
        }

        //Get Arrow Cap
        protected System.Drawing.Drawing2D.CustomLineCap GetPenCap(TypeOfPenCap penCap)
        {
            switch (penCap)
            {
                // OpenArrow draws an unfilled head, Arrow a filled one, and OvalArrow a small
                // circle centred on the endpoint. Any other value gets no cap.
                case TypeOfPenCap.OpenArrow:
                    {
                        float fWidth = GetArrowCapWidth();
                        return new AdjustableArrowCap(fWidth, fWidth, false);
                    }

                case TypeOfPenCap.Arrow:
                    {
                        float fWidth = GetArrowCapWidth();
                        return new AdjustableArrowCap(fWidth, fWidth, true);
                    }

                case TypeOfPenCap.OvalArrow:
                    {
                        GraphicsPath gp = new GraphicsPath();
                        gp.AddEllipse(0.0F - BASE_CIRCLE_WIDTH / 2.0F, 0.0F - BASE_CIRCLE_WIDTH / 2.0F, BASE_CIRCLE_WIDTH, BASE_CIRCLE_WIDTH);
                        return new CustomLineCap(gp, null);
                    }
            }

            return null;
        }

        //Duplicate
        public override CNoteObject Duplicate()
        {
            CNoteLine obj = new CNoteLine(TypeOfNote.Line);
            obj.CopyData(this, false);
            return obj;
        }

        //Copy Data
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            // The base fields are copied first. The pen fields are copied only when the source is
            // also a CNoteLine; otherwise the constructor defaults stay.
            base.CopyData(noteSrc,bApplyAttribute);

            if (noteSrc is CNoteLine)
            {
                CNoteLine n = (CNoteLine)noteSrc;
                m_nPenWidth = n.m_nPenWidth;
                m_clrPenColor = n.m_clrPenColor;
                m_penStartCap = n.m_penStartCap;
                m_penEndCap = n.m_penEndCap;
                m_nDashType = n.m_nDashType;
                m_bArrow = n.m_bArrow;
            }
        }
    }
}
