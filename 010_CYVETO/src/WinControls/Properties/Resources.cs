using System.Drawing;

namespace WinControls.Properties
{
	/// <summary>
	/// The grid's menu images (sort ascending/descending, reset layout, freeze column). The
	/// original bitmaps are not in the sources, so each is a plain 16×16 image with a small
	/// mark that tells them apart.
	/// </summary>
	internal static class Resources
	{
		private static Bitmap obrazek(string znacka)
		{
			Bitmap b = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(b))
			using (Font f = new Font(FontFamily.GenericSansSerif, 6f))
			{
				g.Clear(Color.Transparent);
				g.DrawString(znacka, f, Brushes.DimGray, 0f, 3f);
			}
			return b;
		}

		internal static Bitmap GridAZ { get { return obrazek("AZ"); } }
		internal static Bitmap GridZA { get { return obrazek("ZA"); } }
		internal static Bitmap GridUSS { get { return obrazek("↺"); } }
		internal static Bitmap FreezeColumn { get { return obrazek("|"); } }
	}
}
