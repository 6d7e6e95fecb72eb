namespace NoteEditEngine.Properties {
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// The images and cursors of the engine, embedded from src/Resources (blank placeholder art
    /// of the sizes the code uses). Each getter returns a new copy, as a generated resource
    /// class does.
    /// </summary>
    internal static class Resources {

        private static Stream Open(string strFile) {
            return typeof(Resources).Assembly.GetManifestResourceStream("NoteEditEngine.Resources." + strFile);
        }

        private static Bitmap GetBitmap(string strFile) {
            using (Stream s = Open(strFile)) {
                // A copy, so the bitmap does not depend on the stream after it is closed.
                using (Bitmap bmp = new Bitmap(s)) {
                    return new Bitmap(bmp);
                }
            }
        }

        private static byte[] GetBytes(string strFile) {
            using (Stream s = Open(strFile))
            using (MemoryStream ms = new MemoryStream()) {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        // Background shadow of the slide; its borders are BaseEditWnd's BKSHADOW_*_PADDING.
        internal static Bitmap shadow { get { return GetBitmap("shadow.png"); } }

        // Cursor images (made into cursors with GetHicon).
        internal static Bitmap point { get { return GetBitmap("point.png"); } }
        internal static Bitmap SmallCrossCursor { get { return GetBitmap("SmallCrossCursor.png"); } }
        internal static Bitmap BigCrossCursor { get { return GetBitmap("BigCrossCursor.png"); } }
        internal static Bitmap color_picker { get { return GetBitmap("color_picker.png"); } }

        // Cursor files, read with new Cursor(Stream).
        internal static byte[] Beam2 { get { return GetBytes("Beam2.cur"); } }
        internal static byte[] CropE { get { return GetBytes("CropE.cur"); } }
        internal static byte[] CropN { get { return GetBytes("CropN.cur"); } }
        internal static byte[] CropNE { get { return GetBytes("CropNE.cur"); } }
        internal static byte[] CropNW { get { return GetBytes("CropNW.cur"); } }
        internal static byte[] CropS { get { return GetBytes("CropS.cur"); } }
        internal static byte[] CropSE { get { return GetBytes("CropSE.cur"); } }
        internal static byte[] CropSW { get { return GetBytes("CropSW.cur"); } }
        internal static byte[] CropW { get { return GetBytes("CropW.cur"); } }

        // Crop-window markers: corners, and the 6-pixel edge markers.
        internal static Bitmap NW_Crop { get { return GetBitmap("NW_Crop.png"); } }
        internal static Bitmap NE_Crop { get { return GetBitmap("NE_Crop.png"); } }
        internal static Bitmap SE_Crop { get { return GetBitmap("SE_Crop.png"); } }
        internal static Bitmap SW_Crop { get { return GetBitmap("SW_Crop.png"); } }
        internal static Bitmap Horizontal_Crop { get { return GetBitmap("Horizontal_Crop.png"); } }
        internal static Bitmap Vertical_Crop { get { return GetBitmap("Vertical_Crop.png"); } }

        // Zoom slider track and thumb.
        internal static Bitmap ZoomSliderBK { get { return GetBitmap("ZoomSliderBK.png"); } }
        internal static Bitmap ZoomSliderThumb { get { return GetBitmap("ZoomSliderThumb.png"); } }
    }
}
