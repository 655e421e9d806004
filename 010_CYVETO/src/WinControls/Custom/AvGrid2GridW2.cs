using System.ComponentModel;
using System.Data;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// The two-list picker of frmGrid2Grid2: AvGrig2GridW with a cancel that puts back the rows moved since the last
	/// save, the column layout under the names the form calls, and SaveDataEvent raised after a save (Cancel keeps
	/// the form open).
	/// </summary>
	public class AvGrid2GridW2 : AvGrig2GridW
	{
		public CancelEventHandler SaveDataEvent;

		/// <summary>Vrátí oba seznamy do stavu po posledním uložení.</summary>
		public virtual void Cancel()
		{
			DataTable t = LeftGrid.GetDataTable();
			if (t != null) t.RejectChanges();
			t = RightGrid.GetDataTable();
			if (t != null) t.RejectChanges();
		}

		/// <summary>Po načtení formuláře (a rozložení sloupců); pro potomky.</summary>
		public virtual void AfterLoad()
		{
		}

		public void ReadFromXML()
		{
			ReadOptionFromXML();
		}

		public void SaveToXML()
		{
			SaveOptionToXML();
		}
	}
}
