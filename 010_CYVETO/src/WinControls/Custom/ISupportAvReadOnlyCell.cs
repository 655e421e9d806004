using System.Collections.Generic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Buňka gridu, která nese seznam sloupců, jež jsou v jejím řádku jen pro čtení.
	/// </summary>
	public interface ISupportAvReadOnlyCell
	{
		List<string> ReadOnlyColumn { get; set; }
	}
}
