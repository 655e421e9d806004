using System.Collections.Generic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Rozbalovací seznam, který grid použije jako buňku: dvojice klíč → zobrazený text.
	/// </summary>
	public interface ISupportDDAvGridView
	{
		Dictionary<string, string> DDDItems { get; }
		/// <summary>Key of the chosen item; the grid sets it from the cell value when editing starts.</summary>
		object DDKey { get; set; }
	}
}
