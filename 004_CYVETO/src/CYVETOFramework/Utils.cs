/*
 * Small helpers for looking up a module id by its code in cModul, and for unpacking or packing
 * archives with a fixed password through Compression.
 */
using System;

namespace CYVETO.CYVETOFramework
{
    public class Utils
    {
        public static string VratIdModulu(string kodModulu, DBGuid sId)
        {
            string g = null;

            // A null code becomes empty and single quotes are doubled, so the value stays inside
            // the quoted literal of the filter; for O'K the filter is kodModulu='O''K'.
            string kod = (kodModulu ?? string.Empty).Replace("'", "''");
            System.Data.DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cModul", sId, "kodModulu='" + kod + "'");
            // Returns the id of the first matching row, or null when no row matches.
            if (dt.Rows.Count > 0)
                g = dt.Rows[0]["id"].ToString();
            return g;
        }  // VratIdModulu

        /// <summary>
        /// Dekomprimuje cestu
        /// </summary>
        /// <param name="cestaKZipu"></param>
        /// <param name="destinationPath"></param>
        public static void DecompressHF(string cestaKZipu, string destinationPath)
        {
            Compression.ZipDecompress(null, false, cestaKZipu, destinationPath, "ZIP_PASSWORD_PLACEHOLDER", false,
                Compression.PrepsatSouborEnum.PrepisovatVzdyNove);  // decompress
        }      // decompressHF

        /// <summary>
        /// Komprimuje cestu
        /// </summary>
        /// <param name="cestaKAdresari"></param>
        /// <param name="destinationPath"></param>
        /// <param name="oriznoutCestu"></param>
        public static void CompressHF(string cestaKAdresari, string destinationPath, Compression.OriznoutCestuEnum oriznoutCestu)
        {
            Compression.DirectoryCompress(null, cestaKAdresari, destinationPath, false, oriznoutCestu
                , "ZIP_PASSWORD_PLACEHOLDER");  // compress
        }      // CompressHF
    }      // Utils
}
