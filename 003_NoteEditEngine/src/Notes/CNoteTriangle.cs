/*
 * Draws a triangle whose apex sits on the top edge at m_fVertexXOffset of the width, 0.5 at first,
 * with its base along the bottom edge.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteTriangle : CNoteOneVertex
    {
        public CNoteTriangle()
            : base(TypeOfNote.Triangle)
        {
            m_fVertexXOffset = 0.5f;
        }

        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath path = new GraphicsPath();

            if (rect.Width != 0 && rect.Height != 0)
            {
                // The apex x is truncated: Left 10, width 100 and offset 0.5 give 60, and offset 0
                // puts the apex above the left corner.
                int x = (int)(rect.Left + rect.Width * m_fVertexXOffset);

                path.StartFigure();
                path.AddLine(x, rect.Top, rect.Right, rect.Bottom);
                path.AddLine(rect.Right, rect.Bottom, rect.Left, rect.Bottom);
                path.AddLine(rect.Left, rect.Bottom, x, rect.Top);
                path.CloseFigure();
            }

            return path;
        }

        public override CNoteObject Duplicate()
        {
            CNoteTriangle note = new CNoteTriangle();
            note.CopyData(this);
            return note;
        }
    }
}
