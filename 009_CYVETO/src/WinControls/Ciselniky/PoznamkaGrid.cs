/*
 * Read-only grid of general notes attached to one record of the table named by TableName. Load
 * fetches the notes from SeznamSource. On the first load only, it also sets up the columns and
 * reads the saved layout, then clears panna so that layout saving is allowed from then on. Insert,
 * Edit and Delete share one lazily created note object from createDetail. Edit opens the note
 * dialog only for the note's author or the author's substitute for today. Delete also allows
 * anyone when the note permits deletion by all. Layout settings are saved when the grid's objects
 * are released.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	public class PoznamkaGrid : AvROGrid
	{
		private System.ComponentModel.IContainer components = null;
		private string tableName = null;
		private DBGuid iDZaznamu=null;
		private cObecnaPoznamka op=null;
		/// <summary>
		/// Also part of the settings key "SS_det_" + source. Changing SeznamSource therefore
		/// switches both where the data comes from and where the layout is stored.
		/// </summary>
		private string seznamSource="cObecnaPoznamka";
		private bool panna=true;  // když je TRUE, tak není načteno nastavení (protože ještě nebyly sloupečky)
		#region Metody
		public PoznamkaGrid()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			this.SuspendLayout();
			// 
			// PoznamkaGrid
			// 
			this.GroupingEnabled = false;
			this.Name = "PoznamkaGrid";
			this.StatusBarVisible = false;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A failed save never stops the cleanup. The error is shown to the user only when
		/// Enviroment.JsemNaProseku() returns true, and the base cleanup always runs afterwards.
		/// </summary>
		public override void OdstranSiObjekty ()
		{
			try
			{
				UlozNastaveni ();
			}
			catch (Exception e)
			{
				if (Enviroment.JsemNaProseku()) CYVETOErrors.UserErrors (e);
			}
			base.OdstranSiObjekty ();
		}


		public void NactiNastaveni ()
		{
			base.ReadOptionFromXML ("SS_det_"+seznamSource);
		}


		public void UlozNastaveni ()
		{
			// Saving is skipped until the first Load has set up the columns and read the settings.
			if (!panna) base.SaveOptionToXML ("SS_det_"+seznamSource);
		}
		#endregion

		public void Load (DBGuid ID)
		{
			// A null argument keeps the record ID stored earlier, so Load(null) reloads the notes
			// of the record last set through Load or IDZaznamu.
			if (null!=ID) iDZaznamu=ID;
			DataTable tab=cBaseDataCommunication.VratTabulkuZSQL (iDZaznamu.ToString (),seznamSource,Session.Current.ID,tableName);
			
			base.SetDataTable (tab,panna);
			// Runs once per instance. The columns are mapped and adjusted before NactiNastaveni,
			// so the saved layout is applied to columns that already exist. Only then is panna
			// cleared, which enables UlozNastaveni.
			if (panna)
			{
				CheckBoxColumns=new string[]{"privatni", "allDelete"};
			
				string [] fromDS={"nadpis","poznamka","datumVytvoreni","privatni","allDelete","uzivatelJmeno"};
				string [] toPublic={"Nadpis","Poznámka","Datum vytvoření","Privátní",  
									   "Lze zrušit","Zapsal"};
				ColumnMapping (fromDS,toPublic); 
				UpravSloupce ();
				
				NactiNastaveni ();
				panna=false;
			}
		}


		public void Insert (Interfaces.ISeznamSCudly gridAgendy)
		{
			// The note object is created only when TableName is set. Otherwise op keeps its
			// previous value, which may be null, and that value is handed to the dialog.
			createDetail ();
			frmObecnaPoznamka frop=new frmObecnaPoznamka (gridAgendy);
			frop.IDZaznamu=iDZaznamu;
			frop.ParentTable=tableName;
			frop.ObecnaPoznamka=op;
			frop.ObjektProRefresh=this;			
			frop.ShowAsDialog();
		}


		/// <summary>
		/// Asks for today's substitution of the current employee (pouzeDnes = 1). It returns the
		/// cUzivatel_id of the first returned row, or null when the table is null or empty.
		/// </summary>
		private string zjistiZastupovani ()
		{
			string cUserZastupce=null;
			System.Collections.Hashtable hash=new System.Collections.Hashtable ();
			hash.Add ("pouzeDnes",1);
			DataTable zastupovaniTab = cBaseDataCommunication.VratTabulkuZSQL ("cZamestnanecZastupce",Session.Current.ID,Session.Current.CZamestnanec_id.ToString(),hash);
			if (zastupovaniTab!=null && zastupovaniTab.Rows.Count>0) cUserZastupce=zastupovaniTab.Rows[0]["cUzivatel_id"].ToString();
			return cUserZastupce;
		}

		public void Edit (Interfaces.ISeznamSCudly gridAgendy)
		{
			createDetail ();
			// The shared note object is reloaded with the note on the grid's current row before
			// the author check.
			op=(cObecnaPoznamka)op.ClientLoad (CurrentDataRow["id"].ToString());
			
			string cUserZastupce = zjistiZastupovani ();
						
			//pokud zapisovatel není řádným autorem a nemá pověření, tak nenechám editovat
			if (op.CUzivatel_id.ToString().Trim().ToLower() ==
					Session.Current.CUzivatel_id.ToString().Trim().ToLower()
				|| 
				(cUserZastupce != null && 
				op.CUzivatel_id.ToString().Trim().ToLower() == cUserZastupce.Trim().ToLower()))
			{
				// The dialog gets the same note object, record ID and parent table, and this grid
				// as its refresh target. The ids are compared trimmed and lower-cased, so " AbC "
				// matches "abc".
				frmObecnaPoznamka frop=new frmObecnaPoznamka (gridAgendy);
				frop.IDZaznamu=iDZaznamu;
				frop.ParentTable=tableName;
				frop.ObecnaPoznamka=op;
				frop.ObjektProRefresh=this;
				frop.NactiData (null);
				frop.ShowAsDialog ();
			}
			else 
				throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException("Poznámku může opravit pouze autor.");
		}


		public void Delete ()
		{
			createDetail ();
			// Reset clears the shared object before the selected note is loaded into it.
			op.Reset ();
			op=(cObecnaPoznamka)op.ClientLoad (CurrentDataRow["id"].ToString());
			
			string cUserZastupce = zjistiZastupovani ();

			//smazat ji může kdokoli, pokud je to u poznámky povoleno, jinak jen autor nebo jeho zástupce
			if ((op.AllDelete.IsTrue)
				|| op.CUzivatel_id.ToString().Trim().ToLower() == 
					Session.Current.CUzivatel_id.ToString().Trim().ToLower()
				|| 
					(cUserZastupce != null && 
				op.CUzivatel_id.ToString().Trim().ToLower() == cUserZastupce.Trim().ToLower()))
				op.ClientDelete (CurrentDataRow["id"].ToString());
			else throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException ("Poznámka je označena tak, že ji může smazat pouze autor.");
		}


		/// <summary>
		/// udává zdroj seznamu - buďto cObecnaPoznamka nebo cCPObecnaPoznamka
		/// </summary>
		public string SeznamSource
		{
			get
			{
				return this.seznamSource;
			}
			set
			{
				this.seznamSource = value;
			}
		}

		/// <summary>
		/// The one note object is created on first need and then reused by Insert, Edit and Delete.
		/// It is never created while TableName is null.
		/// </summary>
		private void createDetail ()
		{
			if (op==null)
				if (null!=tableName)
					op=new cObecnaPoznamka (Session.Current.ID);
		}


		/// <summary>
		/// datová tabulka, která obsahuje IDENTITY
		/// </summary>
		public string TableName
		{
			get
			{
				return this.tableName;
			}
			set
			{
				this.tableName = value;
			}
		}


		/// <summary>
		/// ID záznamu, ke kterému se poznámky načítají v Load
		/// </summary>
		public DBGuid IDZaznamu
		{
			get
			{
				return this.iDZaznamu;
			}
			set
			{
				this.iDZaznamu = value;
			}
		}
	}
}
