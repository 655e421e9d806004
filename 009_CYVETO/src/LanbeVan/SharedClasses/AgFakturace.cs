/*
 * Converts between VAT-period notations. PrevedObdobiDPH translates a Roman quarter numeral to its
 * two-digit form and back, and ObdobiDPH builds a period code for a date in monthly or quarterly
 * form, according to the setting stored for that date's year.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgFakturace
    {
        public static string PrevedObdobiDPH(string obdobi)
        {
            string navrat = null;

            switch (obdobi)
            {
                case "I":
                    navrat = "01";
                    break;
                case "II":
                    navrat = "02";
                    break;
                case "III":
                    navrat = "03";
                    break;
                case "IV":
                    navrat = "04";
                    break;
                case "01":
                    navrat = "I";
                    break;
                case "02":
                    navrat = "II";
                    break;
                case "03":
                    navrat = "III";
                    break;
                case "04":
                    navrat = "IV";
                    break;
            }

            return navrat;
        }

        /// <summary>
        /// Vrati aktualni obdobi DPH podle data
        /// </summary>
        /// <returns>String ve tvaru 10IV nebo 1001</returns>
        public static string ObdobiDPH(DateTime datum)
        {
            string navrat = null;
            // Reads the period settings for the date's year through the current session. Only the
            // first returned row is used.
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cFAObdobiDPH", Session.Current.ID, string.Format("rok={0}", datum.Year));
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["perioda"].ToString() == "M")
                {
                    // Monthly form is the last two digits of the year plus the zero-padded month,
                    // so month 4 of a year ending 10 gives "1004". Substring(2, 2) assumes a
                    // four-digit year.
                    navrat = datum.Year.ToString().Substring(2, 2) + datum.Month.ToString().PadLeft(2, '0');
                }
                else if (dt.Rows[0]["perioda"].ToString() == "C")
                {
                    navrat = datum.Year.ToString().Substring(2, 2);

                    // Quarterly form appends the quarter numeral, so month 8 of a year ending 10
                    // gives "10III".
                    switch (datum.Month)
                    {
                        case 1:
                        case 2:
                        case 3:
                            navrat += "I";
                            break;
                        case 4:
                        case 5:
                        case 6:
                            navrat += "II";
                            break;
                        case 7:
                        case 8:
                        case 9:
                            navrat += "III";
                            break;
                        case 10:
                        case 11:
                        case 12:
                            navrat += "IV";
                            break;
                    }
                }
            }

            // Null when the year has no row, or its perioda is neither M nor C.
            return navrat;
        }
    }
}
