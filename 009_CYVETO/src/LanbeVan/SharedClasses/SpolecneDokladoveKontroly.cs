/*
 * Loads the list of purposes into the given code list for an accounting operation and picks its
 * default key. When either of the operation's two account ids is set, the list is loaded for that
 * operation's ID. The key is then preset only if the operation's Ucel is "A": a single row is
 * taken as is, and from several rows the first one with priority 1 is chosen. Without either
 * account id, the list is loaded with an empty string in place of the operation ID. Finally, the
 * key is cleared if it does not match any loaded row.
 */
using CYVETO.WinControls;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.LanbeVan.PodvojneUcetnictvi;

namespace CYVETO.LanbeVan.SharedClasses
{
	/// <summary>
	/// Statické třídy pro kontroly používané na vícero místech
	/// </summary>
	public class SpolecneDokladoveKontroly
	{
		#region Konstruktory, Destruktory

		public SpolecneDokladoveKontroly()
		{
		}

		#endregion

		#region Metody

		/// <summary>
		/// Plní seznam účelů a nastavuje implicitní účel.
		/// </summary>
		/// <param name="cisUcel">Číselník, který se plní</param>
		/// <param name="operace">Operace, podle které se číselník plní</param>
		public static void SetUcel(CiselnikUcel cisUcel, cUcOperace operace, bool novyZaznam)
		{
			if ((!operace.CUcetMD_id.IsNull) || (!operace.CUcetD_id.IsNull))
			{
				cisUcel.LoadSeznam(cBaseDataCommunication.VratTabulkuZSQL(null, "cCiselnikUcel", Session.Current.ID,operace.ID ,null,false));
				// With exactly one row the key is set only when Ucel is "A". Otherwise the key
				// keeps whatever value it already had.
				if (cisUcel.CurrentDataView.Count == 1)
					if (operace.Ucel.ToString() == "A")
						cisUcel.Key = cisUcel.CurrentDataView[0]["id"].ToString();

				if (cisUcel.CurrentDataView.Count > 1)
				{
					string and = "";
					if (!string.IsNullOrEmpty(cisUcel.VratRowFilter()))
						and = " and ";
					// " and " is inserted only when the list's own filter is non-empty. For
					// example, "x" becomes "x and  priorita = 1", while an empty filter becomes "
					// priorita = 1".
					cisUcel.CurrentDataView.RowFilter = cisUcel.VratRowFilter() + and + " priorita = 1";
					if (cisUcel.CurrentDataView.Count > 0)	// výchozí je první účel s prioritou 1
					{
						if (operace.Ucel.ToString() == "A")
							cisUcel.Key = cisUcel.CurrentDataView[0]["id"].ToString();
					}
					// Restores the list's own filter, so the full list is visible again after the
					// priority row has been picked.
					cisUcel.CurrentDataView.RowFilter = cisUcel.VratRowFilter();
				}
			}
			else
			{
				cisUcel.LoadSeznam(cBaseDataCommunication.VratTabulkuZSQL(null, "cCiselnikUcel", Session.Current.ID,"",null,false));
			}

			// These checks run for both loading branches. A key left from an earlier load is
			// cleared if the new view is empty or contains no row with that id.
			if (cisUcel.CurrentDataView.Count == 0)
				cisUcel.Key = null;

			bool nasel = false;
			foreach (System.Data.DataRowView drw in cisUcel.CurrentDataView)
			{
				if (drw["id"].ToString() == cisUcel.Key)
				{
					nasel = true;
					break;
				}
			}
			if (!nasel)
				cisUcel.Key = null;
		}
		#endregion
	}
}
