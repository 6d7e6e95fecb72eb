/*
 * Supplies the frame a video player note draws from. In thumbnail mode it returns the note's own
 * thumbnail. Otherwise it asks the static player to paint the note's current frame into one bitmap
 * shared by all instances, so the static fsplayer must be set first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms.Design;

namespace NoteEditEngine.Notes
{
    public class CNoteVideoPlayer : CNoteMultiPos
    {
        public static Bitmap m_bmpSrc;
        public Bitmap m_bmpThumbnail;

        public static IGetDataFromPlayer fsplayer;

        public CNoteVideoPlayer(string strReferencePath)
            : base(strReferencePath, TypeOfNote.VideoPlayer)
        {
        }

        public override Bitmap GetSourceBitmap()
        {
            Bitmap bmpSrc = null;
            if (BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_Thumbnail)
            {
                bmpSrc = m_bmpThumbnail;
            }
            else
            {
                // The bitmap is reallocated only when the source size changes. Each call
                // overwrites the shared bitmap, so a result held across another note's call shows
                // that note's frame.
                if (m_bmpSrc == null || m_bmpSrc.Width != m_nSrcWidth || m_bmpSrc.Height != m_nSrcHeight)
                    m_bmpSrc = new Bitmap(m_nSrcWidth, m_nSrcHeight, PixelFormat.Format24bppRgb);

                using (Graphics g = Graphics.FromImage(m_bmpSrc))
                {
                    IntPtr hdc = g.GetHdc();
                    fsplayer.ExportNoteFrame(hdc, this);
                    g.ReleaseHdc(hdc);
                }
                bmpSrc = m_bmpSrc;
            }
            return bmpSrc;
        }

        public override CNoteObject Duplicate()
        {
            CNoteVideoPlayer note = new CNoteVideoPlayer(m_strReferencePath);
            note.CopyData(this);
            return note;
        }
    }
}
