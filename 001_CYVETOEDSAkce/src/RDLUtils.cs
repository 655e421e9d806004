/*
 * Joins three strings into one key with "|" between them, so "A", "B", "C" gives "A|B|C"; a null
 * part adds an empty string.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS;
using CYVETO.EDS.Base;




namespace CYVETO.EDS.Akce
{
    public class RDLUtils
    {
        public static string VytvoreniKliceProUnikatnostRadkuRidiciDokumentace(string _eKodRadku_id, string _rpd, string _spolufinancovani)
        {
            return _eKodRadku_id + "|" + _rpd + "|" + _spolufinancovani;
        }
    }
}
