using System.Windows.Forms;

namespace JalveVex.Reporting.Designer
{
	/// <summary>
	/// A mouse event of the designer view (client coordinates) with the keys held.
	/// </summary>
	public class MouseModeArgs
	{
		private MouseButtons button;
		private int x, y;
		private Keys modifiers;

		public MouseModeArgs(MouseEventArgs e, Keys modifiers)
		{
			button = e.Button;
			x = e.X;
			y = e.Y;
			this.modifiers = modifiers;
		}

		public MouseButtons Button { get { return button; } }
		public int X { get { return x; } }
		public int Y { get { return y; } }
		public Keys Modifiers { get { return modifiers; } }
	}
}
