/*
 * Drop-down list with four fixed validity-period choices: none, week, month and year. Each is
 * stored as a one-letter code and shown with a Czech label.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.UcetniSklad.Seznamy
{
    /// <summary>
    /// Combobox obsahující konstanty.
    /// </summary>
    public class cParametrDobaPlatnosti : DropDownSeznam
    {
        /// <summary>Konstruktor</summary>
        public cParametrDobaPlatnosti()
        {
            Items = new DDItem[] { 
                new DDItem("B","Bez omezení"),
                new DDItem("T","Týden"),
                new DDItem("M","Měsíc"),
                new DDItem("R","Rok")};
        }
    }
}
