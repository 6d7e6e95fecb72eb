/*
 * Note whose pixels come from an external player reached through the static fsplayer interface.
 * Outside thumbnail mode, GetSourceBitmap has the player paint the current frame into a shared
 * static 24bpp bitmap through a device context. In thumbnail mode it returns the instance's own
 * thumbnail instead. DrawNoteRect draws through the base class and then overlays the player's
 * cursor unless the editor is resizing, moving, drawing thumbnails, or the note is the main role.
 * The static fields are shared by every instance, so fsplayer must be assigned before any of these
 * paths use it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteFsPlayer : CNoteMultiPos
    {
        public static IGetDataFromPlayer fsplayer = null;
        /// <summary>
        /// One buffer reused by all instances; it is reallocated only when its size differs from
        /// the calling note's source size.
        /// </summary>
        public static Bitmap m_bmpSrc = null;
        public static Bitmap m_bmpFsObject = null;

        public Bitmap m_bmpThumbnail = null;

        public bool m_bShowCursor = false;
        public bool m_bHideOnlyFs = false;

        public CNoteFsPlayer(string strReferencePath)
            : base(strReferencePath, TypeOfNote.FsPlayer)
        {
            m_bShowCursor = true;
            m_bHideOnlyFs = false;
        }

        public override Bitmap GetSourceBitmap()
        {
            if (BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_Thumbnail)
            {
                return m_bmpThumbnail;
            }
            if (m_bmpSrc == null || m_bmpSrc.Width != m_nSrcWidth || m_bmpSrc.Height != m_nSrcHeight)
            {
                m_bmpSrc = new Bitmap(m_nSrcWidth, m_nSrcHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            }
            // GDI+ drawing on g is blocked while the HDC is held, so the player paints between
            // GetHdc and ReleaseHdc and nothing else touches g.
            using (Graphics g = Graphics.FromImage(m_bmpSrc))
            {
                System.IntPtr hDC = g.GetHdc();
                fsplayer.ExportNoteFrame(hDC, this);
                g.ReleaseHdc(hDC);
            }
            return m_bmpSrc;
        }

        public override void DrawNoteRect(Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nBasicAlpha)
        {
            base.DrawNoteRect(g, lCurTime, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, nBasicAlpha);

            if (!BaseEditWnd.m_bResizingMode && !BaseEditWnd.m_bMovingMode && BaseEditWnd.m_DrawMode != NoteDrawMode.Draw_Thumbnail && !m_bMainRole)
            {
                DrawCursor(g, lCurTime, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight);
            }
        }

        /// <summary>
        /// GDI calls on the raw HDC ignore the Graphics transform, so its translation is applied to
        /// the viewport origin before the player draws and is reversed before the handle is
        /// released.
        /// </summary>
        public void DrawCursor(Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight)
        {
            Win32API.POINT ptosOld;
            var matrix = g.Transform.Clone();
            System.IntPtr hDC = g.GetHdc();
            Win32API.OffsetViewportOrgEx(hDC, (int)matrix.OffsetX, (int)matrix.OffsetY, out ptosOld);

            fsplayer.DrawNoteCursor(hDC, this);
            Win32API.OffsetViewportOrgEx(hDC, -(int)matrix.OffsetX, -(int)matrix.OffsetY, out ptosOld);
            g.ReleaseHdc();
        }

        public override CNoteObject Duplicate()
        {
            CNoteFsPlayer noteNew = new CNoteFsPlayer(m_strReferencePath);
            noteNew.CopyData(this);
            return noteNew;
        }
        /// <summary>
        /// The cursor flags are copied only when the source is also a player note; the base fields
        /// are copied in every case.
        /// </summary>
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);
            if (noteSrc is CNoteFsPlayer)
            {
                CNoteFsPlayer source = (CNoteFsPlayer)noteSrc;
                m_bShowCursor = source.m_bShowCursor;
                m_bHideOnlyFs = source.m_bHideOnlyFs;
            }
        }
    }
}
