/*
 * An ellipse note whose path is the ellipse inscribed in its rectangle, with its text area shrunk
 * to fit inside that ellipse.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NoteEditEngine.Notes
{
    public class CNoteEllipse : CNoteShape
    {
        public CNoteEllipse( TypeOfNote type = TypeOfNote.Ellipse ) : base( type ) { }

        protected override System.Drawing.Drawing2D.GraphicsPath GetGraphicsPath( System.Drawing.Rectangle rect , float fRatio , bool bForFillPath )
        {
            GraphicsPath gp = new GraphicsPath();
            if( rect.Width > 0 && rect.Height > 0 )
            {
                gp.AddEllipse( rect );
            }
            return gp;
        }

        protected override void GetShapeTextArea( ref Area rcShape )
        {
            base.GetShapeTextArea( ref rcShape );
            // The largest rectangle inside an ellipse has sides sqrt(2)/2 of the ellipse's,
            // centered. For a width of 100 from left 0: dWidth = 70.71, left = 0 + round(14.64) =
            // 15, right = round(85.71) = 86.
            double dWidth = Math.Sqrt( 2 ) * ( rcShape.right - rcShape.left ) / 2;
            double dHeight = Math.Sqrt( 2 ) * ( rcShape.bottom - rcShape.top ) / 2;

            rcShape.left = rcShape.left + Convert.ToInt32( ( rcShape.right - rcShape.left - dWidth ) / 2 );
            rcShape.right = Convert.ToInt32( rcShape.left + dWidth );
            rcShape.top = rcShape.top + Convert.ToInt32( ( rcShape.bottom - rcShape.top - dHeight ) / 2 );
            rcShape.bottom = Convert.ToInt32( rcShape.top + dHeight );
        }

        public override CNoteObject Duplicate()
        {
            // The copy is always typed Ellipse, whatever type this note was built with.
            CNoteEllipse note = new CNoteEllipse(TypeOfNote.Ellipse);
            note.CopyData(this);
            return note;
        }
    }
}
