/*
 * Draws a rectangle note with a callout pointer. The outline is traced clockwise through the four
 * corners, and the callout shape from m_Callout is spliced in at the point in that sequence chosen
 * by its start values. When the note is selected, three extra handles are drawn and hit-tested
 * with the same geometry and the same mode-checker condition: the callout tip in yellow, and the
 * start and end points in blue. The callout values are also passed into shape extra data and
 * copied between notes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteRectCallout : CNoteRect
    {
        public CRectCalloutInfo m_Callout;

        public CNoteRectCallout() : base(TypeOfNote.RectCallout)
        {
            // Created here so every instance has a callout object; CopyData later fills it rather
            // than replacing it.
            m_Callout = new CRectCalloutInfo();
        }

        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath gp = new GraphicsPath();
            if (rect.Width > 0 && rect.Height > 0) 
            {               
                gp.StartFigure();
                // Each corner is added as a zero-length line. Consecutive lines in one figure are
                // joined, so these act as corner points with the straight edges between them.
                gp.AddLine(rect.Left, rect.Top, rect.Left, rect.Top);
                // AddCallOut is called right after the corner that begins the matching edge:
                // m_fStartY 0 after top-left, m_fStartX 1 after top-right, m_fStartY 1 after
                // bottom-right, and m_fStartX 0 after bottom-left.
                if (m_Callout.m_fStartY == 0)
                {
                    m_Callout.AddCallOut(rect, gp);
                }
                // Top Right
                gp.AddLine(rect.Right, rect.Top, rect.Right, rect.Top);
                if (m_Callout.m_fStartX == 1)   
                {
                    m_Callout.AddCallOut(rect, gp);
                }
                // Bottom Right
                gp.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Bottom);
                if (m_Callout.m_fStartY == 1)   
                {
                    m_Callout.AddCallOut(rect, gp);
                }
                // Bottom Left
                gp.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Bottom);
                if (m_Callout.m_fStartX == 0)   
                {
                    m_Callout.AddCallOut(rect, gp);
                }
                gp.CloseFigure();
            }
            return gp;
        }
        protected override void DrawSelectOutline(Graphics g, Rectangle rect, float fRatio)
        {
            base.DrawSelectOutline(g, rect, fRatio);
            // Handles are left out when IsDalvoTroThemeModifiedMode is true but
            // IsDalvoTroThemeModifiedLocationMode is false. HitTest uses the negated condition, so
            // handles that are not drawn cannot be grabbed.
            if (CNoteObject.m_pIModeChecker != null && CNoteObject.m_pIModeChecker.IsDalvoTroThemeModifiedMode()
                && CNoteObject.m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode() == false)
            {
                return;
            }
            Brush solidBrush = new SolidBrush(Color.FromArgb(255, Color.Yellow));
            Pen pen = new Pen(Color.Black);
            Point point = m_Callout.GetCalloutPoint(rect);
            // Each handle is a 7x7 square centered on its point, from 3 pixels before it to 3
            // after; the outline is drawn one pixel smaller so it stays inside the fill.
            Rectangle rcPaint = new Rectangle(point.X - 3, point.Y - 3, 7, 7);
            g.FillRectangle(solidBrush, rcPaint.Left, rcPaint.Top, rcPaint.Width, rcPaint.Height);
            g.DrawRectangle(pen, rcPaint.Left, rcPaint.Top, rcPaint.Width - 1, rcPaint.Height - 1);
            
            Brush blueBrush = new SolidBrush(Color.FromArgb(255, Color.CornflowerBlue));
            point = m_Callout.GetCalloutStartPoint(rect);
            rcPaint = new Rectangle(point.X - 3, point.Y - 3, 7, 7);
            g.FillRectangle(blueBrush, rcPaint.Left, rcPaint.Top, rcPaint.Width, rcPaint.Height);
            g.DrawRectangle(pen, rcPaint.Left, rcPaint.Top, rcPaint.Width - 1, rcPaint.Height - 1);
           
            point = m_Callout.GetCalloutEndPoint(rect);
            rcPaint = new Rectangle(point.X - 3, point.Y - 3, 7, 7);
            g.FillRectangle(blueBrush, rcPaint.Left, rcPaint.Top, rcPaint.Width, rcPaint.Height);
            g.DrawRectangle(pen, rcPaint.Left, rcPaint.Top, rcPaint.Width - 1, rcPaint.Height - 1);
            
            solidBrush.Dispose();
            blueBrush.Dispose();
            pen.Dispose();        
        }
        public override TypeOfHandle HitTest(Point pt, int nOffsetX, int nOffsetY, int nWidth, int nHeight,
            int nSrcWidth, int nSrcHeight, int nCurPos)
        {
            // The rectangle is scaled exactly as for drawing, so the handle squares match what is
            // on screen.
            float fRatioX = (float)(nWidth - nOffsetX*2) / (float)nSrcWidth;
            float fRatioY = (float)(nHeight - nOffsetY*2) / (float)nSrcHeight;

            Area rcTempRect = new Area(0, 0, 0, 0);
            CNoteObject.ResizeRect(m_rcRect, ref rcTempRect, nOffsetX, nOffsetY, fRatioX, fRatioY);
            Rectangle rcRect = new Rectangle(rcTempRect.left, rcTempRect.top,
                rcTempRect.right - rcTempRect.left, rcTempRect.bottom - rcTempRect.top);

            // Only a selected note exposes callout handles. They are tested before the base
            // handles, tip first, then start, then end, so where a callout handle overlaps a base
            // handle the callout handle wins.
            if (m_bSelected)
            {
                if (CNoteObject.m_pIModeChecker == null || !CNoteObject.m_pIModeChecker.IsDalvoTroThemeModifiedMode()
                    || CNoteObject.m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode())
                {
                    Point point = m_Callout.GetCalloutPoint(rcRect);
                    Rectangle rc = new Rectangle(point.X - 3, point.Y - 3, 7, 7);
                    if (rc.Contains(pt))
                    {
                        return TypeOfHandle.Callout;
                    }
                    point = m_Callout.GetCalloutStartPoint(rcRect);
                    rc = new Rectangle(point.X - 3, point.Y - 3, 7, 7);
                    if (rc.Contains(pt))
                    {
                        return TypeOfHandle.CalloutStart;
                    }
                    point = m_Callout.GetCalloutEndPoint(rcRect);
                    rc = new Rectangle(point.X - 3, point.Y - 3, 7, 7);
                    if (rc.Contains(pt))
                    {
                        return TypeOfHandle.CalloutEnd;
                    }
                }
            }
            return base.HitTest(pt, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, nCurPos);
        }
        protected override Rectangle ExtentCallOutPos(Rectangle rc) 
        {
            // The bounds are widened by NoteEditUtility.ExtentRectBound to take in the callout
            // tip.
            Point pt = m_Callout.GetCalloutPoint(rc);
            return NoteEditUtility.ExtentRectBound(rc, pt);
        }
        protected override void PrepareShapeExtraData(CShapeExtraData shapeExtraData) 
        {
            base.PrepareShapeExtraData(shapeExtraData);
            shapeExtraData.m_fCallOutX = m_Callout.m_fX;
            shapeExtraData.m_fCallOutY = m_Callout.m_fY;
            shapeExtraData.m_fOpenOffset = m_Callout.m_fOpenOffset;
            shapeExtraData.m_fStartX = m_Callout.m_fStartX;
            shapeExtraData.m_fStartY = m_Callout.m_fStartY;
        }
        public override CNoteObject Duplicate() 
        {
            CNoteRectCallout noteDup = new CNoteRectCallout();
            noteDup.CopyData(this);
            return noteDup;
        }
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);
            // Callout geometry is copied only from another callout rectangle, into this note's own
            // m_Callout, so the two notes never share one callout object.
            if (noteSrc is CNoteRectCallout)
            {
                CNoteRectCallout rectCalloutSrc = (CNoteRectCallout)noteSrc;
                m_Callout.CopyData(rectCalloutSrc.m_Callout);
            }
        }
    }
}
