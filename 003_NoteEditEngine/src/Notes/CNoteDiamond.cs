/*
 * Outlines a diamond whose four corners are the midpoints of the bounding rectangle's edges, and
 * duplicates itself through CopyData.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteDiamond : CNoteShape
    {
        public CNoteDiamond() : base(TypeOfNote.Diamond)
        { 
        }
        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath gp = new GraphicsPath();
            if (rect.Width != 0 && rect.Height != 0)
            {
                // The outline is traced clockwise from the top middle with integer halving; a
                // rectangle at (0,0) sized 10x6 gives the corners (5,0), (10,3), (5,6), (0,3).
                gp.AddLine(rect.Left + rect.Width / 2, rect.Top, rect.Right, rect.Top + rect.Height / 2);
                gp.AddLine(rect.Right, rect.Top + rect.Height / 2, rect.Left + rect.Width / 2, rect.Bottom);
                gp.AddLine(rect.Left + rect.Width / 2, rect.Bottom, rect.Left, rect.Top + rect.Height / 2);
                gp.AddLine(rect.Left, rect.Top + rect.Height / 2, rect.Left + rect.Width / 2, rect.Top);
            }
            return gp;
        }
        public override CNoteObject Duplicate() 
        {
            CNoteDiamond noteDup = new CNoteDiamond();
            noteDup.CopyData(this);
            return noteDup;
        }
    } 
}
