/*
 * Configures a code-list lookup keyed by "id" that displays "kod", uses "popis" as detail, lists
 * both as 80-wide popup columns, and calls Init with the same name it uses as its cache ID.
 */
using CYVETO.WinControls.Custom;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník závazností závazného parametru.
	/// </summary>
	public class CiselnikRSPKodyZavaznostZavaznyParametrGen : AvCiselnik, AvICiselnik
	{
		public CiselnikRSPKodyZavaznostZavaznyParametrGen() : base()
		{
			this.KeyField = "id";
			this.IDProCache = "cRSPKodyZavaznostZavaznyParametr";
			this.DisplayField = "kod"; 
			this.AddPopupColumn("kod", "Kód závaznosti závazného parametru", 80);
			this.DetailField = "popis";
			this.AddPopupColumn("popis", "Popis závaznosti závazného parametru", 80);
			this.Init("cRSPKodyZavaznostZavaznyParametr");
		}

	}
}
