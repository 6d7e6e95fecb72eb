/*
 * Reads each picture from a PNG embedded in the assembly. Every property read builds a new Bitmap,
 * which the caller owns.
 */
using System.Drawing;

namespace BasicUtility.Properties
{
    /// <summary>
    /// The pictures of this library, embedded from res/ in the assembly.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Load(string strName)
        {
            // The name is the namespace, the res folder and ".png": listview_shadow is read from
            // BasicUtility.res.listview_shadow.png.
            using (System.IO.Stream s = typeof(Resources).Assembly.GetManifestResourceStream("BasicUtility.res." + strName + ".png"))
            {
                return new Bitmap(s);
            }
        }

        internal static Bitmap listview_shadow
        {
            get { return Load("listview_shadow"); }
        }

        internal static Bitmap listview_disable_shadow
        {
            get { return Load("listview_disable_shadow"); }
        }
    }
}
