/*
 * Builds the closed outline of a downward arrow inside a note's rectangle. The shaft's width is
 * set by the horizontal vertex offset, and the head starts at the vertical offset and tapers to
 * the bottom centre. Duplicate clones the arrow through CopyData, so both offsets travel with the
 * copy.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteDownArrow : CNoteTwoVertex
    {
        public CNoteDownArrow()
            : base(TypeOfNote.DownArrow)
        {
            // Each side of the shaft starts a quarter of the width inward, while the vertical
            // offset keeps the 0.5 set by CNoteTwoVertex.
            m_fVertexXOffset = 0.25f;
        }

        #region Override Functions

        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath path = new GraphicsPath();

            // A rectangle with zero width or height yields an empty path.
            if (rect.Width != 0 && rect.Height != 0)
            {
                // For a 100x80 rectangle at the origin with offsets 0.25 and 0.5, this gives 25
                // and 40: the shaft runs from x 25 to 75 down to y 40, then the head spans the
                // full width to the tip at (50, 80).
                int nandWidth = (int)(rect.Width * m_fVertexXOffset);
                int nandHeight = (int)(this.m_fVertexYOffset * rect.Height);

                path.StartFigure();
                path.AddLine(rect.Left + nandWidth, rect.Top, rect.Right - nandWidth, rect.Top);
                path.AddLine(rect.Right - nandWidth, rect.Top, rect.Right - nandWidth, rect.Top + nandHeight);
                path.AddLine(rect.Right - nandWidth, rect.Top + nandHeight, rect.Right, rect.Top + nandHeight);
                path.AddLine(rect.Right, rect.Top + nandHeight, rect.Left + (rect.Width / 2), rect.Bottom);
                path.AddLine(rect.Left + (rect.Width / 2), rect.Bottom, rect.Left, rect.Top + nandHeight);
                path.AddLine(rect.Left, rect.Top + nandHeight, rect.Left + nandWidth, rect.Top + nandHeight);
                path.AddLine(rect.Left + nandWidth, rect.Top + nandHeight, rect.Left + nandWidth, rect.Top);
                path.CloseFigure();
            }

            return path;
        }

        public override CNoteObject Duplicate()
        {
            CNoteDownArrow rectRound = new CNoteDownArrow();
            rectRound.CopyData(this);

            return rectRound;
        }

        /// <summary>
        /// At 0.5 the shaft's two sides meet at the centre.
        /// </summary>
        public override float GetMaxVertexXOffset() { return 0.5f; }

        #endregion
    }
}
