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
			Webservice=2,
			/// <summary>
			/// Odeslání na centrální server (EC): totéž místo jako Webservice.
			/// </summary>
			EC=Webservice,
			/// <summary>
			/// Databáze bez dřívějších dat projektu: ukládá se vše.
			/// </summary>
			CistaDB=3
		}
}
