namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Identifikační číslo EDS: kapitola (3 znaky), funkce státu a za nimi pořadové číslo přidělené serverem.
	/// Kapitola a funkce státu přepisují svou část textu, pořadové číslo zůstává.
	/// </summary>
	public class txtEvidencniCisloEDS : IsTextBoxMask
	{
		private const int delkaKapitoly = 3;
		private string funkceStatu = "";

		public txtEvidencniCisloEDS() : base()
		{
		}

		private string cast(int od, int delka)
		{
			string text = Text ?? "";
			if (text.Length <= od)
				return "";
			return text.Substring(od, System.Math.Min(delka, text.Length - od));
		}

		public string Kapitola
		{
			get { return cast(0, delkaKapitoly); }
			set { Text = (value ?? "") + cast(delkaKapitoly, int.MaxValue); }
		}

		public string FunkceStatu
		{
			get { return funkceStatu; }
			set
			{
				string zbytek = cast(delkaKapitoly + funkceStatu.Length, int.MaxValue);
				funkceStatu = value ?? "";
				Text = cast(0, delkaKapitoly) + funkceStatu + zbytek;
			}
		}

		/// <summary>
		/// Smaže pořadové číslo, zůstane kapitola a funkce státu.
		/// </summary>
		public void VynulujCislo()
		{
			Text = cast(0, delkaKapitoly + funkceStatu.Length);
		}
	}
}
