/*
 * Draws a full-screen grid note through an external frame painter when one is registered.
 * Otherwise it draws a blue rectangle with a black vector icon and a white resource caption
 * centered inside it. The source size and the frame painter are static, so all instances share
 * them, while chroma-key data, color-space type and the hide flag belong to each note and are
 * carried across by CopyData. A hidden note disappears during animation or thumbnail drawing and
 * is otherwise shown with a red cross.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using BasicUtility;
using System.Windows.Forms;

namespace NoteEditEngine.Notes
{
    public class CNoteFsGrid : CNoteBaseGrid
    {
        public NoteEditApi.ChromaKeyInfo[] m_arrayChromaKeyInfo;
        public int m_nChromaKeyColorSpaceType;
        public bool m_bHide;
        
        /// <summary>
        /// Shared by all instances; GetSourceSize reports these instead of per-note values.
        /// </summary>
        public static int m_nSrcWidth;
        public static int m_nSrcHeight; 
        public static IFramePainter m_pIFramePainter;

        public CNoteFsGrid()
            : base(TypeOfNote.FsGrid)
        {
            m_nEndTime = 5000;
            m_StartAni = TypeOfNoteAni.NoEffect;
            m_EndAni = TypeOfNoteAni.NoEffect;
            m_bHide = false;
        }

        /// <summary>
        /// Returns a square 70% of the shorter side, centered in the area; a 200x100 area gives a
        /// 70x70 square offset by 65 and 15 from the area's top-left.
        /// </summary>
        private Rectangle GetIconPos(Area rc)
        {
            Rectangle rect = new Rectangle();
            int nWidth = 0;
            if (rc.right - rc.left > rc.bottom - rc.top)
            {
                nWidth = (rc.bottom - rc.top)*7/10;
            }
            else
            {
                nWidth = (rc.right - rc.left)*7/10;
            }
            rect.X = rc.left + (rc.right - rc.left - nWidth)/2;
            rect.Y = rc.top + (rc.bottom - rc.top - nWidth)/2;
            rect.Width = nWidth;
            rect.Height = nWidth;
            return rect;
        }

        /// <summary>
        /// The icon and caption are laid out on a 150x150 design grid, then mapped onto the square
        /// from GetIconPos.
        /// </summary>
        private void CreateIconGraphPath(Area rc, ref GraphicsPath gpIcon, ref GraphicsPath gpText)
        {
            //Left
            gpIcon.AddEllipse(6, 12, 50, 50);
            //Right
            gpIcon.AddEllipse(60, 12, 50, 50);
            //Middle
            gpIcon.AddRectangle(new Rectangle(16, 66, 86, 68));
            //Middle push
            gpIcon.AddRectangle(new Rectangle(108, 84, 12, 32));
            //Arrow
            gpIcon.StartFigure();
            Point[] points = new Point[4];
            points[0] = new Point(126, 84);
            points[1] = new Point(126, 116);
            points[2] = new Point(146, 132);
            points[3] = new Point(146, 68);
            gpIcon.AddPolygon(points);
            gpIcon.CloseFigure();
            Rectangle rectIcon = GetIconPos(rc);
            Matrix matrix = new Matrix();
            // Scale is prepended to the translation, so points are scaled first and then moved:
            // design point (150,150) lands on the square's bottom-right corner.
            matrix.Translate(rectIcon.X, rectIcon.Y);
            matrix.Scale((float)rectIcon.Width/150, (float)rectIcon.Height/150);
            gpIcon.Transform(matrix);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            // The caption box sits just under the design square (y from 150 to 170), so after the
            // same transform it appears below the icon.
            gpText.AddString(BasicUtility.Lang.GetResource("NoteEditor", m_type.ToString(), ""),
                SystemFonts.DefaultFont.FontFamily, (int) FontStyle.Regular, 64/2.4f, new Rectangle(0,150,150,20), sf);
            gpText.Transform(matrix);
        }

        public override void DrawNoteRect(Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nBasicAlpha)
        {
            // A hidden note is skipped entirely while animating or drawing thumbnails; in other
            // modes it is drawn and crossed out at the end.
            if (m_bHide)
            {
                if (CNoteObject.m_bAnimation || BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_Thumbnail)
                {
                    return;
                }
            }

            // A registered frame painter takes over all drawing through the device context, so the
            // rectangle, icon and hide cross are not drawn.
            if (m_pIFramePainter != null)
            {
                IntPtr dc = g.GetHdc();
                m_pIFramePainter.DrawFs(dc);
                g.ReleaseHdc(dc);
                return;
            }

            // Scale from source to view after removing the margin on both sides; a width of 820,
            // an offset of 10 and a source width of 1600 give 0.5.
            float fRatioX = (float)(nWidth - nOffsetX * 2) / (float)nSrcWidth;
            float fRatioY = (float)(nHeight - nOffsetY * 2) / (float)nSrcHeight;

            Area rcArea = new Area(0, 0, 0, 0);
            CNoteObject.ResizeRect(m_rcRect, ref rcArea, nOffsetX, nOffsetY, fRatioX, fRatioY);
            
            // Nothing is drawn when the scaled area has no width or no height.
            if (rcArea.right - rcArea.left == 0 || rcArea.bottom - rcArea.top == 0)
            {
                return;
            }

            GraphicsPath gpRect = new GraphicsPath();
            gpRect.AddRectangle(new Rectangle(rcArea.left, rcArea.top, rcArea.right - rcArea.left, rcArea.bottom - rcArea.top));
            SolidBrush solidbrush = new SolidBrush(Color.FromArgb(0, 112, 192));
            g.FillPath(solidbrush, gpRect);
            g.DrawPath(Pens.Black, gpRect);
            
            GraphicsPath gpIcon = new GraphicsPath();
            GraphicsPath gpText = new GraphicsPath();
            CreateIconGraphPath(rcArea, ref gpIcon, ref gpText);

            g.FillPath(Brushes.Black, gpIcon);
            g.FillPath(Brushes.White, gpText);

            if (m_bHide)
            {
                Pen pen = new Pen(Color.FromArgb(255, Color.Red));
                g.DrawLine(pen, rcArea.left, rcArea.top, rcArea.right, rcArea.bottom);
                g.DrawLine(pen, rcArea.right, rcArea.top, rcArea.left, rcArea.bottom);
                pen.Dispose();
            }
        }

        public override CNoteObject Duplicate() 
        {
            CNoteFsGrid noteDup = new CNoteFsGrid();
            noteDup.CopyData(this);
            return noteDup;
        }
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            if (bApplyAttribute)
            {
                MessageBox.Show("CNoteFsGrid not implement applyAttribute");
                return;
            }
            base.CopyData(noteSrc, bApplyAttribute);
            // Subtype fields are copied only from another CNoteFsGrid; from a different note type
            // only the base data is taken.
            if (noteSrc is CNoteFsGrid)
            {
                CNoteFsGrid noteFsSrc = (CNoteFsGrid)noteSrc;
                if (noteFsSrc.m_arrayChromaKeyInfo != null)
                {
                    // A new array is allocated, so the two notes do not share one array object;
                    // when the source has no array, this note keeps its current one.
                    m_arrayChromaKeyInfo = new NoteEditApi.ChromaKeyInfo[noteFsSrc.m_arrayChromaKeyInfo.Length];
                    for (int i = 0; i < m_arrayChromaKeyInfo.Length; ++i)
                    {
                        m_arrayChromaKeyInfo[i] = noteFsSrc.m_arrayChromaKeyInfo[i];
                    }
                }
                m_nChromaKeyColorSpaceType = noteFsSrc.m_nChromaKeyColorSpaceType;
                m_bHide = noteFsSrc.m_bHide;
            }
        }
        public override void GetSourceSize(ref int nWidth, ref int nHeight) 
        {
            nWidth = m_nSrcWidth;
            nHeight = m_nSrcHeight;
        }
    }
}
