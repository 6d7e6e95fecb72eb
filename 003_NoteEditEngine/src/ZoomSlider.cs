/*
 * Implements a horizontal zoom slider whose value runs from a minimum to a maximum along a
 * piecewise-linear scale. The scale is defined by breakpoints: fractions of the channel width
 * paired with the values found there. XToPos and PosToX both rebuild the same breakpoint lists
 * from the current channel rectangle and interpolate in opposite directions. Mouse handlers turn
 * pointer X into a value, store it in nCurPosition, repaint, and raise ValueChange only when the
 * value actually changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NoteEditEngine
{
    public partial class ZoomSlider : UserControl
    {
        public ZoomSlider()
        {
            InitializeComponent();
            nCurPosition = 100;

            nMinPosition = 10;
            nMaxPosition = 400;
            nBlockedMaxSize = 400;
            m_bmpThumb = NoteEditEngine.Properties.Resources.ZoomSliderThumb;
            m_bmpBK = NoteEditEngine.Properties.Resources.ZoomSliderBK;
            m_bDraging = false;

            // Default scale: value 100 sits at half the channel width and 200 at two thirds, so
            // the left half covers 10–100 and the last third covers 200–400.
            m_arrayRatioMap = new int[2];
            m_arrayRatioMap[0] = 100;
            m_arrayRatioMap[1] = 200;

            m_arrayPositionMap = new float[2];
            m_arrayPositionMap[0] = 0.5f;
            m_arrayPositionMap[1] = 2f / 3f;
        }

        // 获得滑块的绘制区域
        private Rectangle GetChannelRect()
        {
            Rectangle rect = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
            // Narrows the rectangle by half a thumb width on each side, so a thumb centred on
            // either end still fits inside the control.
            rect.Inflate(-m_bmpThumb.Width / 2, 0);
            int nHeight = m_bmpThumb.Height - 2 * SLIDERHEIGHT_OFFSET;
            // Centres a band of thumb height minus 2*SLIDERHEIGHT_OFFSET vertically, then the next
            // line trims one more pixel on every side.
            rect.Y = (rect.Height - nHeight) / 2;
            rect.Height = nHeight;
            rect.Inflate(-1, -1);
            return rect;
        }

        // 绘制
        private void ZoomSlider_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rectChannel = GetChannelRect();
            e.Graphics.DrawImage(m_bmpBK, rectChannel);
            int nX = PosToX(nCurPosition);
            // The thumb bitmap is centred horizontally on the value's X and vertically on the
            // channel.
            Rectangle rectThumb = new Rectangle( nX - m_bmpThumb.Width / 2,
                rectChannel.Top + (rectChannel.Height - m_bmpThumb.Height) / 2,
                m_bmpThumb.Width , m_bmpThumb.Height);
            e.Graphics.DrawImage(m_bmpThumb, rectThumb);
        }

        // 鼠标按下事件，开始拖拽
        private void ZoomSlider_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            int nPos = XToPos(e.X);
            // Dragging starts even when the click lands on the current value, so later MouseMove
            // events still track the pointer.
            m_bDraging = true;
            if(nCurPosition != nPos)
            {
                nCurPosition = nPos;
                this.Invalidate(); 
                if (ValueChange != null)
                    ValueChange(this, new EventArgs());
            }
        }

        // 鼠标移动，拖拽中
        private void ZoomSlider_MouseMove(object sender, MouseEventArgs e)
        {
            if (false == m_bDraging ) return;

            int nPos = XToPos(e.X);
            if (nCurPosition != nPos)
            {
                nCurPosition = nPos;
                this.Invalidate();
                if (ValueChange != null)
                    ValueChange(this, new EventArgs());
            }
        }

        // 鼠标抬起，结束拖拽
        private void ZoomSlider_MouseUp(object sender, MouseEventArgs e)
        {
            // MouseUp applies the release position only if a drag was started by a left-button
            // MouseDown.
            if(m_bDraging)
            {
                int nPos = XToPos(e.X);
                if (nCurPosition != nPos)
                {
                    nCurPosition = nPos;
                    this.Invalidate(); 
                    if (ValueChange != null)
                        ValueChange(this, new EventArgs());
                }
                m_bDraging = false;
            }
        }

        // 将一个x值转成数值
        private int XToPos(int nX)
        {
            Rectangle rect = GetChannelRect();
            // The two lists are parallel: each X breakpoint pairs with the value at that X,
            // beginning at the left edge with nMinPosition and ending at the right edge with
            // nMaxPosition.
            List<int> arrayXMap = new List<int>();
            List<int> arrayPosMap = new List<int>();
            
            arrayXMap.Add(rect.Left);
            arrayPosMap.Add(nMinPosition);

            for (int i = 0; i < m_arrayPositionMap.Length; i++ )
            {
                arrayXMap.Add(rect.Left + (int)Math.Floor(rect.Width * m_arrayPositionMap[i] + 0.5f));
                arrayPosMap.Add(m_arrayRatioMap[i]);
            }
            arrayXMap.Add(rect.Left + rect.Width);
            arrayPosMap.Add(nMaxPosition);

            // An X at or past the right edge matches no breakpoint and keeps this default.
            int nPos = nMaxPosition;
            // Finds the first breakpoint to the right of nX and interpolates linearly from the
            // previous one. With Left=10 and Width=400, breakpoints are X 10/210/277/410 for
            // values 10/100/200/400, so nX=110 gives 10+90*90/200=55 in integer arithmetic.
            // Adjacent X breakpoints must differ, or the division fails.
            for (int i = 0; i < arrayXMap.Count; i++ )
            {
                if (nX < arrayXMap[i])
                {
                    if (i == 0)
                    {
                        nPos = arrayPosMap[i];
                    }
                    else
                    {
                        nPos = arrayPosMap[i - 1]
                            + (arrayPosMap[i] - arrayPosMap[i - 1]) * (nX - arrayXMap[i - 1]) / (arrayXMap[i] - arrayXMap[i - 1]);
                    }
                    break;
                }
            }

            nPos = Math.Min(nPos, nMaxPosition);
            nPos = Math.Max(nPos, nMinPosition);
            // BlockedMaxSize is applied last, so it caps the value even below nMinPosition.
            nPos = Math.Min(nPos, nBlockedMaxSize);

            return nPos;
        }

        // 将一个数值转成x
        private int PosToX(int nPos)
        {
            Rectangle rect = GetChannelRect();
            List<int> arrayXMap = new List<int>();
            List<int> arrayPosMap = new List<int>();

            arrayXMap.Add(rect.Left);
            arrayPosMap.Add(nMinPosition);

            for (int i = 0; i < m_arrayPositionMap.Length; i++)
            {
                arrayXMap.Add(rect.Left + (int)Math.Floor(rect.Width * m_arrayPositionMap[i] + 0.5f));
                arrayPosMap.Add(m_arrayRatioMap[i]);
            }
            arrayXMap.Add(rect.Left + rect.Width);
            arrayPosMap.Add(nMaxPosition);

            int nX = rect.Left + rect.Width;
            // Same search in value space. With the example breakpoints above, nPos=150 falls in
            // the 100–200 segment and gives 210+67*50/100=243. A value at or above nMaxPosition
            // stays at the right edge.
            for (int i = 0; i < arrayXMap.Count; i++)
            {
                if (nPos < arrayPosMap[i])
                {
                    if (i == 0)
                    {
                        nX = arrayXMap[i];
                    }
                    else
                    {
                        nX = arrayXMap[i - 1] + (arrayXMap[i] - arrayXMap[i - 1]) * (nPos - arrayPosMap[i - 1]) / (arrayPosMap[i] - arrayPosMap[i - 1]);
                    }
                    break;
                }
            }

            nX = Math.Min(nX, rect.Left + rect.Width);
            nX = Math.Max(nX, rect.Left);

            return nX;
        }

        // 设置标点值
        public void SetPositionMap(float[] arrayPositionMap, int[] arrayRatioMap)
        {
            // Mismatched arrays are ignored without notice. The arrays are kept as references, and
            // fractions and values should rise together for the mapping to run left to right.
            if (arrayPositionMap.Length != arrayRatioMap.Length)
                return;

            m_arrayPositionMap = arrayPositionMap;
            m_arrayRatioMap = arrayRatioMap;
            this.Invalidate();
        }

        // *********************属性设置******************	
        // 当前缩放值
        public int Value
        {
            get { return nCurPosition; }
            set
            {
                // Set from code, the value is clamped the same way as in XToPos but does not raise
                // ValueChange.
                nCurPosition = value;

                nCurPosition = Math.Min(nCurPosition, nMaxPosition);
                nCurPosition = Math.Max(nCurPosition, nMinPosition);
                nCurPosition = Math.Min(nCurPosition, nBlockedMaxSize);
                this.Invalidate();
            }
        }
        // 滑动范围最大值
        public int BlockedMaxSize
        {
            get { return nBlockedMaxSize; }
            set
            {
                // Only later drags and Value assignments observe the new cap; the current value is
                // not re-clamped or repainted here.
                nBlockedMaxSize = value;
            }
        }
        
        // 滑动范围最小值
        public int MinPosition
        {
            get { return nMinPosition; }
            set { nMinPosition = value; }
        }
        // 滑动范围最大值
        public int MaxPosition
        {
            get { return nMaxPosition; }
            set { nMaxPosition = value; }
        }
    }
}
