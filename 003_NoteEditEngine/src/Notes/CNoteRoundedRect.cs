/*
 * Rounded rectangle note whose corner radius is kept in source units and clamped to what the shape
 * can hold. GetSuitableRadius supplies the clamped value to path building, the radius handle, hit
 * testing and the text inset. m_nRadius itself changes only through UpdateSuitableRadius or
 * copying, and PrepareShapeExtraData passes the stored value on.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteRoundedRect : CNoteShape
    {
        #region public member variable
        public int m_nRadius;
        #endregion
        #region public member function
        public CNoteRoundedRect(TypeOfNote type = TypeOfNote.RoundedRect)
            : base(type)
        {
            m_nRadius = 20;
        }
        protected virtual int GetSuitableRadius()
        {
            // Clamps the radius into 0 through half the smaller side; e.g. a 30 by 100 rectangle
            // with radius 20 gives min(20, 15) = 15.
            int nRadius = Math.Max(m_nRadius, 0);
            nRadius = Math.Min(nRadius, (m_rcRect.right - m_rcRect.left) / 2);
            nRadius = Math.Min(nRadius, (m_rcRect.bottom - m_rcRect.top) / 2);
            return nRadius;
        }
        public void UpdateSuitableRadius()
        {
            // Stores the clamped radius so later reads of m_nRadius match what is drawn.
            m_nRadius = GetSuitableRadius();
        }
        #endregion

        #region private member function
        private Rectangle GetRadiusRect(Rectangle rect, float fRatio)
        {
            // The handle is a 7 by 7 square centred on the top edge, one scaled radius right of
            // the left edge, where the top-left corner's curve ends.
            Rectangle ret = new Rectangle(
                rect.Left + (int)(GetSuitableRadius() * fRatio) - 3,
                rect.Top - 3, 7, 7);
            return ret;
        }
        #endregion

        #region override
        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio,bool bForFillPath)
        {
            GraphicsPath gp = new GraphicsPath();
            int nRadius = GetSuitableRadius();
            // E.g. a radius of 20 at a ratio of 0.5 gives a 20-pixel diameter on screen.
            float fDiameter = nRadius * 2 * fRatio;
            // A zero radius still yields four one-pixel arcs, which draw as square corners.
            if (fDiameter < 1)
            {
                fDiameter = 1;
            }
            gp.StartFigure();
            // The corners go clockwise from the top-left. GDI+ joins consecutive arcs in one
            // figure with straight lines, which form the top, right and bottom edges, and
            // CloseFigure adds the left edge. The same path serves both stroking and filling.
            gp.AddArc(rect.Left, rect.Top, fDiameter, fDiameter, 180, 90);
            gp.AddArc(rect.Right - fDiameter, rect.Top, fDiameter, fDiameter, 270, 90);
            gp.AddArc(rect.Right - fDiameter, rect.Bottom - fDiameter, fDiameter, fDiameter, 0, 90);
            gp.AddArc(rect.Left, rect.Bottom - fDiameter, fDiameter, fDiameter, 90, 90);
            gp.CloseFigure();
            return gp;
        }
        protected override void DrawSelectOutline(Graphics g, Rectangle rect, float fRatio)
        {
            base.DrawSelectOutline(g, rect, fRatio);
            // The radius handle is hidden in theme-modified mode unless location editing is on.
            if (m_pIModeChecker != null
                && m_pIModeChecker.IsDalvoTroThemeModifiedMode()
                && !m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode()
                )
            {
                return;
            }
            Brush b = new SolidBrush(Color.Yellow);
            Pen p = new Pen(Color.Black);
            Rectangle clrcRadius = GetRadiusRect(rect, fRatio);
            g.FillRectangle(b, clrcRadius.Left, clrcRadius.Top, clrcRadius.Width, clrcRadius.Height);
            g.DrawRectangle(p, clrcRadius.Left, clrcRadius.Top, clrcRadius.Width - 1, clrcRadius.Height - 1);
            b.Dispose();
            p.Dispose();
        }
        public override TypeOfHandle HitTest(Point pt, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nCurPos)
        {
            if (m_bSelected)
            {
                if (m_pIModeChecker == null
                    || !m_pIModeChecker.IsDalvoTroThemeModifiedMode()
                    || m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode()
                    )
                {
                    // The scaled rectangle is built only when the handle is showing; the
                    // horizontal ratio is used because the handle's offset is horizontal.
                    float fRatioW = (float)(nWidth - nOffsetX * 2) / nSrcWidth;
                    float fRatioH = (float)(nHeight - nOffsetY * 2) / nSrcHeight;
                    Area area = new Area(0, 0, 0, 0);
                    ResizeRect(m_rcRect, ref area, nOffsetX, nOffsetY, fRatioW, fRatioH);
                    Rectangle rect = new Rectangle(area.left, area.top, area.right - area.left, area.bottom - area.top);
                    Rectangle crcRadius = GetRadiusRect(rect, fRatioW);
                    if (crcRadius.Contains(pt))
                    {
                        return TypeOfHandle.Radius;
                    }
                }
            }
            return base.HitTest(pt, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, nCurPos);
        }
        protected override void GetShapeTextArea(ref Area rcShape)
        {
            base.GetShapeTextArea(ref rcShape);
            int nRadius = GetSuitableRadius();
            // Each axis is inset on both sides by a quarter of the radius, but only when that axis
            // is longer than the diameter; e.g. a radius of 20 trims 5 from each edge.
            if (((rcShape.right - rcShape.left) > (nRadius * 2)))
            {
                rcShape.left = rcShape.left + nRadius / 4;
                rcShape.right = rcShape.right - nRadius / 4;
            }
            if (((rcShape.bottom - rcShape.top) > (nRadius * 2)))
            {
                rcShape.top = rcShape.top + nRadius / 4;
                rcShape.bottom = rcShape.bottom - nRadius / 4;
            }
        }
        protected override void PrepareShapeExtraData(CShapeExtraData shapeExtraData)
        {
            base.PrepareShapeExtraData(shapeExtraData);
            shapeExtraData.m_nRadius = m_nRadius;
        }
        public override CNoteObject Duplicate()
        {
            CNoteRoundedRect newNote = new CNoteRoundedRect(TypeOfNote.RoundedRect);
            newNote.CopyData(this);
            return newNote;
        }
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);
            // The radius is copied only from another rounded rectangle; other sources give only
            // the base data.
            if (noteSrc is CNoteRoundedRect)
            {
                CNoteRoundedRect note_cast = (CNoteRoundedRect)noteSrc;
                m_nRadius = note_cast.m_nRadius;
            }
        }
        #endregion
    }
}
