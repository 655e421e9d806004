using System.Collections.Generic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Rozbalovací seznam, který grid použije jako buňku: dvojice klíč → zobrazený text.
	/// </summary>
	public interface ISupportDDAvGridView
	{
		Dictionary<string, string> DDDItems { get; }
	}
}
