/*
 * Note that contains other notes and acts as one unit. UpdateInfoByNoteList recomputes the group's
 * time span and bounding rect from its children, updating nested groups first. Drawing is
 * delegated to each child, with the group's alpha passed as the child's basic alpha. A hit on any
 * child counts as a hit on the whole group. Copies deep-duplicate the children.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteGroup : CNoteObject
    {
        /// <summary>
        /// Pixel margin around the bounds, shared by the border, the handles and the border hit
        /// test so all three line up.
        /// </summary>
        public const int BOUNDARY_PADDING = 10;
        public List<CNoteObject> m_listNote;

        public CNoteGroup()
            : base(TypeOfNote.Group)
        {
            m_listNote = new List<CNoteObject>();
        }

        /// <summary>
        /// Start and end times and the rect begin at opposite sentinels so the first child sets
        /// them; an empty list leaves those sentinel values in place.
        /// </summary>
        public void UpdateInfoByNoteList()
        {
            m_nStartTime = int.MaxValue;
            m_nEndTime = int.MinValue;

            m_rcRect.left = int.MaxValue;
            m_rcRect.right = int.MinValue;
            m_rcRect.top = int.MaxValue;
            m_rcRect.bottom = int.MinValue;

            Area item;
            foreach (CNoteObject origin in m_listNote)
            {
                // A nested group is refreshed first so its time span and rect are current before
                // they are merged here.
                if (origin is CNoteGroup)
                {
                    ((CNoteGroup)origin).UpdateInfoByNoteList();
                }

                m_nStartTime = Math.Min(m_nStartTime, origin.m_nStartTime);
                m_nEndTime = Math.Max(m_nEndTime, origin.m_nEndTime);

                // Each child's rect is normalized before its edges are merged into the group's
                // box.
                item = origin.m_rcRect;
                item.NormalizeRect();

                m_rcRect.left = Math.Min(m_rcRect.left, item.left);
                m_rcRect.right = Math.Max(m_rcRect.right, item.right);

                m_rcRect.top = Math.Min(m_rcRect.top, item.top);
                m_rcRect.bottom = Math.Max(m_rcRect.bottom, item.bottom);
            }
        }

        /// <summary>
        /// Only a selected group reacts here, and only near its padded border: a 4-pixel pen hits
        /// about 2 pixels either side of the line, while the interior misses.
        /// </summary>
        protected override bool PtInObject(Point pt, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY, int nCurPos)
        {
            if (m_bSelected)
            {
                var rcResize = new Area(0, 0, 0, 0);
                ResizeRect(GetObjPosition(nCurPos), ref rcResize, nOffsetX, nOffsetY, fRatioX, fRatioY);

                var rect = new Rectangle(rcResize.left, rcResize.top, rcResize.right - rcResize.left, rcResize.bottom - rcResize.top);
                rect.Inflate(BOUNDARY_PADDING, BOUNDARY_PADDING);

                using (var path = new GraphicsPath())
                {
                    path.AddRectangle(rect);

                    if (path.IsOutlineVisible(pt, new Pen(Color.Black, 4)))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public override void DrawNoteRect(Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nBasicAlpha)
        {
            // The group's own fade is computed once and passed to every child as its basic alpha,
            // so the child's alpha multiplies with it.
            int nTempRate = GetCurAlpha((int)lCurTime) * nBasicAlpha / 255;
            foreach (CNoteObject note in m_listNote)
            {
                note.DrawNote(g, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, lCurTime, nTempRate);
            }
        }

        protected override void GenerateResizeHandle(Rectangle rect, List<Rectangle> listRect)
        {
            rect.Inflate(BOUNDARY_PADDING, BOUNDARY_PADDING);
            BasicGenerateResizeHandle(rect, listRect);
        }
        /// <summary>
        /// GenerateResizeHandle gets the unpadded rect because it inflates its own by-value copy;
        /// passing boundaryRect would pad twice.
        /// </summary>
        protected override void DrawSelectOutline(Graphics g, Rectangle rect, float fRatio)
        {
            Pen borderPen = new Pen(Color.Black);
            SolidBrush fillBrush = new SolidBrush(Color.White);

            Rectangle boundaryRect = rect;
            boundaryRect.Inflate(BOUNDARY_PADDING, BOUNDARY_PADDING);

            g.DrawRectangle(borderPen, boundaryRect);

            List<Rectangle> listRect = new List<Rectangle>();

            GenerateResizeHandle(rect, listRect);

            foreach (var item in listRect)
            {
                g.FillRectangle(fillBrush, item.Left, item.Top, item.Width, item.Height);
                // Width - 1 and Height - 1 keep the outline inside the filled handle, because
                // DrawRectangle covers one pixel more than its size.
                g.DrawRectangle(borderPen, item.Left, item.Top, item.Width - 1, item.Height - 1);
            }

            borderPen.Dispose();
            fillBrush.Dispose();
        }

        /// <summary>
        /// Children are tested from last to first, so the topmost-drawn child is checked first; any
        /// child hit returns All so the whole group is dragged. Otherwise the base hit test handles
        /// the border and handles.
        /// </summary>
        public override TypeOfHandle HitTest(Point pt, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nCurPos)
        {
            for (int i = m_listNote.Count - 1; i >= 0; i--)
            {
                if (m_listNote[i].HitTest(pt, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, nCurPos) != TypeOfHandle.None)
                {
                    return TypeOfHandle.All;
                }
            }

            return base.HitTest(pt, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, nCurPos);
        }

        public override CNoteObject Duplicate()
        {
            CNoteGroup noteNew = new CNoteGroup();
            noteNew.CopyData(this);
            return noteNew;
        }

        /// <summary>
        /// Children are duplicated rather than shared, so edits to the copy leave the source
        /// untouched; clearing first stops repeated calls from piling up children.
        /// </summary>
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);
            if (noteSrc is CNoteGroup)
            {
                CNoteGroup source = (CNoteGroup)noteSrc;

                m_listNote.Clear();
                foreach (var item in source.m_listNote)
                {
                    m_listNote.Add(item.Duplicate());
                }
            }
        }
    }
}
