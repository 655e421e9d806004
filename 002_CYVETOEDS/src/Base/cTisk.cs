/*
 * Shows a report looked up by module code plus report code in the cSestavySeznam list.
 * ZobrazObecnouSestavu gets the report's data by running the definition's IDProc query with a
 * filter and parameters. ZobrazObecnouSestavuDataSet displays a DataSet the caller supplies and
 * marks the titles with a suffix. Both show the report only if some table has rows, and otherwise
 * they can warn the user.
 */
using System;
using System.Collections;
using CYVETO.Sys;
using CYVETO.Sestavy;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Report;
using System.Windows.Forms;
using System.Data;

namespace CYVETO.EDS.Base
{
	public static class cTisk
	{
		/// <summary>
		/// Metoda pro tisk sestavy na základě parametru
		/// </summary>
		/// <param name="kodModul"></param>
		/// <param name="kodSestava"></param>
		/// <param name="where"></param>
		/// <param name="addp"></param>
		public static void ZobrazObecnouSestavu(string kodModul, string kodSestava, string where, Hashtable addp)
		{
			// This overload always warns the user when no data comes back.
			ZobrazObecnouSestavu(kodModul, kodSestava, where, addp, true); 
		}

        /// <summary>
        /// Metoda pro tisk sestavy na základě parametru
        /// </summary>
        /// <param name="kodModul"></param>
        /// <param name="kodSestava"></param>
        /// <param name="where"></param>
        /// <param name="addp"></param>
        /// <param name="zobrazitZeNejsouData">zobrazit chybova hlaska, pokud se datset s daty pro sestavu bude rovnat null nebo pokud v nem bude v kazde tabulce 0 zaznamu.</param>
		public static void ZobrazObecnouSestavu(string kodModul, string kodSestava, string where, Hashtable addp, bool zobrazitZeNejsouData)
		{
            DBGuid userID = Session.Current.ID;
			DataTable sestavySeznam = cBaseDataCommunication.VratTabulkuZSQL("cSestavySeznam", userID);
			string sestavaID = null;
			// Single quotes are doubled so the code fits inside the Select filter literal; for
			// example, module "AB" and report "C'1" filter on 'ABC''1'.
			DataRow[] rowSestav = sestavySeznam.Select("kod='" + (kodModul + kodSestava).Replace("'", "''") + "'");
			// With exactly one match its id is taken directly. Because Select compares
			// case-insensitively by default, several rows can match, and the loop then picks the
			// first whose kod equals the code exactly, case included.
			if (rowSestav.Length == 1)
			{
				sestavaID = rowSestav[0]["id"].ToString();
			}
			else 
			{
				foreach (DataRow row in rowSestav)
				{
					if (row["kod"].ToString() == kodModul + kodSestava)
					{
						sestavaID = row["id"].ToString();
						break;
					}
				}
			}


            // If no row matched, sestavaID is still null here and is passed on unchanged.
            DefiniceSestavy sestava = cDefiniceSestavySingl_Proxy.VratDefiniciSestavyZID(sestavaID, userID);

			// The definition's IDProc is passed as the query identifier, with where and addp
			// forwarded as the filter and extra parameters.
			DataSet data = cBaseDataCommunication.VratDataSetZSQL(sestava.IDProc.ToString(), userID, where, addp);
            // Data counts as present once any table has a row; a null DataSet, or one whose tables
            // are all empty, counts as having no data.
            bool existujiData = false;
            if (data != null)
            {
                foreach (DataTable dt in data.Tables)
                {
                    if (dt.Rows.Count > 0)
                    {
                        existujiData = true;
                        break;
                    }
                }
            }

            if (existujiData)
			{
                // The report file, orientation, number and caption all come from the definition,
                // and the DataSet is handed over as the report source.
                ShowReport.ReportGrid(null, null, sestava.PathRpt.ToString(), false, true, sestava.Portrait.ToBoolean(),
                false, data, false, null,
                sestava.CisloSestavy.ToString(), sestava.Text.ToString(), null);

            }
            else
            {
                // When the flag is false, an empty result ends with no report and no message.
                if (zobrazitZeNejsouData)
                {
                    CYVETO.WinControls.Basic.AvMessageBox.Show("Nebyla nalezena žádná data pro tisk sestavy.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Metoda pro tisk sestavy na základě parametru
        /// </summary>
        /// <param name="kodModul"></param>
        /// <param name="kodSestava"></param>
        /// <param name="dataProSestavu"></param>
        /// <param name="zobrazitZeNejsouData"></param>
        public static void ZobrazObecnouSestavuDataSet(string kodModul, string kodSestava, DataSet dataProSestavu, bool zobrazitZeNejsouData)
        {
            // The report lookup here repeats the one in ZobrazObecnouSestavu, but this method
            // displays the caller's DataSet instead of running a query.
            DBGuid userID = Session.Current.ID;
            DataTable sestavySeznam = cBaseDataCommunication.VratTabulkuZSQL("cSestavySeznam", userID);
            string sestavaID = null;
            DataRow[] rowSestav = sestavySeznam.Select("kod='" + (kodModul + kodSestava).Replace("'", "''") + "'");
            if (rowSestav.Length == 1)
            {
                sestavaID = rowSestav[0]["id"].ToString();
            }
            else
            {
                foreach (DataRow row in rowSestav)
                {
                    if (row["kod"].ToString() == kodModul + kodSestava)
                    {
                        sestavaID = row["id"].ToString();
                        break;
                    }
                }
            }


            DefiniceSestavy sestava = cDefiniceSestavySingl_Proxy.VratDefiniciSestavyZID(sestavaID, userID);

            bool existujiData = false;
            if (dataProSestavu != null)
            {
                foreach (DataTable dt in dataProSestavu.Tables)
                {
                    if (dt.Rows.Count > 0)
                    {
                        existujiData = true;
                        break;
                    }
                }
            }

            if (existujiData)
            {
                // The number and title get a " - NÁHLED" suffix, which sets this display apart
                // from the query-backed one.
                ShowReport.ReportGrid(null, null, sestava.PathRpt.ToString(), false, true, sestava.Portrait.ToBoolean(),
                false, dataProSestavu, false, null,
                sestava.CisloSestavy.ToString() + " - NÁHLED", sestava.Text.ToString() + " - NÁHLED", null);
            }
            else
            {
                if (zobrazitZeNejsouData)
                {
                    CYVETO.WinControls.Basic.AvMessageBox.Show("Nebyla nalezena žádná data pro tisk sestavy.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
	}
}
