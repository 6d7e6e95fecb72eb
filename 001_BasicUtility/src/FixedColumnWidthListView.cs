/*
 * Keeps every column at its set width and stretches the last column over the client width the
 * other columns leave. The stretch is recomputed on each resize and again once the window handle
 * exists.
 */
using System.Windows.Forms;
using DDF;

namespace BasicUtility
{
    /// <summary>
    /// A details list whose last column always fills the client width; the user cannot drag the
    /// column widths.
    /// </summary>
    public class FixedColumnWidthListView : ListViewNF
    {
        /// <summary>
        /// Putting the current width back as the new width undoes any drag of a column divider, so
        /// a user drag never changes a width.
        /// </summary>
        protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
        {
            e.Cancel = true;
            e.NewWidth = this.Columns[e.ColumnIndex].Width;
            base.OnColumnWidthChanging(e);
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            FitLastColumn();
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            FitLastColumn();
        }

        private void FitLastColumn()
        {
            if (this.Columns.Count == 0)
                return;
            int nOthers = 0;
            for (int i = 0; i < this.Columns.Count - 1; i++)
                nOthers += this.Columns[i].Width;
            // For example, a client width of 400 with the other columns at 120 and 80 gives the
            // last column 200. When the other columns already fill the width, the last column
            // keeps its width.
            int nWidth = this.ClientSize.Width - nOthers;
            if (nWidth > 0)
                this.Columns[this.Columns.Count - 1].Width = nWidth;
        }
    }
}
