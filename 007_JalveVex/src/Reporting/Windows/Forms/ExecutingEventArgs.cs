using System;

namespace JalveVex.Reporting.Windows.Forms
{
	/// <summary>
	/// Raised before an action runs; a handler that sets Handled stops it.
	/// </summary>
	public class ExecutingEventArgs : EventArgs
	{
		private bool handled = false;

		public bool Handled { get { return handled; } set { handled = value; } }
	}
}
