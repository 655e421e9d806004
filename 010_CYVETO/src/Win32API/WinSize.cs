using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.Win32API
{
	/// <summary>Width of a text drawn in a control, for sizing buttons and grid columns.</summary>
	public static class WinSize
	{
		/// <summary>Width in pixels of the text with the font, plus room for the control's edges.</summary>
		public static int ComputeControlWidth(Font font, string text)
		{
			return ComputeControlWidth2(font, text) + 8;
		}

		/// <summary>Width in pixels of the text with the font, without any padding.</summary>
		public static int ComputeControlWidth2(Font font, string text)
		{
			if (string.IsNullOrEmpty(text)) return 0;
			return TextRenderer.MeasureText(text, font ?? Control.DefaultFont).Width;
		}
	}
}
