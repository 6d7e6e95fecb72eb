/*
 * A video note that supplies the image drawn for its current frame. In thumbnail draw mode it
 * returns its own stored thumbnail. Otherwise it asks the static fsplayer to paint the frame
 * through a device context into a 24-bit bitmap. That bitmap is shared by all CNoteVideo instances
 * and is recreated only when the source size changes. CopyData clones the thumbnail, so a copy
 * never shares it with its source.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteVideo : CNoteMultiPos
    {
        public int m_nVideoDuration;

        /// <summary>
        /// Static, so every video note renders into this one buffer; a returned bitmap is
        /// overwritten by the next non-thumbnail call from any instance.
        /// </summary>
        static Bitmap m_bmpSrc = null;
        public Bitmap m_bmpThumbnail = null;

        /// <summary>
        /// Must be assigned before GetSourceBitmap runs outside thumbnail mode, because the frame
        /// export is called on it directly.
        /// </summary>
        static public IGetDataFromPlayer fsplayer;

        public CNoteVideo(string strReferencePath)
            : base(strReferencePath, TypeOfNote.Video)
        {
        }

        public override Bitmap GetSourceBitmap()
        {
            Bitmap bmp = null;

            if (BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_Thumbnail)
            {
                bmp = m_bmpThumbnail;
            }
            else
            {
                if (m_bmpSrc == null || m_bmpSrc.Width != m_nSrcWidth || m_bmpSrc.Height != m_nSrcHeight)
                {
                    m_bmpSrc = new Bitmap(m_nSrcWidth, m_nSrcHeight, PixelFormat.Format24bppRgb);
                }
                using (Graphics g = Graphics.FromImage(m_bmpSrc))
                {
                    // The player draws through a raw HDC, which is released before the Graphics
                    // object is disposed.
                    IntPtr hdc = g.GetHdc();
                    fsplayer.ExportNoteFrame(hdc, this);
                    g.ReleaseHdc(hdc);
                }
                bmp = m_bmpSrc;
            }

            return bmp;
        }

        public override CNoteObject Duplicate()
        {
            CNoteVideo ret = new CNoteVideo(m_strReferencePath);
            ret.CopyData(this);
            return ret;
        }

        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);

            if (noteSrc is CNoteVideo)
            {
                CNoteVideo src = (CNoteVideo)noteSrc;
                m_nVideoDuration = src.m_nVideoDuration;
                // Bitmap (to be recreatable for an undo/redo case)
                if (src.m_bmpThumbnail != null)
                {
                    // Cloned rather than shared, so a duplicate or undo copy keeps a thumbnail of
                    // its own. When the source has no thumbnail, the existing one is left in
                    // place.
                    m_bmpThumbnail = (Bitmap)src.m_bmpThumbnail.Clone();
                }
            }
        }
    }
}
