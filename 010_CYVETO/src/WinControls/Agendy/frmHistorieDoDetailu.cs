using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Historie změn záznamu v detailu agendy: změny objektu (ObjectTable) načtené serverovým objektem historie
	/// (SQLObjectName, např. cHistoryShow) pro id vybraného záznamu; s řádkem seznamu se načítá znovu.
	/// </summary>
	public class frmHistorieDoDetailu : AvFormBasedOnUserControl, IDetailForm
	{
		public const string BezTabulky = "NO_TABLE_DEFINED";

		private readonly AvROGrid gridHistorie = new AvROGrid();
		private string objectTable = BezTabulky;
		private string sqlObjectName = BezTabulky;

		public frmHistorieDoDetailu()
		{
			gridHistorie.Dock = DockStyle.Fill;
			gridHistorie.ColumnMapping(
				new string[] { "poradoveCisloZmeny", "property", "staraHodnota", "novaHodnota", "cas", "interniCas", "login" },
				new string[] { "Poř. č. změny", "Vlastnost", "Původní hodnota", "Nová hodnota", "Účetní datum", "Systémové datum", "Uživatel" });
			Controls.Add(gridHistorie);
		}

		/// <summary>Grid se změnami.</summary>
		public AvROGrid GridHistorie { get { return gridHistorie; } }

		/// <summary>Objekt (tabulka), jehož historie se ukazuje.</summary>
		[DefaultValue(BezTabulky)]
		public string ObjectTable { get { return objectTable; } set { objectTable = value; } }

		/// <summary>Serverový objekt, který historii vrací.</summary>
		[DefaultValue(BezTabulky)]
		public string SQLObjectName { get { return sqlObjectName; } set { sqlObjectName = value; } }

		/// <summary>Načte změny záznamu s daným id (null: vyprázdní seznam).</summary>
		public void NactiHistorii(string idObjektu)
		{
			if (string.IsNullOrEmpty(idObjektu) || sqlObjectName == BezTabulky)
			{
				gridHistorie.SetDataTable((DataTable)null);
				return;
			}
			Hashtable parametry = new Hashtable();
			parametry.Add("object", objectTable);
			DataTable zmeny = cBaseDataCommunication.VratTabulkuZSQL(idObjektu, sqlObjectName, Session.Current.ID, null, parametry);
			gridHistorie.SetDataTable(zmeny, true);
		}

		public void Nacti(string uid, DataRow dr)
		{
			NactiHistorii(uid);
		}

		/// <summary>Uvolní načtená data.</summary>
		public void FreeMemory()
		{
			gridHistorie.SetDataTable((DataTable)null);
		}
	}
}
