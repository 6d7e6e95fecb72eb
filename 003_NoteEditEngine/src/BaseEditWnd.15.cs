using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BasicUtility;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    public partial class BaseEditWnd : UserControl
    {
        #region Paint
        /// <summary>
        /// Paints the slide at the preview's place and size: its shadow and white ground, the grid
        /// when shown, then the four layers back to front (theme background, main role, notes,
        /// top-most) at the current time, scaled from the source size. On top come the selection
        /// outlines with their handles, the snap guides of a move or resize, and the drag-selection
        /// rectangle. The notes draw their own text, and the edited shape its caret.
        /// </summary>
        private void BaseEditWnd_Paint(object sender, PaintEventArgs e)
        {
            if (m_sizePreview.Width <= 0 || m_sizePreview.Height <= 0 || m_sizeSrc.Width <= 0 || m_sizeSrc.Height <= 0)
            {
                return;
            }

            Graphics g = e.Graphics;
            Rectangle rcSlide = new Rectangle(m_ptPreview, m_sizePreview);
            if (m_bmpShadow != null)
            {
                Rectangle rcShadow = Rectangle.FromLTRB(rcSlide.Left - BKSHADOW_LEFT_PADDING, rcSlide.Top - BKSHADOW_TOP_PADDING,
                    rcSlide.Right + BKSHADOW_RIGHT_PADDING, rcSlide.Bottom + BKSHADOW_BOTTOM_PADDING);
                FSUtility.DrawNineGrid(g, rcShadow, m_bmpShadow, BKSHADOW_LEFT_PADDING, BKSHADOW_TOP_PADDING,
                    BKSHADOW_RIGHT_PADDING, BKSHADOW_BOTTOM_PADDING);
            }
            g.FillRectangle(Brushes.White, rcSlide);

            GraphicsState state = g.Save();
            g.TranslateTransform(m_ptPreview.X, m_ptPreview.Y);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            if (NoteEditUtility.m_bGridVisible)
            {
                DrawGrid(g);
            }

            List<CNoteObject>[] arrayLayer = new List<CNoteObject>[] { m_listThemeBK, m_listMainRole, m_listNote, m_listTopMost };
            foreach (List<CNoteObject> listNote in arrayLayer)
            {
                foreach (CNoteObject note in listNote)
                {
                    note.DrawNote(g, 0, 0, m_sizePreview.Width, m_sizePreview.Height, m_sizeSrc.Width, m_sizeSrc.Height, m_nCurPos);
                }
            }

            g.SmoothingMode = SmoothingMode.None;
            foreach (List<CNoteObject> listNote in arrayLayer)
            {
                foreach (CNoteObject note in listNote)
                {
                    if (note.m_bSelected && note.m_bVisible
                        && (m_nCurPos == -1 || (note.m_nStartTime <= m_nCurPos && m_nCurPos < note.m_nEndTime)))
                    {
                        note.DrawNoteSelectOutline(g, 0, 0, m_sizePreview.Width, m_sizePreview.Height, m_sizeSrc.Width, m_sizeSrc.Height, m_nCurPos);
                    }
                }
            }

            // The guides show the alignments the snapping of this drag uses: a move aligns the
            // selection's edges and centres, a resize only the edges its handle moves.
            if ((m_bMovingMode || m_bResizingMode) && m_bMouseEverMove && m_curEditNote != null && NoteEditUtility.m_bGridEnable)
            {
                Area areaSel = m_bMovingMode
                    ? m_noteSnapHelper.GetSelectedArea(m_listThemeBK, m_listNote, m_listTopMost, m_nCurPos)
                    : m_curEditNote.GetObjPosition(m_nCurPos);
                areaSel.NormalizeRect();
                m_noteSnapHelper.DrawSnapGuildLine(g, areaSel, m_sizePreview.Width, m_sizePreview.Height, m_sizeSrc.Width, m_sizeSrc.Height,
                    m_bMovingMode ? TypeOfHandle.NULL : m_handleType);
            }
            g.Restore(state);

            // The drag-selection rectangle is kept in control coordinates.
            if (m_EditMode == BaseEditWndEditMode.Edit_DragSel)
            {
                Rectangle rcDragSel = new Rectangle(
                    Math.Min(m_nDragSelBeginX, m_nDragSelEndX), Math.Min(m_nDragSelBeginY, m_nDragSelEndY),
                    Math.Abs(m_nDragSelEndX - m_nDragSelBeginX), Math.Abs(m_nDragSelEndY - m_nDragSelBeginY));
                using (Brush brush = new SolidBrush(Color.FromArgb(0x33, 90, 128, 178)))
                using (Pen pen = new Pen(Color.FromArgb(90, 128, 178)))
                {
                    g.FillRectangle(brush, rcDragSel);
                    g.DrawRectangle(pen, rcDragSel);
                }
            }
        }

        /// <summary>
        /// Grid lines every nGridSize source pixels over the slide, the lines that placing and
        /// dragging snap to.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            float fRatioX = (float)m_sizePreview.Width / m_sizeSrc.Width;
            float fRatioY = (float)m_sizePreview.Height / m_sizeSrc.Height;
            // Lines closer than 4 pixels would only grey the slide, so every n-th line is drawn.
            int nStep = NoteEditUtility.nGridSize;
            while (nStep * Math.Min(fRatioX, fRatioY) < 4)
            {
                nStep += NoteEditUtility.nGridSize;
            }

            using (Pen pen = new Pen(Color.FromArgb(0x40, 0, 0, 0)))
            {
                for (int x = nStep; x < m_sizeSrc.Width; x += nStep)
                {
                    g.DrawLine(pen, x * fRatioX, 0, x * fRatioX, m_sizePreview.Height);
                }
                for (int y = nStep; y < m_sizeSrc.Height; y += nStep)
                {
                    g.DrawLine(pen, 0, y * fRatioY, m_sizePreview.Width, y * fRatioY);
                }
            }
        }
        #endregion
    }
}
