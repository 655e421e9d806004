/*
 * Sets up a lookup over cZamestnanec, keyed by id and displayed by osobniCislo, whose rows are
 * narrowed by named parameters sent to the base control. Assigning a report definition maps the
 * first two characters of the report code to a module and reloads only when that module changed,
 * while having no report requests viditelny "0". NactiData assigns a fresh parameter table with a
 * where clause and loads the list directly. CVsSklad_id and Modul add their parameter when set and
 * remove it when null.
 */
namespace CYVETO.WinControls.Ciselniky
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

  public class CiselnikZamestnanec : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private string cVsSklad_id = null;
		public string CVsSklad_id 
		{
			get {return cVsSklad_id;}
			set { cVsSklad_id = value;
            if (value==null)
			  SmazAdditionalParms ("cVsSklad_id");
            else
			  PridejAdditionalParms ("cVsSklad_id", value);
			}
		}

		
		private string modul = null;
        public string Modul 
		{
			get {return modul;}
			set { modul = value;
            if (value==null)
			  SmazAdditionalParms ("modul");
            else
            {
              // "SS" is stored and sent as "RZ", so reading Modul after setting "SS" returns "RZ".
              if (modul == "SS")
                modul = "RZ";
		      PridejAdditionalParms ("modul", modul);
            }
			}
		}

        public override CYVETO.Sestavy.DefiniceSestavy DefiniceSestavy
        {
          get
          {
            return base.DefiniceSestavy;
          }
          set
          {
            base.DefiniceSestavy = value;
            setniSeAModul();
          }
        }
        
        private void setniSeAModul()
        {
          // viditelny is removed first, so a call leaves "0" with no report and no viditelny
          // parameter at all once a report is assigned, dropping the constructor's "1".
          SmazAdditionalParms("viditelny");
          string puvudniModul = modul;
          if (DefiniceSestavy == null)
          {
            PridejAdditionalParms("viditelny", "0");
          }
          else
          {
            // A code that matches no case leaves modul unchanged, so no reload follows; for
            // example "15" maps to "PU".
            switch (DefiniceSestavy.Kod.ToString().Substring(0, 2))
            {
              case "01":
                Modul = "EM";
                break;

              case "03":
                Modul = "OP";
                break;

              case "04":
                Modul = "RZ";
                break;

              case "05":
                Modul = "PU";
                break;

              case "06":
                Modul = "SS";
                break;

              case "07":
                Modul = "PO";
                break;

              case "08":
                Modul = "RO";
                break;

              case "09":
                Modul = "FA";
                break;

              case "10":
                Modul = "SO";
                break;

              case "11":
                Modul = "SB";
                break;

              case "12":
                Modul = "VS";
                break;

              case "13":
                Modul = "US";
                break;

              case "14":
                Modul = "IN";
                break;
              case "15":
                Modul = "PU"; break;
              case "40":
              case "42":
                Modul = "UT";
                break;
            }
            // Example: from null, code "0612" sets "SS", stored as "RZ", which differs, so the
            // data reloads.
            if (modul != puvudniModul)
            {
              RefreshDataSet();
            }
          }
        }

        public void NactiData(string where)
        {
          // A null where becomes the always-true " 1 = 1 ", so this clause excludes no rows.
          if (where == null)
            where = " 1 = 1 ";
          System.Collections.Hashtable additionalParms = new System.Collections.Hashtable();
          additionalParms.Add("where", where);
          additionalParms.Add("ciselnik", "1");
          additionalParms.Add("viditelny", "1");
          // The assigned table holds only where, ciselnik and viditelny "1", none of the
          // parameters set earlier through the properties.
          AdditionalParms = additionalParms;
          LoadSeznam("cZamestnanec");
        }

          /// <summary>
          /// Passes the string "null", not a null reference, as all three base arguments.
          /// </summary>
          public CiselnikZamestnanec():this("null", "null", "null")
        {}

        public CiselnikZamestnanec(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplnen) : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplnen)
        {
            try
            {

              InitializeComponent();

              this.DisplayWidth = 80;

              this.IDProCache = "cZamestnanec";

              this.KeyField = "id";
              this.DisplayField = "osobniCislo";
              this.DetailField = "celeJmeno";

              this.AddPopupColumn("osobniCislo", "Osobní číslo", 40);
              this.AddPopupColumn("jmeno", "Jméno", 60);
              this.AddPopupColumn("prijmeni", "Příjmení", 90);
              this.AddPopupColumn("kodUtvaru", "Kód útvaru", 50);
              this.AddPopupColumn("nazevUtvaru", "Název útvaru", 150);
              // These parameters are registered before Init so the first load already uses them.
              PridejAdditionalParms("ciselnik", "1");
              PridejAdditionalParms("viditelny", "1");

              Init("cZamestnanec");
            }
            catch(Exception e)
            {
                 CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK,
                  System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private bool showKonto = false;

        public bool ShowKonto
        {
            get { return showKonto; }
          set
          {
            // An unchanged value returns early, so the zustatek column is added at most once, and
            // changing true back to false throws.
            if (value == showKonto)
              return;
            if (value)
            {
              AddPopupColumn("zustatek", "Zustatek", 100);
            }
            else
            {
              throw new Exception("Na to nejsme zavedeni");
            }
            showKonto = value;
          }
        }

        public void ZrusDetailField()
        {
            // Drops the celeJmeno detail field set by the constructor.
            DetailField = null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if(disposing)
            {
                if(components != null)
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
