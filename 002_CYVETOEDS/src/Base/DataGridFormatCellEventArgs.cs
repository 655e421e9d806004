using System;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Argumenty události FormatCellEventHandler (formátování buňky gridu); nikdo z nich zatím nic nečte.
	/// </summary>
	public class DataGridFormatCellEventArgs : EventArgs
	{
	}
}
