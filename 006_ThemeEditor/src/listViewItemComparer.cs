/*
 * Orders list view items by their current index, and defines a theme list view that allows label
 * editing and draws items itself. Each item's icon is the thumbnail bitmap in its theme tag.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using BasicUtility;

namespace ThemeEditor
{
	public class listViewItemComparer : IComparer
	{
        public int Compare(Object x, Object y)
        {
            ListViewItem left = x as ListViewItem;
            ListViewItem right = y as ListViewItem;

            // Sorting by Index keeps the current order: items at 2 and 5 compare as -1.
            if (left.Index < right.Index) { return -1; }
            else if (left.Index > right.Index) { return 1; }
            else { return 0; }
        }
	}

    public class ThemeListView : IconListView
    {
        public ThemeListView() : base()
        {
            LabelEdit = true;    
            OwnerDraw = true;
            m_bEnableSelectEmpty = false;
        }

        protected override Bitmap GetDrawIcon(DrawListViewItemEventArgs e)
        {
            // Every item's Tag must hold a ThemeEditorTag, or this cast throws.
            return ((ThemeEditorTag)e.Item.Tag).bmpThumb;
        }
    }
}
