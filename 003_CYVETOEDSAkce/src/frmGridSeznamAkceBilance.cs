/*
 * Sets up a grid list whose column captions are worked out from the current year. It colours rows
 * by their typRadku value and can pass a formular, together with the application identifier, as
 * extra parameters. After the base requery hook runs, it gives the amount columns numeric formats.
 * All setup happens in the constructor that takes a formular. of_postRequery depends on the field
 * names that constructor passes to Init.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Summary description for frmGridSeznamAkceBilance.
    /// </summary>
    public class frmGridSeznamAkceBilance:frmGridSeznam
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Does no setup of its own. The formular constructor chains here first and then does all
        /// of the configuration.
        /// </summary>
        public frmGridSeznamAkceBilance()
        { }
        public frmGridSeznamAkceBilance(string formular) : this()
        {
            // The year is read once, and every year caption below is relative to it. A later
            // change to caMain.Rok does not rename the columns.
            int iRok = caMain.Rok;
            // Field names and captions are two 27-entry arrays in matching order, so adding or
            // moving a column means editing both at the same position. With Rok = 10, the captions
            // for castkar_2, castkar_1, castkar, castkar1 to castkar4 and castkar5 read "Do 9",
            // "9", "Návrh 10", "11" to "14" and "Po 14".
            base.Init("_eBilanceGrid",
                new string[]{"kodRadku",
                                          "popis",
                                          "kodPolozky",
                                          "nazevPolozky",
                                          "kodUcelovyZnak",
                                          "popisUcelovehoZnaku",
                                          "spolufinancovani",
                                          "castkar_2",
                                          "castkar_1",
                                          "schvaleny", 
                                          "upraveny", 
                                          "dokumentace",
                                          "castkar",
                                          "skutecnostRoku",
                                          "castkar1",
                                          "castkar2",
                                          "castkar3",
                                          "castkar4",
                                          "castkar5",
                                          "datzap",
                                          "celkem",
                                          "skutecnostProjektu",
                                          "prevodDoAgregace",
                                          "odvodDoSR",
                                          "zavaznost",
                                          "minHodnota",
                                          "maxHodnota"},
                new string[]{"Kód",
                                          "Popis",
                                          "Kód položky",
                                          "Název položky",
                                          "Účelový znak",
                                          "Název účelového znaku",
                                          "Typ výdaje SR",
                                          "Do " + (iRok-1).ToString(),
                                          (iRok-1).ToString(),
                                          "Schvál.r.", 
                                          "Uprav.r.", 
                                          "Dokumentace", 
                                          "Návrh " + iRok.ToString(), 
                                          "Skutečnost", 
                                          (iRok+1).ToString(), 
                                          (iRok+2).ToString(), 
                                          (iRok+3).ToString(), 
                                          (iRok+4).ToString(),         
                                          "Po " + (iRok + 4).ToString(),
                                          "Datum",
                                          "Celkem",
                                          "Skut. projektu v Kč",
                                          "Do agregace",
                                          "Odvod SR",
                                          "Závaznost",
                                          "Min. hodnota",
                                          "Max. hodnota"},false,"id", "eProjekt_ID", "eGridSeznamAkceBilance");
            // ZrusZebru is called first. Then two row-colour styles keyed on the typRadku column
            // are set: one with "s" and GridColors.Sumarni, and one with "k" and
            // GridColors.Kontrola.
            grid.ZrusZebru();
            grid.ColorStyles= new ZaltevexGridStyle[] {new ZaltevexGridStyle(ColorConditionsEnum.RowColor,"s",null,"typRadku",ZaltevexGridStyle.GridColors.Sumarni), 
                                                   new ZaltevexGridStyle(ColorConditionsEnum.RowColor,"k",null,"typRadku",ZaltevexGridStyle.GridColors.Kontrola)};

            // An empty formular leaves AdditionalParams as the base class has it. A null formular
            // passes this check and is stored.
            if (formular != "")
            {
                // Two name-value pairs in a 2×2 string array: the formular, and the running
                // application's identifier as text.
                AdditionalParams = new string[,] { { "formular", formular }, { "AppIdentifier", CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier.ToString() } };
            }
        }

        /// <summary>
        /// Overrides the base requery hook to set numeric formats. Each column name here must match
        /// a field name passed to Init, so renaming a field there needs the same change here.
        /// </summary>
        protected override void of_postRequery()
        {
            // Most amount columns get the argument 8. This includes every year column from
            // castkar_2 to castkar5, as well as celkem, the approved and adjusted values, and the
            // min and max values.
            grid.SetColumnNumericFormat("castkar_2", 8);
            grid.SetColumnNumericFormat("castkar_1", 8);
            grid.SetColumnNumericFormat("castkar", 8);
            grid.SetColumnNumericFormat("castkar1", 8);
            grid.SetColumnNumericFormat("castkar2", 8);
            grid.SetColumnNumericFormat("castkar3", 8);
            grid.SetColumnNumericFormat("castkar4", 8);
            grid.SetColumnNumericFormat("castkar5", 8);
            // skutecnostRoku and skutecnostProjektu are the only columns given 2 instead of 8.
            grid.SetColumnNumericFormat("skutecnostRoku", 2);
            grid.SetColumnNumericFormat("celkem", 8);
            grid.SetColumnNumericFormat("schvaleny", 8);
            grid.SetColumnNumericFormat("upraveny", 8);
            grid.SetColumnNumericFormat("dokumentace", 8);
            grid.SetColumnNumericFormat("minHodnota", 8);
            grid.SetColumnNumericFormat("maxHodnota", 8);
            grid.SetColumnNumericFormat("skutecnostProjektu", 2);
            grid.SetColumnNumericFormat("odvodDoSR", 8);
            grid.SetColumnNumericFormat("prevodDoAgregace", 8);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are disposed only on an explicit Dispose(true). The base class
            // Dispose runs in both cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
