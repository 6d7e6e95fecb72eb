/*
 * A video-area note. When the static m_pIFramePainter is set, it asks that painter to draw video
 * into the scaled rectangle. Otherwise it draws a blue placeholder with a person icon and a
 * localized caption, crossed out in red when m_bHide is set. Source width and height are static,
 * shared by every instance and reported through GetSourceSize.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NoteEditEngine.Notes
{
    public class CNoteTeacherGrid : CNoteBaseGrid
    {
        /// <summary>
        /// CopyData gives the duplicate its own array of the same length, holding the source's
        /// elements.
        /// </summary>
        public NoteEditApi.ChromaKeyInfo[] m_arrayChromaKeyInfo;
        public int m_nChromaKeyColorSpaceType; // 0 : using RGB color space, 1 : using YCbCr color space
        /// <summary>
        /// Static, so all teacher grids report the same source size from GetSourceSize.
        /// </summary>
        public static int m_nSrcWidth;
        public static int m_nSrcHeight;
        /// <summary>
        /// When set, the note is skipped during animation or thumbnail drawing, and otherwise shown
        /// with a red cross.
        /// </summary>
        public bool m_bHide;

        public static IFramePainter m_pIFramePainter;

        public CNoteTeacherGrid()
            : base(TypeOfNote.TeacherGrid)
        {
            m_nEndTime = 5000;
            m_StartAni = TypeOfNoteAni.NoEffect;
            m_EndAni = TypeOfNoteAni.NoEffect;
            m_bHide = false;
        }

        private Rectangle GetIconPos(Area rc)
        {
            Rectangle retRect = new Rectangle();
            int nWidth = 0;
            // The icon is a square 70% of the shorter side, centred; e.g. a 200x100 area gives
            // side 70 at left + 65, top + 15.
            if (rc.right - rc.left > rc.bottom - rc.top)
            {
                nWidth = ((rc.bottom - rc.top) * 7) / 10;
            }
            else
            {
                nWidth = ((rc.right - rc.left) * 7) / 10;
            }
            retRect.X = rc.left + ((rc.right - rc.left) - nWidth) / 2;
            retRect.Y = rc.top + ((rc.bottom - rc.top) - nWidth) / 2;
            retRect.Width = nWidth;
            retRect.Height = nWidth;

            return retRect;
        }

        private void CreateIconGraphPath(Area rc, ref GraphicsPath gpIcon, ref GraphicsPath gpText)
        {
            gpIcon.FillMode = FillMode.Winding;
            // The icon is built in a 150x150 design square as a circle above the upper half of a
            // larger circle. Winding fill keeps the overlap solid.
            gpIcon.AddEllipse(39, 1, 72, 72);
            gpIcon.StartFigure();
            gpIcon.AddArc(11, 66, 128, 128, 180, 180);
            gpIcon.CloseFigure();

            Rectangle drawRect = GetIconPos(rc);
            Matrix mat = new Matrix();
            mat.Translate(drawRect.X, drawRect.Y);
            // With the default prepend order, the scale applies before the translation, so design
            // units map onto the icon square: 150 units become its side.
            mat.Scale(drawRect.Width / 150.0F, drawRect.Height / 150.0F);
            gpIcon.Transform(mat);

            //Text
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;
            // The caption box lies at design y 150 to 170, just below the icon square, and uses
            // the same matrix. Its text is looked up by the note type name.
            gpText.AddString(BasicUtility.Lang.GetResource("NoteEditor", this.m_type.ToString(), ""), SystemFonts.DefaultFont.FontFamily, 0, 40.0F * 2.0F / 3.0F, new Rectangle(0, 150, 150, 20), strFormat);
            gpText.Transform(mat);
        }

        public override void DrawNoteRect(System.Drawing.Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nBasicAlpha)
        {
            if (m_bHide && (CNoteObject.m_bAnimation || NoteDrawMode.Draw_Thumbnail == BaseEditWnd.m_DrawMode))
            {
                return;
            }

            //Get Ratio
            float ratioX = (float)((float)(nWidth - nOffsetX * 2) / (float)nSrcWidth);
            float ratioY = (float)((float)(nHeight - nOffsetY * 2) / (float)nSrcHeight);
            Area drawRect = new Area(0, 0, 0, 0);
            CNoteObject.ResizeRect(this.m_rcRect, ref drawRect, nOffsetX, nOffsetY, ratioX, ratioY);
            // A zero-width or zero-height area draws nothing.
            if ((drawRect.right - drawRect.left == 0) || (drawRect.bottom - drawRect.top == 0))
            {
                return;
            }

            // 화상을 화면에 그릴 수 없을 때 (단순히 그리는 오류가 생길 때는 무조건 그립니다.)
            if (m_pIFramePainter != null)
            {
                // With a painter present this method always returns here. A failed DrawVideo sets
                // m_bVisible to false, and no placeholder is drawn.
                if (false == m_pIFramePainter.DrawVideo(g, drawRect.left, drawRect.top, drawRect.right - drawRect.left, drawRect.bottom - drawRect.top))
                {
                    m_bVisible = false;
                }

                return;
            }

            GraphicsPath gpBack = new GraphicsPath();
            gpBack.AddRectangle(new Rectangle(drawRect.left, drawRect.top, drawRect.right - drawRect.left, drawRect.bottom - drawRect.top));

            SolidBrush backColor = new SolidBrush(Color.FromArgb(0, 112, 192));

            g.FillPath(backColor, gpBack);
            g.DrawPath(Pens.Black, gpBack);

            GraphicsPath gpIcon = new GraphicsPath();
            GraphicsPath gpText = new GraphicsPath();
            CreateIconGraphPath(drawRect, ref gpIcon, ref gpText);
            g.FillPath(Brushes.Black, gpIcon);
            g.FillPath(Brushes.White, gpText);

            if (m_bHide)
            {
                Pen pen = new Pen(Color.FromArgb(255, Color.Red));
                g.DrawLine(pen, drawRect.left, drawRect.top, drawRect.right, drawRect.bottom);
                g.DrawLine(pen, drawRect.right, drawRect.top, drawRect.left, drawRect.bottom);
                pen.Dispose();
            }
        }

        //Duplicate
        public override CNoteObject Duplicate()
        {
            CNoteTeacherGrid obj = new CNoteTeacherGrid();
            obj.CopyData(this, false);
            return obj;
        }

        //Copy Data
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            // Attribute-only copies are not supported: a message box is shown and nothing is
            // copied, not even the base fields.
            if (bApplyAttribute == true)
            {
                MessageBox.Show("CNoteTeacherGrid not implement applyAttribute");
                return;
            }

            base.CopyData(noteSrc, bApplyAttribute);
            if (noteSrc is CNoteTeacherGrid)
            {
                CNoteTeacherGrid n = (CNoteTeacherGrid)noteSrc;
                // A null source array leaves this object's array unchanged.
                if(n.m_arrayChromaKeyInfo != null)
                {
                    m_arrayChromaKeyInfo = new NoteEditApi.ChromaKeyInfo[n.m_arrayChromaKeyInfo.Length];
                    for (int i = 0; i < m_arrayChromaKeyInfo.Length; i++)
                    {
                        m_arrayChromaKeyInfo[i] = n.m_arrayChromaKeyInfo[i];
                    }
                }

                m_nChromaKeyColorSpaceType = n.m_nChromaKeyColorSpaceType;
                m_bHide = n.m_bHide;
            }
        }

        public override void GetSourceSize(ref int nWidth, ref int nHeight)
        {
            nWidth = m_nSrcWidth;
            nHeight = m_nSrcHeight;
        }
    }
}
