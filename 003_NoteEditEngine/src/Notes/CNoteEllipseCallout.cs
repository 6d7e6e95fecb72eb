/*
 * Ellipse callout: an arc left open by a gap, with a tail running to a callout point. The point is
 * stored as fractions of the note rectangle, so it moves and scales with the shape. The arc angles
 * and their handles come from CNoteEllipseArc. This class adds the tail point, its yellow handle,
 * and the bounds extension that takes the tail into the note's extent.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteEllipseCallout : CNoteEllipseArc
    {
        #region public member variable
        /// <summary>
        /// Fractions of the rectangle's width and height, measured from its left and top edges;
        /// values outside 0 to 1 place the point outside the rectangle.
        /// </summary>
        public float m_fCallOutX;
        public float m_fCallOutY;
        #endregion

        #region public member function
        public CNoteEllipseCallout()
            : base(TypeOfNote.EllipseCallout)
        {
            // The point sits 20% across and 20% of the height below the bottom edge. The arc runs
            // from 130 through 470 (that is, 110), leaving a 20-degree gap from 110 to 130 degrees
            // on the lower left.
            m_fCallOutX = 0.2F;
            m_fCallOutY = 1.2F;
            m_fStartAngle = 130;
            m_fSweepAngle = 340;
        }
        public Point GetCalloutPoint(Rectangle rect)
        {
            // Adding 0.5 before the cast rounds; e.g. Left 100, Width 50 and X 0.2 give 110.5, so
            // 110, while Top 40, Height 30 and Y 1.2 give 76.5, so 76.
            Point ret = new Point(
                (int)(rect.Left + rect.Width * m_fCallOutX + 0.5f),
                (int)(rect.Top + rect.Height * m_fCallOutY + 0.5f)
                );
            return ret;
        }
        #endregion

        #region override
        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath gp = new GraphicsPath();
            if (rect.Width > 0 && rect.Height > 0)
            {
                Point ptCallOut = GetCalloutPoint(rect);
                gp.StartFigure();
                gp.AddArc(rect, m_fStartAngle, m_fSweepAngle);
                // The zero-length line adds the callout point, and CloseFigure draws back to the
                // arc start, so the two straight edges form the tail; the figure is closed for
                // both stroking and filling.
                gp.AddLine(ptCallOut, ptCallOut);
                gp.CloseFigure();
            }
            return gp;
        }
        protected override void DrawSelectOutline(Graphics g, Rectangle rect, float fRatio)
        {
            // The base call also draws the arc's start and end handles, so a selected callout
            // shows three handles.
            base.DrawSelectOutline(g, rect, fRatio);
            if (m_pIModeChecker != null
                && m_pIModeChecker.IsDalvoTroThemeModifiedMode()
                && !m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode()
                )
            {
                return;
            }
            Brush b = new SolidBrush(Color.Yellow);
            Pen p = new Pen(Color.Black);
            Point ptCallOut = GetCalloutPoint(rect);
            Rectangle clrcCallOut = new Rectangle(ptCallOut.X - 3, ptCallOut.Y - 3, 7, 7);
            g.FillRectangle(b, clrcCallOut.Left, clrcCallOut.Top, clrcCallOut.Width, clrcCallOut.Height);
            g.DrawRectangle(p, clrcCallOut.Left, clrcCallOut.Top, clrcCallOut.Width - 1, clrcCallOut.Height - 1);
            b.Dispose();
            p.Dispose();
        }
        public override TypeOfHandle HitTest(Point pt, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nCurPos)
        {
            float fRatioW = (float)(nWidth - nOffsetX * 2) / nSrcWidth;
            float fRatioH = (float)(nHeight - nOffsetY * 2) / nSrcHeight;
            Area area = new Area(0, 0, 0, 0);
            ResizeRect(m_rcRect, ref area, nOffsetX, nOffsetY, fRatioW, fRatioH);
            Rectangle rect = new Rectangle(area.left, area.top, area.right - area.left, area.bottom - area.top);
            if (m_bSelected)
            {
                if (m_pIModeChecker == null
                    || !m_pIModeChecker.IsDalvoTroThemeModifiedMode()
                    || m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode()
                    )
                {
                    Point ptCallOut = GetCalloutPoint(rect);
                    Rectangle clrcCallOut = new Rectangle(ptCallOut.X - 3, ptCallOut.Y - 3, 7, 7);
                    // The callout handle is tested before the arc's angle handles and the ellipse
                    // handles, so it wins where they overlap.
                    if (clrcCallOut.Contains(pt))
                    {
                        return TypeOfHandle.Callout;
                    }
                }
            }
            return base.HitTest(pt, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, nCurPos);
        }
        protected override Rectangle ExtentCallOutPos(Rectangle rc)
        {
            // Both the rectangle and the callout point are passed, so the extent can take in a
            // tail lying outside the ellipse, as it does with the default Y of 1.2.
            Point ptCallOut = GetCalloutPoint(rc);
            return NoteEditUtility.ExtentRectBound(rc, ptCallOut);
        }
        protected override void PrepareShapeExtraData(CShapeExtraData shapeExtraData)
        {
            base.PrepareShapeExtraData(shapeExtraData);
            shapeExtraData.m_fCallOutX = m_fCallOutX;
            shapeExtraData.m_fCallOutY = m_fCallOutY;
        }
        public override CNoteObject Duplicate()
        {
            CNoteEllipseCallout newNote = new CNoteEllipseCallout();
            newNote.CopyData(this);
            return newNote;
        }
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);
            // The base call copies the angles; the callout fractions are copied only when the
            // source is also a callout.
            if (noteSrc is CNoteEllipseCallout)
            {
                CNoteEllipseCallout note_cast = (CNoteEllipseCallout)noteSrc;
                m_fCallOutX = note_cast.m_fCallOutX;
                m_fCallOutY = note_cast.m_fCallOutY;
            }
        }
        #endregion
    }
}
