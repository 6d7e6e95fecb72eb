/*
 * A rectangular area-marking note. It sets defaults for a dashed white border and a red caption,
 * builds a plain rectangle outline, and counts a click as a hit only near that outline, not inside
 * it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using NoteEditEngine;
using BasicUtility;

namespace NoteEditEngine.Notes
{
    // 영역을 좌표로 표시하는 그리드입니다.
    public class CNoteGrid : CNoteBaseGrid
    {
        /// <summary>
        /// Defaults are no fill, a 2-unit dashed white border, fitting to height, and a caption at
        /// font size 28 in red whose text comes from the language resource.
        /// </summary>
        public CNoteGrid()
            : base(TypeOfNote.Grid)
        {
            m_bFillBackground = false;
            m_nBorderWidth = 2;
            m_clrBorderColor = Color.White;
            m_BorderDashType = NotePenDashType.Dash;
            m_gfmFitMethod = GridFitMethod.FitHeight;
            m_bMax1bi1 = false;
            m_ntNoteText.m_fFontSize = 28;
            m_ntNoteText.m_strText = BasicUtility.Lang.GetResource("Global", "DefaultGridText", "");
            m_ntNoteText.m_clrColor = Color.Red;
        }

        //Line Path
        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath gpGrid = new GraphicsPath();
            // A zero or negative width or height gives an empty path, so nothing is drawn or
            // filled.
            if (rect.Width > 0 && rect.Height > 0)
            {
                gpGrid.AddRectangle(rect);
            }

            return gpGrid;
        }

        //Test point in object
        protected override bool PtInObject(System.Drawing.Point pt, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY, int nCurPos)
        {
            Area drawRect = new Area(0, 0, 0, 0);
            ResizeRect(GetObjPosition(nCurPos), ref drawRect, nOffsetX, nOffsetY, fRatioX, fRatioY);
            // The rectangle is scaled to view space first. The point hits when it lies under 4
            // pixels from any of the four edges, so clicks well inside the box fall through.
            if (NoteEditUtility.DistanceToLine(pt, new Point(drawRect.left, drawRect.top), new Point(drawRect.right, drawRect.top)) < 4 ||
                NoteEditUtility.DistanceToLine(pt, new Point(drawRect.right, drawRect.top), new Point(drawRect.right, drawRect.bottom)) < 4 ||
                NoteEditUtility.DistanceToLine(pt, new Point(drawRect.right, drawRect.bottom), new Point(drawRect.left, drawRect.bottom)) < 4 ||
                NoteEditUtility.DistanceToLine(pt, new Point(drawRect.left, drawRect.bottom), new Point(drawRect.left, drawRect.top)) < 4)
            { return true; }

            return false;
        }

        //Duplicate
        public override CNoteObject Duplicate()
        {
            var obj = new CNoteGrid();
            obj.CopyData(this); return obj;
        }
    }
}
