/*
 * Supplies a note's pixels from the attached video player rather than from a file. In thumbnail
 * mode it returns the instance's own thumbnail bitmap. Otherwise it sizes one static bitmap,
 * shared by all instances, to the player's current video size and has the player paint the frame
 * into it through a device context. The source size comes from a native query on the project path
 * and the note's source start position.
 */
using System;
using System.Windows.Forms;
using BasicUtility;
using System.Drawing;
using System.Drawing.Imaging;

namespace NoteEditEngine.Notes
{
    public class CNoteTeacher : CNoteMultiPos
    {
        /// <summary>
        /// Static, so every teacher note returns the same object; each GetSourceBitmap call
        /// overwrites the pixels the previous caller got.
        /// </summary>
        public static Bitmap m_bmpSrc = null ;

        public static IGetDataFromPlayer fsplayer = null;

        public static IProjectOp m_IProject = null;
        public Bitmap m_bmpThumbnail = null;

        //constructor
        public CNoteTeacher(string strReferencePath)
            : base(strReferencePath, TypeOfNote.TeacherVideo )
        {
        }

        //methods
        //return the source bitmap
        public override Bitmap GetSourceBitmap()
        {
            if (BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_Thumbnail)
            {
                return m_bmpThumbnail;
            }

            int nWidth = 0;
            int nHeight = 0;
            fsplayer.GetCurVideoSize(ref nWidth, ref nHeight);
            // The shared bitmap is replaced only when the video size changes.
            if (m_bmpSrc == null || m_bmpSrc.Width != nWidth || m_bmpSrc.Height != nHeight)
            {
                m_bmpSrc = new Bitmap(nWidth, nHeight, PixelFormat.Format24bppRgb);
            }
            using (Graphics g = Graphics.FromImage(m_bmpSrc))
            {
                // The device context is released before the bitmap is returned, since GDI+ cannot
                // otherwise draw on the Graphics while the handle is held.
                IntPtr hDC = g.GetHdc();
                fsplayer.ExportNoteFrame(hDC, this);
                g.ReleaseHdc(hDC);
            }
            return m_bmpSrc;
        }

        public override CNoteObject Duplicate()
        {
            CNoteTeacher note = new CNoteTeacher(m_strReferencePath);
            note.CopyData(this);
            return note;
        }

        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);
        }

        public override void GetSourceSize(ref int nWidth, ref int nHeight)
        {
            NoteEditApi.fsVideoExists2(m_IProject.GetGlobalFsPath(), m_nSrcBeginPos, ref nWidth, ref nHeight);
        }

    }
}
