/*
 * Tests IconListView's owner drawing by rendering one item at a time into an off-screen bitmap and
 * sampling the pixel at the centre of that item's icon area. Both items carry the same solid red
 * bitmap in Tag, so the plain item must read exactly red and the selected one must come out
 * tinted.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BasicUtility;
using Xunit;

public class BasicUtilityTests
{
    // Job: the thumbnail list draws each item's picture in its shadow, the selected one tinted blue.
    [Fact]
    public void IconListViewDrawsItemsAndMarksTheSelectedOne()
    {
        using (Form form = new Form())
        using (IconListView list = new IconListView())
        {
            list.OwnerDraw = true;
            list.View = View.LargeIcon;
            list.LargeImageList = new ImageList { ImageSize = new Size(96, 96) };
            list.Size = new Size(300, 400);
            form.Controls.Add(list);
            Bitmap red = new Bitmap(40, 30);
            using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
            list.Items.Add(new ListViewItem("one") { Tag = red });
            list.Items.Add(new ListViewItem("two") { Tag = red });
            form.Show();
            list.Items[1].Selected = true;

            Color plain = DrawCentre(list, 0);
            Color selected = DrawCentre(list, 1);
            Assert.Equal(Color.Red.ToArgb(), plain.ToArgb());
            // The check takes any blend with enough blue and less than full red, not one exact
            // colour.
            Assert.True(selected.B > 100 && selected.R < 255, "selected item is tinted: " + selected);
        }
    }

    private static Color DrawCentre(IconListView list, int index)
    {
        ListViewItem item = list.Items[index];
        Rectangle bounds = item.Bounds;
        using (Bitmap canvas = new Bitmap(list.Width, list.Height))
        using (Graphics g = Graphics.FromImage(canvas))
        {
            var args = new DrawListViewItemEventArgs(g, item, bounds, index, item.Selected ? ListViewItemStates.Selected : 0);
            // OnDrawItem is protected, so it is invoked through reflection with hand-built event
            // args, whose state follows item.Selected.
            typeof(IconListView).GetMethod("OnDrawItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { args });
            Rectangle icon = item.GetBounds(ItemBoundsPortion.Icon);
            // Sampling only the icon centre keeps label text and item borders out of the result.
            return canvas.GetPixel(icon.Left + icon.Width / 2, icon.Top + icon.Height / 2);
        }
    }
}
