using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Forma poskytnutí dotace: I = individuální, S = systémová; s položkou "V" (vše) pro filtr sestav.
	/// </summary>
	public class cFormaDotace : DropDownSeznam
	{
		public cFormaDotace() : this(false)
		{
		}

		public cFormaDotace(bool sVse) : base()
		{
			DropDownSeznam.DDItem individualni = new DropDownSeznam.DDItem("I", "Individuální");
			DropDownSeznam.DDItem systemova = new DropDownSeznam.DDItem("S", "Systémová");
			if (sVse)
				this.Items = new DropDownSeznam.DDItem[] { new DropDownSeznam.DDItem("V", "Vše"), individualni, systemova };
			else
				this.Items = new DropDownSeznam.DDItem[] { individualni, systemova };
		}
	}
}
