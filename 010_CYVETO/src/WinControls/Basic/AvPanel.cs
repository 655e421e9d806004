using System;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Panel, jehož metody lze bezpečně volat i z jiného vlákna (AvInvoke).
	/// </summary>
	public class AvPanel : Panel
	{
		public AvPanel()
		{
		}

		public virtual object AvInvoke(Delegate method)
		{
			return AvInvoke(method, null);
		}

		/// <summary>
		/// Z jiného vlákna se metoda pošle přes BeginInvoke, jinak se spustí přímo.
		/// </summary>
		public virtual object AvInvoke(Delegate method, params object[] args)
		{
			if (this.IsHandleCreated && InvokeRequired)
				return BeginInvoke(method, args);
			return method.DynamicInvoke(args);
		}
	}//konec AvPanel
}
