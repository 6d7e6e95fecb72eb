using System.Drawing;

namespace ThemeEditor.Properties
{
	/// <summary>
	/// The pictures of the theme editor, embedded from res/ in the assembly.
	/// </summary>
	internal static class Resources
	{
		private static Bitmap Load(string strName)
		{
			using (System.IO.Stream s = typeof(Resources).Assembly.GetManifestResourceStream("ThemeEditor.res." + strName + ".png"))
			{
				return new Bitmap(s);
			}
		}

		internal static Bitmap close8
		{
			get { return Load("close8"); }
		}

		internal static Bitmap close8_r
		{
			get { return Load("close8_r"); }
		}

		/// <summary>
		/// A blank toolbar picture, until the real one is loaded from Editor\.
		/// </summary>
		internal static Bitmap EmptyToolBarIcon
		{
			get { return Load("EmptyToolBarIcon"); }
		}
	}
}
