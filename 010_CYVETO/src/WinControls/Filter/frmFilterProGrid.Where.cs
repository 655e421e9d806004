/*
 * Builds a where expression from the filter controls on one page of the filter form, joining each
 * control's expression with the operator chosen by the or/and radio buttons. setavWhere walks the
 * page's children and collects each filter control's text. Some text goes into the shared addp
 * hashtable instead, keyed by the control's DalsiWhere value or filled by PridejAddParams. A label
 * whose UID matches a control is bolded when that control yields text and unbolded otherwise, and
 * filled values are recorded in the VyplneneHodnoty object.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.WinControls.Filter
{
    /// <summary>
    /// Summary description for frmFilterProGrid.
    /// </summary>
    public partial class frmFilterProGrid : CYVETO.WinControls.BasicForms.frmUlozAPridej
    {
        //pospichej skryva !useTempTable
        private static string setavWhere(Control tpg, ref Hashtable addp,string logicOperator, bool pospichej, bool cesky, VyplneneHodnoty hodnoty, out string addParamVyraz, bool iCeskAddParam)
        {
            string where = null;
            addParamVyraz = null;
            string ad = null;
            for (int i = 0; i < tpg.Controls.Count; i++)
            {
                Control c = tpg.Controls[i];
                // For a report group box, its first child is used as the filter control; an empty
                // group box stays as c itself.
                if (tpg.Controls[i] is Basic.AvGroupBoxProReport)
                {
                    Basic.AvGroupBox ap = (Basic.AvGroupBox)tpg.Controls[i];
                    if (ap.Controls.Count > 0)
                        c = ap.Controls[0];
                }
                if (c is Interfaces.IWhereAbleControl)
                {
                    Interfaces.IWhereAbleControl control = (Interfaces.IWhereAbleControl)c;
                    // With pospichej set, controls that report UseTempTable are skipped entirely,
                    // so their labels keep their current font.
                    if (pospichej && control is ISourceProFiltry && ((ISourceProFiltry)control).UseTempTable)
                    {
                        continue;
                    }
                    string w = null;
                    ad = null;
                    // Outside Czech mode, a control with DalsiWhere puts its expression only into
                    // addp under that key and leaves w and ad null, so it adds nothing to where
                    // and its label goes nonbold.
                    if (!cesky && !String.IsNullOrEmpty( control.DalsiWhere ))
                    {
                        string vyraz = control.VratVyrazWhere(cesky);
                        string zarazeni = control.DalsiWhere;
                        if (!String.IsNullOrEmpty(vyraz))
                        {
                            if (!addp.ContainsKey(zarazeni))
                                addp.Add(zarazeni, "");
                            // Entries under one key are always joined with " and ", whatever
                            // logicOperator is: "A=1" then "B=2" gives "A=1 and B=2".
                            if (addp[zarazeni].ToString().Length > 0)
                                addp[zarazeni] = addp[zarazeni] + " and ";
                            addp[zarazeni] = addp[zarazeni] + vyraz;
                        }

                    }
                    else
                    {

                        // PridejAddParams fills addp and returns the control's expression. When
                        // iCeskAddParam is set outside Czech mode, a second call with cesky true
                        // replaces w, so w then holds the Czech-mode text.
                        if (control.ModAddParams && addp != null)
                        {
                            if (control is CYVETO.WinControls.CiselnikyWhere.ObecnyCiselnikWhere && pospichej)
                            {
                                w = ((CYVETO.WinControls.CiselnikyWhere.ObecnyCiselnikWhere)control).PridejAddParams(ref addp, cesky, true);
                                if (!cesky && iCeskAddParam)
                                    w = ((CYVETO.WinControls.CiselnikyWhere.ObecnyCiselnikWhere)control).PridejAddParams(ref addp, true, true);
                            }
                            else
                            {
                                w = control.PridejAddParams(ref addp, cesky);
                                if (!cesky && iCeskAddParam)
                                    w = control.PridejAddParams(ref addp, true);
                            }
                            if (iCeskAddParam)
                                ad = w;
                        }
                        else
                            w = control.VratVyrazWhere(cesky);
                    }
                    if (!String.IsNullOrEmpty(w) || !String.IsNullOrEmpty(ad))
                    {
                        // AvSeznamSCudlyWhere controls are kept out of where and addParamVyraz but
                        // still get a bold label and a recorded value.
                        if (!(control is CYVETO.WinControls.CiselnikyWhere.AvSeznamSCudlyWhere))
                        {
                            where = (where == null) ? w : where + logicOperator + w;
                            if (!String.IsNullOrEmpty(ad))
                                addParamVyraz = (addParamVyraz == null) ? ad : addParamVyraz + logicOperator + ad;
                        }
                        // Labels are paired with the control by UID, so both the label and c must
                        // implement IUID for these casts.
                        for (int j = 0; j < tpg.Controls.Count; j++)
                            if (tpg.Controls[j] is Basic.AvLabel && ((Interfaces.IUID)tpg.Controls[j]).UID == ((Interfaces.IUID)c).UID)
                            {
                                tpg.Controls[j].Font = bold;
                            }
                        if (!String.IsNullOrEmpty(w))
                            if (hodnoty != null)
                                hodnoty.PridejHodnotuFiltru(((Interfaces.IUID)c).UID, w);
                    }
                    else
                        for (int j = 0; j < tpg.Controls.Count; j++)
                            if (tpg.Controls[j] is Basic.AvLabel && ((Interfaces.IUID)tpg.Controls[j]).UID == ((Interfaces.IUID)c).UID)
                            {
                                tpg.Controls[j].Font = nonbold;
                            }
                }
            }
            // After the loop, every addp entry, including ones added by earlier calls sharing the
            // same hashtable, is recorded under its key.
            if (hodnoty != null && addp != null)
            {
                foreach (DictionaryEntry de in addp)
                    hodnoty.PridejHodnotuFiltru(de.Key.ToString(), de.Value);
            }
            // Stays null when no control contributed to the expression.
            return where;
        }

        public string GetLogicOperator()
        {
            return getLogicOperator();
        }

        private string getLogicOperator()
        {
            // Spaces around the keyword let callers concatenate it directly between two
            // expressions.
            if (rbtOr.Checked)
                return " or ";
            else
                return " and ";
        }

        private cDefiniceFiltru predanaDefinice
        {
            get { return predDef; }
            set { predDef = value; }
        }

        public cDefiniceFiltru PredanaDefinice
        {
            get { return predanaDefinice; }
        }
        /// <summary>
        /// Speciální metoda pro zákázku
        /// </summary>
        public void SetFilterProPodSeznam()
        {
            filterProPodSeznam = true;
        }

        public Control VratControlkuProFilter(int i)
        {
            // Passes a null primary table name to the two-argument overload.
            return VratControlkuProFilter(i, null);
        }
        /// <summary>
        /// Speciální metoda pro zákázku
        /// </summary>
        public Control VratControlkuProFilter(int i, string primaryTableName)
        {
            return (Control)vratControlProFilter(i, primaryTableName);
        }
    }
}
