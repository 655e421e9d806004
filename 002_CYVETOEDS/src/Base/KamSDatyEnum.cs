using System;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Enum ur?uj?io kam se m?y vole, s temi daty
	/// </summary>
	public enum KamSDatyEnum
		{
			/// <summary>
			/// Neurceno is -1 so that the zero value Databaze remains a real destination.
			/// </summary>
			Neurceno=-1,
			Databaze=0, 
			Soubor=1, 
			Webservice=2
		}
}
