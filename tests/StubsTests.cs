using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using NoteEditEngine;
using Xunit;

// Shows a form: runs alone, as GDI+ text drawing under Mono is not safe alongside other forms.
[CollectionDefinition("Stubs forms", DisableParallelization = true)]
public class StubsFormsCollection { }

[Collection("Stubs forms")]
public class StubsTests
{
    // Job: in the chroma-key dialog a click on the source view picks the colour under the mouse
    // (GetDC/GetPixel, libuser32/libgdi32) and keys it out through NoteEditApi.ChromaKey
    // (libChromaKey): the green background turns transparent, the red square stays.
    [Fact]
    public void ChromaKeyDialogKeysOutThePickedGreenBackground()
    {
        using (Bitmap bmp = new Bitmap(40, 30, PixelFormat.Format24bppRgb))
        {
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(0, 200, 0));
                g.FillRectangle(Brushes.Red, 10, 10, 20, 10);
            }
            using (FrmChromaKey dlg = new FrmChromaKey())
            {
                dlg.SetSourceBitmap(bmp);
                dlg.Show();
                dlg.Refresh();
                NoteEditEngineTests.Pump();

                Rectangle rcSource = (Rectangle)Call(dlg, "GetLeftRealPos");
                Call(dlg, "FrmChromaKey_MouseDown", dlg, new MouseEventArgs(MouseButtons.Left, 1, rcSource.Left + 3, rcSource.Top + 3, 0));

                Bitmap dst = (Bitmap)typeof(FrmChromaKey).GetField("m_bmpDst", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
                Assert.Equal(0, dst.GetPixel(2, 2).A);
                Assert.Equal(0, dst.GetPixel(35, 25).A);
                Assert.Equal(Color.Red.ToArgb(), dst.GetPixel(20, 15).ToArgb());
            }
        }
    }

    private static object Call(object obj, string strMethod, params object[] args)
    {
        return obj.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, args);
    }
}
