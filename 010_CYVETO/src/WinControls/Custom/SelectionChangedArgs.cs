using System;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Změnil se výběr řádků gridu.
	/// </summary>
	public class SelectionChangedArgs : EventArgs
	{
	}
}
