/*
 * Rounded rectangle with a speech-bubble pointer described by m_Callout as fractions of the rect.
 * GetGraphicsPath walks the corners clockwise and inserts the pointer after the corner that starts
 * the side holding its base. When the note is selected, three 7 x 7 handles mark the tip and both
 * base points, and HitTest checks them before the base handles. Both the handles and their hit
 * test are skipped under the theme-mode condition. IsCalloutOverlap reports whether the base runs
 * into a corner radius.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteRoundedRectCallout : CNoteRoundedRect
    {
        /// <summary>
        /// Its start and end fields are fractions of the rect from 0 to 1, and an exact 0 or 1
        /// selects the side that carries the pointer.
        /// </summary>
        public CRectCalloutInfo m_Callout;

        public CNoteRoundedRectCallout()
            : base(TypeOfNote.RoundedRectCallout)
        {
            m_Callout = new CRectCalloutInfo();
        }

        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            var gPath = new GraphicsPath();
            if (rect.Width > 0 && rect.Height > 0)
            {
                var nRadius = GetSuitableRadius();
                // Arc sizes take a diameter, hence radius times 2, and are clamped to at least 1.
                // For example, radius 10 at ratio 0.04 gives 0.8, which becomes 1.
                float fRadius = nRadius * 2 * fRatio;
                if (fRadius < 1)
                    fRadius = 1;

                gPath.StartFigure();
                // upper left
                gPath.AddArc(rect.Left, rect.Top, fRadius, fRadius, 180, 90);
                // GDI+ joins consecutive figure parts with lines, so a pointer added after the
                // upper-left arc sits on the top edge. The equality tests are exact, so only a
                // base lying exactly on a side adds the pointer.
                if (m_Callout.m_fStartY == 0)
                    m_Callout.AddCallOut(rect, gPath);

                // upper right
                gPath.AddArc(rect.Right - fRadius, rect.Top, fRadius, fRadius, 270, 90);
                if (m_Callout.m_fStartX == 1)
                    m_Callout.AddCallOut(rect, gPath);

                // Lower right
                gPath.AddArc(rect.Right - fRadius, rect.Bottom - fRadius, fRadius, fRadius, 0, 90);
                if (m_Callout.m_fStartY == 1)
                    m_Callout.AddCallOut(rect, gPath);

                // Lower left
                gPath.AddArc(rect.Left, rect.Bottom - fRadius, fRadius, fRadius, 90, 90);
                if (m_Callout.m_fStartX == 0)
                    m_Callout.AddCallOut(rect, gPath);

                gPath.CloseFigure();
            }

            return gPath;
        }
        protected override void DrawSelectOutline(Graphics g, Rectangle rect, float fRatio)
        {
            base.DrawSelectOutline(g, rect, fRatio);

            // callout 편집 은 테마수정 - 재생시간 수정모드에선 하지 않게 하자
            if (m_pIModeChecker != null && m_pIModeChecker.IsDalvoTroThemeModifiedMode() &&
                !m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode())
                return;

            // The yellow handle marks the pointer tip and the two blue handles mark the start and
            // end of its base, each centred with a 3-pixel offset.
            var fillBrushYellow = new SolidBrush(Color.Yellow);
            var fillBrushBlue = new SolidBrush(Color.CornflowerBlue);

            var drawPen = new Pen(Color.Black);

            Point CalloutCenter = m_Callout.GetCalloutPoint(rect);
            var rcCallout = new Rectangle(CalloutCenter.X - 3, CalloutCenter.Y - 3, 7, 7);
            g.FillRectangle(fillBrushYellow, rcCallout.Left, rcCallout.Top, rcCallout.Width, rcCallout.Height);
            g.DrawRectangle(drawPen, rcCallout.Left, rcCallout.Top, rcCallout.Width - 1, rcCallout.Height - 1);

            Point CalloutStart = m_Callout.GetCalloutStartPoint(rect);
            rcCallout = new Rectangle(CalloutStart.X - 3, CalloutStart.Y - 3, 7, 7);
            g.FillRectangle(fillBrushBlue, rcCallout.Left, rcCallout.Top, rcCallout.Width, rcCallout.Height);
            g.DrawRectangle(drawPen, rcCallout.Left, rcCallout.Top, rcCallout.Width - 1, rcCallout.Height - 1);

            Point CalloutEnd = m_Callout.GetCalloutEndPoint(rect);
            rcCallout = new Rectangle(CalloutEnd.X - 3, CalloutEnd.Y - 3, 7, 7);
            g.FillRectangle(fillBrushBlue, rcCallout.Left, rcCallout.Top, rcCallout.Width, rcCallout.Height);
            g.DrawRectangle(drawPen, rcCallout.Left, rcCallout.Top, rcCallout.Width - 1, rcCallout.Height - 1);

            fillBrushYellow.Dispose();
            fillBrushBlue.Dispose();
            drawPen.Dispose();
        }

        /// <summary>
        /// The rect is mapped from m_rcRect with the same ratios as drawing so the handle boxes
        /// match what is shown. The tip is tested first, so it wins where handles overlap.
        /// </summary>
        public override TypeOfHandle HitTest(Point pt, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nCurPos)
        {
            var fRatioX = (float)(nWidth - nOffsetX * 2) / (float)nSrcWidth;
            var fRatioY = (float)(nHeight - nOffsetY * 2) / (float)nSrcHeight;

            var rcResize = new Area(0, 0, 0, 0);
            ResizeRect(m_rcRect, ref rcResize, nOffsetX, nOffsetY, fRatioX, fRatioY);

            var rcRect = new Rectangle(rcResize.left, rcResize.top, rcResize.right - rcResize.left,
                                       rcResize.bottom - rcResize.top);
            if (m_bSelected)
            {
                // callout 편집 은 테마수정 - 재생시간 수정모드에선 하지 않게 하자
                if (m_pIModeChecker == null || !m_pIModeChecker.IsDalvoTroThemeModifiedMode() ||
                    m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode())
                {
                    Point CalloutCenter = m_Callout.GetCalloutPoint(rcRect);
                    var rcSelect = new Rectangle(CalloutCenter.X - 3, CalloutCenter.Y - 3, 7, 7);
                    if (rcSelect.Contains(pt))
                        return TypeOfHandle.Callout;

                    Point CalloutStart = m_Callout.GetCalloutStartPoint(rcRect);
                    rcSelect = new Rectangle(CalloutStart.X - 3, CalloutStart.Y - 3, 7, 7);
                    if (rcSelect.Contains(pt))
                        return TypeOfHandle.CalloutStart;

                    Point CalloutEnd = m_Callout.GetCalloutEndPoint(rcRect);
                    rcSelect = new Rectangle(CalloutEnd.X - 3, CalloutEnd.Y - 3, 7, 7);
                    if (rcSelect.Contains(pt))
                        return TypeOfHandle.CalloutEnd;
                }
            }

            return base.HitTest(pt, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, nCurPos);
        }

        /// <summary>
        /// The bounds grow to include the pointer tip, which can lie outside the rectangle.
        /// </summary>
        protected override Rectangle ExtentCallOutPos(Rectangle rc)
        {
            Point p = m_Callout.GetCalloutPoint(rc);
            return NoteEditUtility.ExtentRectBound(rc, p);
        }

        /// <summary>
        /// The base fills its shape fields first; the pointer's position, opening and start are
        /// added on top.
        /// </summary>
        protected override void PrepareShapeExtraData(CShapeExtraData shapeExtraData)
        {
            base.PrepareShapeExtraData(shapeExtraData);

            shapeExtraData.m_fCallOutX = m_Callout.m_fX;
            shapeExtraData.m_fCallOutY = m_Callout.m_fY;
            shapeExtraData.m_fOpenOffset = m_Callout.m_fOpenOffset;
            shapeExtraData.m_fStartX = m_Callout.m_fStartX;
            shapeExtraData.m_fStartY = m_Callout.m_fStartY;
        }

        /// <summary>
        /// A zero-sized rect counts as overlapping. Otherwise, on the side holding the base, either
        /// base end closer to a side end than the radius fraction returns true. Top and right add
        /// the opening, while bottom and left subtract it, following clockwise travel. For example,
        /// width 200 and radius 20 give 0.1, and a top start of 0.5 with opening 0.2 ends at 0.7,
        /// so the result is false.
        /// </summary>
        public bool IsCalloutOverlap()
        {
            int nWidth = m_rcRect.right - m_rcRect.left;
            int nHeight = m_rcRect.bottom - m_rcRect.top;
            if (nWidth == 0 || nHeight == 0)
            {
                return true;
            }

            var fRadiusRatioX = (float)m_nRadius / (float)nWidth;    // offset range is between 0 and 1
            var fRadiusRatioY = (float)m_nRadius / (float)nHeight;
            if (m_Callout.m_fStartY == 0)
            {
                if (m_Callout.m_fStartX < fRadiusRatioX || (1 - m_Callout.m_fStartX) < fRadiusRatioX)
                {
                    return true;
                }

                float endX = m_Callout.m_fStartX + m_Callout.m_fOpenOffset;
                if (endX < fRadiusRatioX || (1 - endX) < fRadiusRatioX)
                {
                    return true;
                }
            }
            if (m_Callout.m_fStartX == 1)
            {
                if (m_Callout.m_fStartY < fRadiusRatioY || (1 - m_Callout.m_fStartY) < fRadiusRatioY)
                {
                    return true;
                }

                float endY = m_Callout.m_fStartY + m_Callout.m_fOpenOffset;
                if (endY < fRadiusRatioY || (1 - endY) < fRadiusRatioY)
                {
                    return true;
                }
            }
            if (m_Callout.m_fStartY == 1)
            {
                if (m_Callout.m_fStartX < fRadiusRatioX || (1 - m_Callout.m_fStartX) < fRadiusRatioX)
                {
                    return true;
                }

                float endX = m_Callout.m_fStartX - m_Callout.m_fOpenOffset;
                if (endX < fRadiusRatioX || (1 - endX) < fRadiusRatioX)
                {
                    return true;
                }
            }
            if (m_Callout.m_fStartX == 0)
            {
                if (m_Callout.m_fStartY < fRadiusRatioY || (1 - m_Callout.m_fStartY) < fRadiusRatioY)
                {
                    return true;
                }

                float endY = m_Callout.m_fStartY - m_Callout.m_fOpenOffset;
                if (endY < fRadiusRatioY || (1 - endY) < fRadiusRatioY)
                {
                    return true;
                }
            }
            return false;
        }

        public override CNoteObject Duplicate()
        {
            var noteNew = new CNoteRoundedRectCallout();
            noteNew.CopyData(this);
            return noteNew;
        }
        /// <summary>
        /// The pointer is copied through its own CopyData into the existing m_Callout instead of
        /// taking the source's reference.
        /// </summary>
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);
            if (noteSrc is CNoteRoundedRectCallout)
            {
                CNoteRoundedRectCallout source = (CNoteRoundedRectCallout)noteSrc;
                m_Callout.CopyData(source.m_Callout);
            }
        }
    }
}
