using System.Windows.Forms;

namespace DDF
{
    /// <summary>
    /// A ListView that paints through a double buffer, so owner-drawn items do not flicker. It
    /// carries the drag state that derived lists draw their drop marker from.
    /// </summary>
    public class ListViewNF : ListView
    {
        public bool m_bDragging = false;
        public int m_nDropIndex = 0;

        public ListViewNF()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
