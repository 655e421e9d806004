using System;

namespace CYVETO.CYVETOFramework.TransparentProxy
{
    /// <summary>
    /// Vysledek hromadneho nastaveni uzivatelu (cXmlConfig_NewSingl): nalezeno, tabulka vysledku, hlaska, pocet uspesnych, chyby.
    /// </summary>
    [Serializable]
    public class NH_Bool_DataTable_String_Int_ExceptionCollection
    {
        public bool Nalezeno;
        public System.Data.DataTable DtResult;
        public string Hlaska;
        public int PocetUspesnych;
        public ExceptionCollection ExCollection;
    }
}
