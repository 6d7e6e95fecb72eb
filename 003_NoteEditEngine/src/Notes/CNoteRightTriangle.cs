/*
 * Draws a right triangle with its right angle at the rectangle's bottom-left corner and its
 * hypotenuse running from top-left to bottom-right.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NoteEditEngine.Notes
{
    public class CNoteRightTriangle : CNoteShape
    {
        public CNoteRightTriangle()
            : base(TypeOfNote.RightTriangle)
        {
        }

        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath path = new GraphicsPath();

            // Only zero sizes are rejected. Since Rectangle.Right is X plus Width, a negative
            // width puts Right to the left of Left and mirrors the triangle.
            if (rect.Width != 0 && rect.Height != 0)
            {
                path.StartFigure();
                path.AddLine(rect.Left, rect.Top, rect.Right, rect.Bottom);
                path.AddLine(rect.Right, rect.Bottom, rect.Left, rect.Bottom);
                path.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top);
                path.CloseFigure();
            }

            return path;
        }

        /// <summary>
        /// The empty body replaces the base one, so calling NormalizeRect on this note changes
        /// nothing.
        /// </summary>
        public override void NormalizeRect()
        {
        }

        public override CNoteObject Duplicate()
        {
            CNoteRightTriangle note = new CNoteRightTriangle();
            note.CopyData(this);
            return note;
        }
    }
}
