using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.Prizpusobeni;
using CYVETO.PseudoTridyXaml;
using CYVETO.Sys;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.XAMLControls.Agendy;
using s3 = CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Generic edit form that owns one business object of type T through a remote wrapper; T equal
	/// to SmallBaseObject itself means no object is created, loaded or saved.
	/// </summary>
	public class CYVETOFormUlozAPridej<T> : frmUlozAPridej, IDetailForm where T : s3.SmallBaseObject
	{
		protected s3.RemoteObjectClientWrapper<T> remoteWrapper;
		private string changeLabelAddEdit = "zadání nového";
		#region konstruktora,initialize,destrukce
		/// <summary>
		/// Constructor
		/// </summary>
		public CYVETOFormUlozAPridej(s3.PraAgenda agenda) : base(agenda)
		{
			initializeAll(agenda);
		}

		protected void InitializeComponent()
		{
			this.DolniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// CYVETOFormUlozAPridej
			// 
			this.Name = "CYVETOFormUlozAPridej";
			this.DolniPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}


		/// <summary>
		/// Order matters: the XAML layout must exist before the object is created and controls
		/// adjusted, and rights are applied after controls exist so they can be disabled; save
		/// handlers are attached only at run time, never in the designer.
		/// </summary>
		private void initializeAll(s3.PraAgenda agenda)
		{

			if (SharedFramework.NotDesignMode)
			{
				
				PseudoTridyXaml.Utils.PrevedXAML2Control(this, this.HorniPanel);
				createNewBusObject();
				setVisibleButtons();
				adjustControlsMDA();
				AdjustControls();
				AddEventsToControls();
				initRights();
				afterInitRights();
				this.CheckSecurity();


				//Nastavení events pro tlačítka
				btnUloz.ItemUloz.Click  += new System.EventHandler(this.btnUloz_Click);
				// OK and plain save share one handler, so both validate, save and close.
				btnUloz.ItemOK.Click += new System.EventHandler(this.btnUloz_Click);
				btnUloz.ItemUlozAPridej.Click += new System.EventHandler(this.btnUlozAPridej_Click);
			}
		}

		/// <summary>
		/// Nastavuje zda jsou viditelná tlačítka uloż, uloż a přidej atd.
		/// </summary>
		protected virtual void setVisibleButtons() { }
		
		/// <summary>
		/// Krok 1.4. Obsahuje základní věci. 
		/// </summary>
		protected virtual void createNewBusObject()
		{			
			
			//Vytvoření business objektu a jeho nastavení do proměnné
			if (typeof(T) != typeof(s3.SmallBaseObject))
			{
				// T must have a public constructor taking the session ID, or CreateInstance throws
				// here during form construction.
				remoteWrapper = new s3.RemoteObjectClientWrapper<T>((T)Activator.CreateInstance(typeof(T), new object[] { s3.Session.Current.ID }));
				remoteWrapper.RemoteObject.DataVychozi();
			}
		}
		#endregion

		#region Udalosti pro tlačítka
		/// <summary>
		/// Událost pro tlačítko uložit a zavřít editační okno
		/// </summary>
		private void btnUloz_Click(object sender, EventArgs e)
		{
			//provede ověření zda jsou vyplněna vyžadovaná pole
			if (CheckControl())
			{
				//Pokud se povede uložit objekt do DB uzavře se forma
				if (ulozObjekt()) this.CloseWithDialogResult();
			}
		}
		/// <summary>
		/// Událost pro tlačítko uložit a přidat nový objekt do DB.Po kliknutí na tlačítko uložit a přidat  zůstává stávající forma otevřená a jsou v ní vyprázdněny hodnoty, takže je možné zadat nový objekt do DB
		/// </summary>
		private void btnUlozAPridej_Click(object sender, EventArgs e)
		{
			ulozAPridej(DataDoFormuPoUlozitAPridatEnum.UlozitAPridat);
		}


		/// <summary>
		/// Saves, then replaces the business object with a fresh default one and reloads the form,
		/// so the window stays open for the next record; nothing happens when validation or saving
		/// fails.
		/// </summary>
		protected void ulozAPridej(DataDoFormuPoUlozitAPridatEnum jak)
		{
			//provede ověření zda jsou vyplněna vyžadovaná pole
			if (CheckControl())
			{
				if (ulozObjekt())
				{
					ItemType = MenuItemType.Ok;
					//vytvoření nových instancí busobjektu, výchozí
					createNewBusObjectPoUlozitAPridat(jak);
					//Zavolání metody, která zajišťuje tahání dat z objektu na formulář
					DataDoFormuPoUlozitAPridat(jak);
					//Zabezpečuje, aby se prázdné vlastnosti objektu daly na prázdno i do DB
					AfterDataDoFormuPoUlozitAPridat(jak);
					

					//zvyrazni povinna
					this.ZvyrazniPovinne(this, true);

					nastavFocusNaPrvni();

					// The caption switches to the "new entry" label because the form now holds a
					// fresh object.
					NadpisNadForm = Agenda.Label + " - " + changeLabelAddEdit ;
				}
			}
		}

		/// <summary>
		/// Starts from a dummy control with TabIndex 1000, so only controls with a lower tab index
		/// can win; if none is found, Focus is called on the detached dummy and has no visible
		/// effect.
		/// </summary>
		private void nastavFocusNaPrvni()
		{
			System.Windows.Forms.Control control_focus = new Control();
			control_focus.TabIndex = 1000;
			najdiControlFocus(this.HorniPanel, ref control_focus);
			control_focus.Focus();
		}

		private void najdiControlFocus(Control _control_Nadrizeny, ref Control _control_Focus)
		{
			foreach (Control control in _control_Nadrizeny.Controls)
			{
				if (  !(control is AvLabel) && !(control is AvPlatnost))
				{
					if (!(control is AvPanel))
					{
						// TabIndex 0 is skipped, so a control left at the default index never
						// receives the first focus.
						if (control.Enabled && control.TabIndex != 0 && control.TabIndex < _control_Focus.TabIndex)
						{
							_control_Focus = control;
						}
					}

					// Panels are never focus targets themselves but are still searched for
					// children; labels and validity controls are skipped together with their
					// children.
					najdiControlFocus(control, ref _control_Focus);
				}
			}
		}

		public string ChangeLabelAddEdit
		{
			set { this.changeLabelAddEdit = value; }
		}
		#endregion


		protected virtual bool useRefreshDatasetAfterSave { get { return false; } }

		/// <summary>
		/// Returns true only when saving and the list refresh both succeed; any exception is
		/// reported to the user and false keeps the form open.
		/// </summary>
		protected virtual bool ulozObjekt()
		{
			bool back = false;
			try
			{
				string back_ID = null;
				//Zabezpečuje, je-li v _remoteWrapper prázdný business objekt, nebude se z něho data ukládat
				if (typeof(T) != typeof(s3.SmallBaseObject))
					back_ID = ulozObjektBezGui();
				back = true;
			
				// A null ID, as when no object is saved, makes the list reload the whole dataset
				// instead of one row.
				refreshSeznamObject(back_ID);
			}
			catch (Exception e)
			{
				CYVETOAplication.CYVETOErrors.UserErrors(e, s3.Session.Current.ID, s3.Session.Current.LoginName);
			}

			return back;
		}

		protected virtual string ulozObjektBezGui()
		{			
			return remoteWrapper.RemoteObject.ClientSave(); 
		}

		protected virtual void refreshSeznamObject(string back_ID)
		{

			if (RefreshObject is ISeznamSCudlySeVsemaVlastnostma)
			{
				// A single row is refreshed only when an ID came back and the subclass does not
				// force a full reload.
				if (useRefreshDatasetAfterSave || String.IsNullOrEmpty(back_ID))
				{
					((ISeznamSCudlySeVsemaVlastnostma)RefreshObject).RefreshDataset();
				}
				else
				{
					((ISeznamSCudlySeVsemaVlastnostma)RefreshObject).RefreshRow(back_ID);
				}
			}
			if (RefreshObject is ITreeViewSeVsemaVlastnostma) ((ITreeViewSeVsemaVlastnostma)RefreshObject).RefreshDataset();
			// When the agenda list is itself a detail form, it is reloaded with no ID and no row.
			if (Agenda != null && Agenda.Seznam is IDetailForm) ((IDetailForm)Agenda.Seznam).Nacti(null, null);
			
		}

		/// <summary>
		/// Throws when T is SmallBaseObject, because no wrapper is created in that case.
		/// </summary>
		public T BusObject { get { return remoteWrapper.RemoteObject; } }

		#region Virtual metody

		/// <summary>
		/// Copies form values into the object and runs client and server checks before any save; a
		/// failure is reported and returns false instead of throwing.
		/// </summary>
		public override bool CheckControl()
		{
			bool back = true;
			try
			{
				back = base.CheckControl(); 
				if (back)
				{
                    if ((remoteWrapper != null) && (remoteWrapper.RemoteObject != null))
                    {
	                    DataZFormu();
	                    AfterDataZFormu();

	                    remoteWrapper.RemoteObject.CheckBeforeSaveClient(); //ClientGuiCheck 
	                    remoteWrapper.RemoteObject.CheckBeforeSave();		//ServerGuiCheck
                    }
                    else AfterDataZFormu();
				}

			}
			catch (Exception e)
			{
				s3.CYVETOErrors.UserErrors(e, s3.Session.Current.ID, s3.Session.Current.LoginName);
				back = false;
			}

			return back;
		}
		#region Virtual metody tykající se zabezpečení
		/// <summary>
		/// Nastaví práva formuláři viz. předek
		/// </summary>
		protected virtual void initRights() { }

		/// <summary>
		/// Nastaví práva formuláři až po všech initRights
		/// </summary>
		protected virtual void afterInitRights() { }
		#endregion

		protected virtual void createNewBusObjectPoUlozitAPridat(DataDoFormuPoUlozitAPridatEnum jak)
		{
			createNewBusObject();
		}

		protected virtual void DataDoFormu() { }

		protected virtual void DataDoFormuPoUlozitAPridat(DataDoFormuPoUlozitAPridatEnum jak)
		{
			DataDoFormu();
		}

		protected virtual void AfterDataDoFormu() { }

		protected virtual void AfterDataDoFormuPoUlozitAPridat(DataDoFormuPoUlozitAPridatEnum jak)
		{
			AfterDataDoFormu();
		}

		protected virtual void DataZFormu() { }

		protected virtual void AfterDataZFormu() { }

		protected virtual void adjustControlsMDA() { }

		protected virtual void AdjustControls() { }

		protected virtual void AddEventsToControls() { }

		#endregion Virtual metody

		protected virtual void nactiBussinesObjekt(string uid, DataRow dr)
		{
			// An empty ID loads nothing, so the form shows the object currently held, such as the
			// new default one.
			if (!String.IsNullOrEmpty(uid))	remoteWrapper.ClientLoad(uid);
		}

		#region IDetailFrom
		public virtual void Nacti(string uid, DataRow dr)
		{
			nactiBussinesObjekt(uid, dr);
			
			//Zavolání metody, která zajišťuje tahání dat z objektu na formulář
			DataDoFormu();
			AfterDataDoFormu();
		}
		#endregion

		/// <summary>
		/// Passed to the after-save hooks so subclasses can tell which kind of save-and-add was
		/// chosen.
		/// </summary>
		public enum DataDoFormuPoUlozitAPridatEnum
		{
			UlozitAPridat = 0,
			UlozitAPridatDoklad = 1,
			UlozitAPridatRadek = 2
		}
	}
}
