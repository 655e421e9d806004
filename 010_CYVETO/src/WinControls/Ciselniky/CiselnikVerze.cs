/*
 * Lookup control keyed by id, shown by verze with popis as detail. Through PouzeAktualni, it can
 * exclude rows whose stavVerzeLong is "Vyřazená".
 */
using System;

using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using System.Data.SqlClient;
using static CYVETO.Prizpusobeni.CYVETOAplication;
using CYVETO.WinControls.Basic;
using CYVETO.Prizpusobeni;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
    [MDAName("CYVETOCiselniky:CiselnikVerze")]
    public class CiselnikVerze:AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {

        /// <summary>
        /// Jen pro design ciselniku
        /// </summary>
        public CiselnikVerze()
            : base()
        {
            // There is no InitializeComponent here; all settings are applied directly.
            try
            {

                DisplayWidth = 170;
                KeyField = "id";
                DisplayField = "verze";
                DetailField = "popis";
                IDProCache = "cVisVerzeAgenda";
                AddPopupColumn("verze", "Verze", 50);
                AddPopupColumn("kodProjektu", "Projekt", 50);
                AddPopupColumn("popis", "Popis verze", 300);
                AddPopupColumn("stavVerzeLong", "Stav verze", 100);
                Init("cVisVerzeAgenda");
            }

            catch (Exception ex)
            {
                // Errors are shown only outside design mode and are never rethrown.
                if (!this.DesignMode)
                    CYVETO.Prizpusobeni.CYVETOAplication.MessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Hand);
            }
        }
        //Zobrazit pouze aktuální syz
        private bool pouzeAktualni=false;

        public bool PouzeAktualni
        {
            get { return pouzeAktualni; }
            // Setting the flag changes no filter by itself; it affects only the next VratRowFilter
            // result.
            set { pouzeAktualni = value;}
        }
        /// <summary>
        /// An empty base filter becomes " 1=1 " so the appended "and" clause has a left operand.
        /// With PouzeAktualni true and no base filter, the result is " 1=1  and stavVerzeLong
        /// &lt;&gt; 'Vyřazená'".
        /// </summary>
        public override string VratRowFilter()
        {
            string vysl= base.VratRowFilter();
            if (string.IsNullOrEmpty(vysl))
                vysl += " 1=1 ";
            if (pouzeAktualni)
                vysl += string.Format(" and stavVerzeLong <> '{0}'", "Vyřazená");
            return vysl;
        }
    }
}
