/*
 * Drop-down list of node types loaded from the cTypUzlu SQL source for the current session, using
 * typUzlu as the code and nazev as the text. When the query returns null, it falls back to five
 * fixed entries.
 */
using System.Data ;
using System.Windows.Forms ;
using CYVETO.WinControls.Custom ;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic ;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.LanbeVan.RegistrZamestnancu.Seznamy
{
	/// <summary>
	/// Summary description for cTypUzlu.
	/// </summary>
	public class cTypUzlu : DropDownSeznam
	{
		public cTypUzlu()
			:base()
		{
			DataTable tabulka= cBaseDataCommunication.VratTabulkuZSQL("cTypUzlu",CYVETO.CYVETOFramework.Session.Current.ID);
			if (tabulka != null)
			{
				int i = 0;
				// The array is sized to the row count, so an empty table leaves an empty list
				// rather than the fallback entries.
				Items= new DDItem[tabulka.Rows.Count];
				for( i = 0; i < tabulka.Rows.Count; i++ )
				{
					Items.SetValue(new DDItem(tabulka.Rows[i]["typUzlu"].ToString(), tabulka.Rows[i]["nazev"].ToString()),i);	
				}
				tabulka = null;
			}
			else this.Items=new cTypUzlu.DDItem[]{new DDItem("C","Celní správa"),
													 new DDItem("M","Finanční správa"),
													 new DDItem("O","Celní ředitelství"),
													 new DDItem("R","Finanční ředitelství"),
													 new DDItem("U","Finanční úřad")};
		}
	}
}
