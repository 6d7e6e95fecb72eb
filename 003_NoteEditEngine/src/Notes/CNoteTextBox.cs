/*
 * A text note with no fill or border whose outline is its plain rectangle. FitTextArea measures
 * the current text with GDI+ and moves edges of m_rcRect so the box matches the text. Line
 * alignment decides which edge moves across the lines. When m_bFitWidth is set, the text alignment
 * also decides which edge moves along them. Vertical text swaps the measured width and height so
 * both steps work in box coordinates.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NoteEditEngine.Notes
{
    public class CNoteTextBox : CNoteShape
    {
        public bool m_bFitWidth; //When m_ntNoteText.Alignment is Near, true is Fit width false is Fit Height

        public CNoteTextBox()
            : base(TypeOfNote.Text)
        {
            // Defaults are empty text at the top-left, no fill, no border, and fitting height
            // rather than width.
            m_ntNoteText.m_strText = "";
            m_ntNoteText.m_Alignment = StringAlignment.Near;
            m_ntNoteText.m_LineAlignment = StringAlignment.Near;
            m_bFillBackground = false;
            m_nBorderWidth = 0;
            m_bFitWidth = false;
        }
        //Make Line of Text Area Object.
        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            // A zero or negative size gives an empty path, so nothing is stroked or filled.
            GraphicsPath gpRect = new GraphicsPath();
            if (rect.Width > 0 && rect.Height > 0)
            {
                gpRect.AddRectangle(rect);
            }

            return gpRect;
        }
        //Fit Text Area
        public void FitTextArea()
        {
            // The point size becomes pixels at 96 DPI; e.g. 12 pt gives 16 px.
            Font drawFont =
                new Font(m_ntNoteText.m_fontFamily, m_ntNoteText.m_fFontSize * 96F / 72F, m_ntNoteText.m_fontStyle, GraphicsUnit.Pixel);
            // A 1x1 bitmap only provides a Graphics for MeasureString.
            Bitmap drawBitmap = new Bitmap(1, 1);
            System.Drawing.Graphics drawGraph = System.Drawing.Graphics.FromImage(drawBitmap);
            Area rcText = new Area(0, 0, 0, 0);
            GetShapeTextArea(ref rcText);
            Area rcDraw = new Area(rcText.left + m_ntNoteText.m_rcPadding.left, rcText.top + m_ntNoteText.m_rcPadding.top, rcText.right - m_ntNoteText.m_rcPadding.right, rcText.bottom - m_ntNoteText.m_rcPadding.bottom);
            StringFormat strFormat = m_ntNoteText.m_StringFormat;
            SizeF sizeF = new SizeF(0, 0);

            // Fit width measures without a wrap width, so the size is the natural line length.
            // Empty text is measured as a five-character sample so the box keeps a minimum width.
            if (m_bFitWidth)
            {
                if (0 == m_ntNoteText.m_strText.Length)
                {
                    sizeF = drawGraph.MeasureString("12345", drawFont, new PointF(0, 0), strFormat);
                }
                else
                {
                    sizeF = drawGraph.MeasureString(GetDrawString(), drawFont, new PointF(0, 0), strFormat);
                }
            }
            else if (m_ntNoteText.m_bVertical)// Fit Height is vertical
            {
                // Vertical text wraps against the box height, so that height is the layout width
                // here, with a format carrying only the two alignments. Width and height are
                // swapped afterwards.
                StringFormat strTmpFormat = new StringFormat();
                strTmpFormat.Alignment = m_ntNoteText.m_Alignment;
                strTmpFormat.LineAlignment = m_ntNoteText.m_LineAlignment;

                if (0 == m_ntNoteText.m_strText.Length)
                {
                    sizeF = drawGraph.MeasureString(" ", drawFont, rcText.bottom - rcText.top, strTmpFormat);
                }
                else
                {
                    sizeF = drawGraph.MeasureString(GetDrawString(), drawFont, rcText.bottom - rcText.top, strTmpFormat);
                }

                float fTmp = sizeF.Width;
                sizeF.Width = sizeF.Height;
                sizeF.Height = fTmp;
            }
            else // Fit Height is horizonal
            {
                // Horizontal text wraps at the text area width. Empty text is measured as one
                // space so the box keeps one line's height.
                if (0 == m_ntNoteText.m_strText.Length)
                {
                    sizeF = drawGraph.MeasureString(" ", drawFont, rcText.right - rcText.left, strFormat);
                }
                else
                {
                    sizeF = drawGraph.MeasureString(GetDrawString(), drawFont, rcText.right - rcText.left, strFormat);
                }
            }

            // Each edge moves by the difference between the rcText size from GetShapeTextArea and
            // the measured text, so any margin between m_rcRect and rcText is kept.
            switch (m_ntNoteText.m_LineAlignment)
            {
                    case StringAlignment.Near:
                    if (m_ntNoteText.m_bVertical)
                    {
                        // For vertical text the lines run along the width, so with Near the
                        // shrink comes off the left edge.
                        m_rcRect.left += (rcText.right - rcText.left) - Convert.ToInt32(Math.Ceiling(sizeF.Width));
                    }
                    else
                    {
                        // Near keeps the top edge and moves the bottom up by the unused height;
                        // e.g. area 100 high and text 37.2 rounded up to 38 give bottom -= 62.
                        // Text taller than the area gives a negative amount, and the box grows.
                        m_rcRect.bottom -= (rcText.bottom - rcText.top) - Convert.ToInt32(Math.Ceiling(sizeF.Height));
                    }

                    break;

                    case StringAlignment.Center:
                    if (m_ntNoteText.m_bVertical)
                    {
                        // Center splits the spare space, with the odd pixel taken from the far
                        // side; e.g. spare 61 moves the near edge 30 and the far edge 31.
                        int iTmp = (rcText.right - rcText.left) - Convert.ToInt32(Math.Ceiling(sizeF.Width));
                        m_rcRect.left += (iTmp / 2);
                        m_rcRect.right -= (iTmp - (iTmp / 2));
                    }
                    else
                    {
                        int iTmp = (rcText.bottom - rcText.top) - Convert.ToInt32(Math.Ceiling(sizeF.Height));
                        m_rcRect.top += (iTmp / 2);
                        m_rcRect.bottom -= (iTmp - (iTmp / 2));
                    }

                    break;

                    case StringAlignment.Far:
                    if (m_ntNoteText.m_bVertical)
                    {
                        m_rcRect.right -= (rcText.right - rcText.left) - Convert.ToInt32(Math.Ceiling(sizeF.Width));
                    }
                    else
                    {
                        // Far keeps the bottom edge and moves the top down by the unused height.
                        m_rcRect.top += (rcText.bottom - rcText.top) - Convert.ToInt32(Math.Ceiling(sizeF.Height));
                    }

                    break;
            }

            // Width fitting moves edges along the lines in the same way, then moves each changed
            // edge 1 pixel outward. E.g. area 200 wide and text 143.4 rounded to 144 give right -=
            // 56, then += 1, a net 55.
            if (m_bFitWidth)
            {
                switch (m_ntNoteText.m_Alignment)
                {
                    case StringAlignment.Near:
                        if (m_ntNoteText.m_bVertical)
                        {
                            m_rcRect.bottom -= (rcText.bottom - rcText.top) - Convert.ToInt32(Math.Ceiling(sizeF.Height));
                            m_rcRect.bottom += 1;
                        }
                        else
                        {
                            m_rcRect.right -= (rcText.right - rcText.left) - Convert.ToInt32(Math.Ceiling(sizeF.Width));
                            m_rcRect.right += 1;
                        }

                        break;

                    case StringAlignment.Center:
                        if (m_ntNoteText.m_bVertical)
                        {
                            int iTmp = (rcText.bottom - rcText.top) - Convert.ToInt32(Math.Ceiling(sizeF.Height));
                            m_rcRect.top += (iTmp / 2);
                            m_rcRect.bottom -= (iTmp - (iTmp / 2));
                            m_rcRect.top -= 1;
                            m_rcRect.bottom += 1;
                        }
                        else
                        {
                            int iTmp = (rcText.right - rcText.left) - Convert.ToInt32(Math.Ceiling(sizeF.Width));
                            m_rcRect.left += (iTmp / 2);
                            m_rcRect.right -= (iTmp - (iTmp / 2));
                            m_rcRect.left -= 1;
                            m_rcRect.right += 1;
                        }

                        break;

                    case StringAlignment.Far:
                        if (m_ntNoteText.m_bVertical)
                        {
                            m_rcRect.top += (rcText.bottom - rcText.top) - Convert.ToInt32(Math.Ceiling(sizeF.Height));
                            m_rcRect.top -= 1;
                        }
                        else
                        {
                            m_rcRect.left += (rcText.right - rcText.left) - Convert.ToInt32(Math.Ceiling(sizeF.Width));
                            m_rcRect.left -= 1;
                        }

                        break;
                    }
                }

            drawGraph.Dispose();
            drawGraph = null;
            drawBitmap.Dispose();
            drawBitmap = null;
        }

        public override CNoteObject Duplicate()
        {
            var obj = new CNoteTextBox();
            obj.CopyData(this);
            return obj;
        }
    }
}
