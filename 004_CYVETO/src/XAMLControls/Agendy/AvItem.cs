/*
 * Builds one agenda menu item from a MenuItemType, which fixes its icon, ID, label, description,
 * shortcut and separator bit, and from the parent menu, which supplies the list, agenda and
 * business object. A click runs a fixed cancellable chain: BeforeRightsCheck, RightsCheck,
 * AfterRightsCheck, BeforeAction, Action, AfterAction. Any stage can stop the rest by setting
 * Cancel. Action handlers are attached by SetAction and work on parentMenu.SeznamProMenu and Sdc
 * to add, edit, delete, print, print history or reload rows. Static helpers read the root node
 * type from the database, and the access check compares it with the DatabaseTypeAccess flags.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using CYVETO.Prizpusobeni;
using static CYVETO.Prizpusobeni.CYVETOAplication;
using CYVETOErrors = CYVETO.Prizpusobeni.CYVETOAplication.CYVETOErrors;
using CYVETO.CYVETOFramework;
using static CYVETO.CYVETOFramework.AvSeznamMenu;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Interfaces;
namespace CYVETO.XAMLControls.Agendy
{
	/// <summary>
	/// Built with the public constructor, since the private one leaves parentMenu null and
	/// SetAction, SetIcoBase and the click chain all dereference parentMenu.
	/// </summary>
	public class AvItem : Item, IOdstranSiObjekty
	{
		/// <summary>
		/// The stage delegates are public fields, not events, so any holder can replace or clear
		/// the whole chain. The click pipeline raises them in declaration order, each with fresh
		/// CancelEventArgs.
		/// </summary>
		public CancelEventHandler BeforeRightsCheck;
		public CancelEventHandler RightsCheck;
		public CancelEventHandler AfterRightsCheck;

		public CancelEventHandler BeforeAction;
		public EventHandler AfterAction;
		public CancelEventHandler BeforeShowFormAction;
		public CancelEventHandler Action;
		public CancelEventHandler ActionWeb;

		/// <summary>
		/// Used only to build the row description for a failed row in multiDeleteRows; when null,
		/// the row id is used.
		/// </summary>
		public RowHashCode GetRowHashCode;
		protected CYVETOObecneMenu parentMenu;
		/// <summary>
		/// Becomes true once OdstranSiObjekty runs and is never reset.
		/// </summary>
		protected bool odstranSiObjektyVolano = false;

		private string jmenoSestavy = "";
		private bool historyObject = true;
		private bool automat = false;
		private bool useSureDeleteQuestion = true;
		private bool databaseTypeAccessSensitive;
		private bool ucetniRokSensitive;
		private MenuItemType menuItemType;
		private string nazevObjektu;
		private string popisSestavy;
		private SmallBaseObject sdc;
		private string wusrControlProPridatOpravit;

		#region pomocne metody
		/// <summary>
		/// Flag set of database types on which the item may run; checked by
		/// AvItem_DatabaseTypeAccessCheck.
		/// </summary>
		public DatabaseTypeAccess DatabaseTypeAccess = DatabaseTypeAccess.All;
		private bool setActionForWebJizProbehlo = false;

		#endregion

		/// <summary>
		/// The MenuItemType setter runs first and fills the visual properties. The two RightsCheck
		/// handlers run in subscription order: the database type check first, then the permission
		/// check.
		/// </summary>
		private AvItem(MenuItemType menuItemType) : base(null, null, null, null)
		{
			MenuItemType = menuItemType;
			OnItemClick += AvItem_OnItemClick;
			RightsCheck += AvItem_DatabaseTypeAccessCheck;
			RightsCheck += AvItem_RightsCheck;
		}

		/// <summary>
		/// parentMenu must be stored before SetAction, which reads parentMenu.Agenda. The field sdc
		/// is written directly, not through the Sdc property, so Pravo is not computed here.
		/// </summary>
		public AvItem(MenuItemType menuItemType, CYVETOObecneMenu _parentMenu) : this(menuItemType)
		{
			parentMenu = _parentMenu;
			SetAction(menuItemType);
			sdc = _parentMenu.Sdc;
			SetIcoBase(parentMenu.Agenda);
		}

		public bool OdstranSiObjektyVolano { get { return odstranSiObjektyVolano; } }


		public virtual bool DatabaseTypeAccessSensitive { get { return databaseTypeAccessSensitive; } set { databaseTypeAccessSensitive = value; } }
		public virtual bool UcetniRokSensitive { get { return ucetniRokSensitive; } set { ucetniRokSensitive = value; } }

		/// <summary>
		/// Detaches the three handlers added by the constructor; Action handlers attached by
		/// SetAction stay attached.
		/// </summary>
		public virtual void OdstranSiObjekty()
		{
			odstranSiObjektyVolano = true;
			OnItemClick -= AvItem_OnItemClick;
			RightsCheck -= AvItem_DatabaseTypeAccessCheck;
			RightsCheck -= AvItem_RightsCheck;
		}

		public string NazevObjektu { get { return nazevObjektu; } set { nazevObjektu = value; } }
		public string JmenoSestavy { get { return jmenoSestavy; } set { jmenoSestavy = value; } }
		public string PopisSestavy { get { return popisSestavy; } set { popisSestavy = value; } }

		/// <summary>
		/// False when there is no parent menu or no list, so the delete action then takes the
		/// single-row path.
		/// </summary>
		private bool isSeznamMultiSelect
		{
			get
			{
				bool vratit = false;
				if (parentMenu != null && parentMenu.SeznamProMenu != null)
					vratit = parentMenu.SeznamProMenu.IsMultiSelect;
				return vratit;
			}
		}

		/// <summary>
		/// Write-only; the flag is read only by AvItem_PrintHistoryGrid_Action, where false makes
		/// the print do nothing.
		/// </summary>
		public bool HistoryObject { set { historyObject = value; } }
		public bool Automat { get { return automat; } set { automat = value; } }
		public bool UseSureDeleteQuestion { get { return useSureDeleteQuestion; } set { useSureDeleteQuestion = value; } }

		/// <summary>
		/// The setter reapplies the visual settings for the new type. It does not call SetAction or
		/// SetPravo, so the attached handlers and the permission keep the values from the old type
		/// until those are called.
		/// </summary>
		public MenuItemType MenuItemType
		{
			get { return menuItemType; }
			set
			{
				menuItemType = value;
				SetIcoNad(menuItemType);
				SetID(menuItemType);
				SetLabel(menuItemType);
				SetDescription(menuItemType);
				SetShortcut(menuItemType);
				SetSeparator(menuItemType);
			}
		}

		/// <summary>
		/// nastavi ico pro itemMenu
		/// </summary>
		public void SetIcoNad(MenuItemType menuItemType)
		{
			// Custom and CustomWrite clear the icon; a type not listed in the switch throws.
			switch (menuItemType)
			{
				case MenuItemType.Add:
					IcoFileNad = @"\Images\univerzalni\pridat.ico";
					break;
				case MenuItemType.Edit:
					IcoFileNad = @"\Images\univerzalni\opravit.ico";
					break;
				case MenuItemType.Delete:
					IcoFileNad = @"\Images\univerzalni\smazat.ico";
					break;
				case MenuItemType.Print:
					IcoFileNad = @"\Images\univerzalni\tisk.ico";
					break;
				case MenuItemType.PrintHistory:
					IcoFileNad = @"\Images\univerzalni\tisk_historie.ico";
					break;
				case MenuItemType.Refresh:
					IcoFileNad = @"\Images\univerzalni\obnovit.ico";
					break;
				case MenuItemType.RefreshCriteria:
					IcoFileNad = @"\Images\univerzalni\vybrat.ico";
					break;
				case MenuItemType.Custom:
					IcoFileNad = null;
					break;
				case MenuItemType.CustomWrite:
					IcoFileNad = null;
					break;
				default:
					throw new Exception(menuItemType.ToString() + "neni osetren!");
			}
		}

		/// <summary>
		/// Nastavi ID generovaneho itemu podle vstupniho parametru odpovidajici enumu
		/// </summary>
		/// <param name="menuItemType">Vyber enumu</param>
		public void SetID(MenuItemType menuItemType)
		{
			// The IDs "ADD" and "EDIT" are compared in OnAction, and the ID is copied to
			// Agenda.Operace on each click.
			switch (menuItemType)
			{
				case MenuItemType.Add:
					ID = "ADD";
					break;
				case MenuItemType.Edit:
					ID = "EDIT";
					break;
				case MenuItemType.Delete:
					ID = "DELETE";
					break;
				case MenuItemType.Print:
					ID = "PRINT";
					break;
				case MenuItemType.PrintHistory:
					ID = "PRINTHISTORY";
					break;
				case MenuItemType.Refresh:
					ID = "REFRESH";
					break;
				case MenuItemType.RefreshCriteria:
					ID = "REFRESHCRITERIA";
					break;
				case MenuItemType.Custom:
					ID = null;
					break;
				case MenuItemType.CustomWrite:
					ID = null;
					break;
				default:
					throw new Exception(menuItemType.ToString() + "neni osetren!");
			}
		}

		/// <summary>
		/// Nastavi nazev generovaneho menu itemu odpovidajiciho vstupnimu enumu
		/// </summary>
		/// <param name="menuItemType">Vyber enumu</param>
		public void SetLabel(MenuItemType menuItemType)
		{
			// The ampersand marks the access-key character in each label.
			switch (menuItemType)
			{
				case MenuItemType.Add:
					Label = @"&Přidat";
					break;
				case MenuItemType.Edit:
					Label = @"&Opravit";
					break;
				case MenuItemType.Delete:
					Label = @"&Smazat";
					break;
				case MenuItemType.Print:
					Label = @"&Tisk";
					break;
				case MenuItemType.PrintHistory:
					Label = @"Tisk &historie";
					break;
				case MenuItemType.Refresh:
					Label = @"Ob&novit";
					break;
				case MenuItemType.RefreshCriteria:
					Label = @"&Vybrat";
					break;
				case MenuItemType.Custom:
					Label = null;
					break;
				case MenuItemType.CustomWrite:
					Label = null;
					break;
				default:
					throw new Exception(menuItemType.ToString() + "neni osetren!");
			}
		}

		/// <summary>
		/// Nastavi popis generovaneho itemu podle vstupniho parametru odpovidajici enumu
		/// </summary>
		/// <param name="menuItemType">Vyber enumu</param>
		public void SetDescription(MenuItemType menuItemType)
		{
			switch (menuItemType)
			{
				case MenuItemType.Add:
					Description = @"Přidá záznam do agendy.";
					break;
				case MenuItemType.Edit:
					Description = @"Opraví záznam z agendy.";
					break;
				case MenuItemType.Delete:
					Description = @"Smaže záznam z agendy.";
					break;
				case MenuItemType.Print:
					Description = @"Vytiskne seznam.";
					break;
				case MenuItemType.PrintHistory:
					Description = @"Vytiskne seznam změn.";
					break;
				case MenuItemType.Refresh:
					Description = @"Znovu načte seznam.";
					break;
				case MenuItemType.RefreshCriteria:
					Description = @"Výběr dat podle zadaných kritérií z SQL Serveru.";
					break;
				case MenuItemType.Custom:
					Description = null;
					break;
				case MenuItemType.CustomWrite:
					Description = null;
					break;
				default:
					throw new Exception(menuItemType.ToString() + "neni osetren!");
			}
		}

		/// <summary>
		/// Nastavi klavesovou zkratku pro dany item menu odpovidajici vstupnimu parametru, jenz je tipu enum
		/// </summary>
		/// <param name="menuItemType">Enum parametr</param>
		public void SetShortcut(MenuItemType menuItemType)
		{
			// PrintHistory and both custom types get no shortcut.
			switch (menuItemType)
			{
				case MenuItemType.Add:
					Shortcut = System.Windows.Forms.Shortcut.CtrlN;
					break;
				case MenuItemType.Edit:
					Shortcut = System.Windows.Forms.Shortcut.CtrlE;
					break;
				case MenuItemType.Delete:
					Shortcut = System.Windows.Forms.Shortcut.CtrlD;
					break;
				case MenuItemType.Print:
					Shortcut = System.Windows.Forms.Shortcut.CtrlP;
					break;
				case MenuItemType.PrintHistory:
					Shortcut = System.Windows.Forms.Shortcut.None;
					break;
				case MenuItemType.Refresh:
					Shortcut = System.Windows.Forms.Shortcut.F5;
					break;
				case MenuItemType.RefreshCriteria:
					Shortcut = System.Windows.Forms.Shortcut.CtrlF5;
					break;
				case MenuItemType.Custom:
					Shortcut = System.Windows.Forms.Shortcut.None;
					break;
				case MenuItemType.CustomWrite:
					Shortcut = System.Windows.Forms.Shortcut.None;
					break;
				default:
					throw new Exception(menuItemType.ToString() + "neni osetren!");
			}
		}

		/// <summary>
		/// Navazuje akci pro dany item menu
		/// </summary>
		public void SetAction(MenuItemType menuItemType)
		{
			// Nothing is attached when the agenda is null or PrirazovatUdalostMenu is false, so
			// the click chain then runs with no Action. Each call appends a handler, so calling
			// this twice for one type makes the action run twice per click.
			if (parentMenu.Agenda != null && parentMenu.Agenda.PrirazovatUdalostMenu)
			{
				switch (menuItemType)
				{
					case MenuItemType.Add:
						if (parentMenu.SeznamProMenu != null)
							Action += AvItem_AddToGrid_Action;
						break;
					case MenuItemType.Edit:
						// Edit is attached even without a list, because AvItem_EditGrid_Action can
						// run for an AgendaCustomForm with no row selected.
						Action += AvItem_EditGrid_Action;
						break;
					case MenuItemType.Delete:
						if (parentMenu.SeznamProMenu != null)
							Action += AvItem_DeleteFromGrid_Action;
						break;
					case MenuItemType.Print:
						if (parentMenu.SeznamProMenu != null)
							Action += AvItem_PrintGrid_Action;
						break;
					case MenuItemType.PrintHistory:
						if (parentMenu.SeznamProMenu != null)
							Action += AvItem_PrintHistoryGrid_Action;
						break;
					case MenuItemType.Refresh:
						if (parentMenu.SeznamProMenu != null)
							Action += AvItem_RefreshGrid_Action;
						break;
					case MenuItemType.RefreshCriteria:
						if (parentMenu.SeznamProMenu != null)
							Action += AvItem_RefreshCriteriaGrid_Action;
						break;
					case MenuItemType.Custom:
						break;
					case MenuItemType.CustomWrite:
						break;
					default:
						throw new Exception(menuItemType.ToString() + "neni osetren!");
				}
			}
		}

		/// <summary>
		/// Provede nastaveni separatoru pro dany item menu
		/// </summary>
		/// <param name="menuItemType">Vyber enumu</param>
		public void SetSeparator(MenuItemType menuItemType)
		{
			// Only ORs the SEPARATOR bit in and never clears it, so switching a Delete item to
			// another type keeps the separator.
			if (menuItemType == MenuItemType.Delete || menuItemType == MenuItemType.PrintHistory)
			{
				Group |= ItemLocation.SEPARATOR;
			}
		}

		/// <summary>
		/// Nastavi ico file pro dany item menu
		/// </summary>
		/// <param name="agenda">Agenda</param>
		public void SetIcoBase(PraAgenda agenda)
		{
			// Looks for three path markers in turn on the lowercased Picture and keeps the tail
			// from the first match, in its original casing. For example, "C:\App\Images\a.ico"
			// gives "\Images\a.ico". If no marker is found, IcoFile is left unchanged.
			int posIco = agenda.Picture.ToLower().IndexOf("\\images");
			if (posIco == -1) posIco = agenda.Picture.ToLower().IndexOf("\\isprofinimages");
			if (posIco == -1) posIco = agenda.Picture.ToLower().IndexOf("\\edsimages");
			if (posIco > -1)
			{
				string ico = agenda.Picture.Substring(posIco);
				IcoFile = ico;
			}
		}

		/// <summary>
		/// Vlastnost, jenz definuje o objekt s kterym se pracuje v dane agende
		/// </summary>
		/// <value>SmallBaseObject</value>
		public SmallBaseObject Sdc
		{
			get { return sdc; }
			// Assigning recomputes Pravo for the current MenuItemType, so Sdc must be set after
			// the type is final.
			set
			{
				sdc = value;
				SetPravo(MenuItemType, sdc);
			}
		}

		/// <summary>
		/// Nastavi pravo pro dany item menu podle typu (_save, _delete, _load nad sdc.SQLObjectName, u MenuItemType.Custom zadne)
		/// </summary>
		/// <param name="menuItemType">Vyber enumu</param>
		/// <param name="sdc">Objekt</param>
		public void SetPravo(MenuItemType menuItemType, SmallBaseObject sdc)
		{
			// Add, Edit and CustomWrite need the SQLObjectName plus "_save", Delete needs
			// "_delete", and the four print and refresh types need "_load". For example,
			// SQLObjectName "cUtvar" on a Delete item gives "cUtvar_delete". Custom gets null.
			// Every other case dereferences sdc, so a null sdc throws there.
			switch (menuItemType)
			{
				case MenuItemType.Add:
					Pravo = sdc.SQLObjectName + "_save";
					break;
				case MenuItemType.Edit:
					Pravo = sdc.SQLObjectName + "_save";
					break;
				case MenuItemType.Delete:
					Pravo = sdc.SQLObjectName + "_delete";
					break;
				case MenuItemType.Print:
					Pravo = sdc.SQLObjectName + "_load";
					break;
				case MenuItemType.PrintHistory:
					Pravo = sdc.SQLObjectName + "_load";
					break;
				case MenuItemType.Refresh:
					Pravo = sdc.SQLObjectName + "_load";
					break;
				case MenuItemType.RefreshCriteria:
					Pravo = sdc.SQLObjectName + "_load";
					break;
				case MenuItemType.Custom:
					Pravo = null;
					break;
				case MenuItemType.CustomWrite:
					Pravo = sdc.SQLObjectName + "_save";
					break;
				default:
					throw new Exception(menuItemType.ToString() + "neni osetren!");
			}
		}

		/// <summary>
		/// Vlastnost, jenz reprezentuje jmeno aktivniho controlu pro pridat/opravit
		/// </summary>
		/// <value>string</value>
		public string WusrControlProPridatOpravit
		{
			get { return wusrControlProPridatOpravit; }
			set { wusrControlProPridatOpravit = value; }
		}

		#region Vyvolavany metody menu
		public void OnBeforeRightsCheck(object sender, CancelEventArgs e)
		{
			// Each raiser returns at once if the args are already cancelled, so handlers never see
			// a cancelled request.
			if (e.Cancel) { return; }
			if (BeforeRightsCheck != null) BeforeRightsCheck(sender, e);
		}

		public void OnRightsCheck(object sender, CancelEventArgs e)
		{
			if (e.Cancel) { return; }
			if (RightsCheck != null) RightsCheck(sender, e);
		}

		public void OnAfterRightsCheck(object sender, CancelEventArgs e)
		{
			if (e.Cancel) { return; }
			if (AfterRightsCheck != null) AfterRightsCheck(sender, e);
		}

		public void OnBeforeAction(object sender, CancelEventArgs e)
		{
			if (e.Cancel) { return; }
			if (BeforeAction != null) BeforeAction(sender, e);
		}

		public void OnAfterAction(object sender, EventArgs e)
		{
			if (AfterAction != null) AfterAction(sender, e);
		}

		public void OnBeforeShowFormAction(object sender, CancelEventArgs e)
		{
			if (e.Cancel) { return; }
			if (BeforeShowFormAction != null) BeforeShowFormAction(sender, e);
		}

		/// <summary>
		/// Unlike the other raisers, this one does not test e.Cancel on entry. An exception from
		/// any Action handler is reported through UserErrors and not passed on. A handler that sets
		/// Cancel before throwing still stops AfterAction.
		/// </summary>
		public virtual void OnAction(object sender, CancelEventArgs e)
		{
			bool deleteErrors = false;
			if (sender is Item)
				deleteErrors = sender != null && (((Item)sender).ID == "ADD" || ((Item)sender).ID == "EDIT");
			try
			{
				if (Action != null) Action(sender, e);
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
			finally
			{
			}
		}

		public virtual void OnActionWeb(object sender, CancelEventArgs e)
		{
			if (e.Cancel) { return; }
			if (ActionWeb != null) ActionWeb(sender, e);
		}

		#endregion

		#region Provedeni
		/// <summary>
		/// Each stage gets a new CancelEventArgs, so a cancel is read right after its own stage.
		/// AfterAction receives the args from the Action stage, which are never cancelled at that
		/// point.
		/// </summary>
		public void AvItem_OnItemClick(string uid)
		{
			if (parentMenu.Agenda != null)
				parentMenu.Agenda.Operace = ID;
			CancelEventArgs e = new CancelEventArgs(false);
			OnBeforeRightsCheck(this, e);
			if (e.Cancel) return;
			e = new CancelEventArgs(false);
			OnRightsCheck(this, e);
			if (e.Cancel) return;
			e = new CancelEventArgs(false);
			OnAfterRightsCheck(this, e);
			if (e.Cancel) return;
			e = new CancelEventArgs(false);
			OnBeforeAction(this, e);
			if (e.Cancel) return;
			e = new CancelEventArgs(false);
			OnAction(this, e);
			if (e.Cancel) return;
			OnAfterAction(this, e);
		}

		/// <summary>
		/// The OR test is true when the item's flags already contain the tested bit. For example,
		/// flags Urad|GRC against a GRC database leave the value unchanged, so the check returns.
		/// On a disallowed GRC database it returns without cancelling. A type with no case cancels
		/// without a message. DatabaseType is queried on every click.
		/// </summary>
		public void AvItem_DatabaseTypeAccessCheck(object sender, CancelEventArgs e)
		{
			//Ignorovat kontrolu
			if (this.DatabaseTypeAccess == (this.DatabaseTypeAccess | DatabaseTypeAccess.Ignorovat))
				return;

			//Zjistit jakou databazi mame
			DatabaseTypeAccess databaseTypeAccess = DatabaseType();

			//Vse povoleno
			if (this.DatabaseTypeAccess == (this.DatabaseTypeAccess | databaseTypeAccess))
				return;

			switch (databaseTypeAccess)
			{
				case DatabaseTypeAccess.Urad:
					MessageBox.Show("Tuto funkci není možné použít na úřadové databázi!", "Upozornění", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Information);
					break;
				case DatabaseTypeAccess.Reditelstvi:
					MessageBox.Show("Tuto funkci není možné použít na ředitelské databázi!", "Upozornění", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Information);
					break;
				case DatabaseTypeAccess.UFDR:
					MessageBox.Show("Tuto funkci není možné použít na databázi UFDŘ!", "Upozornění", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Information);
					break;
				case DatabaseTypeAccess.GRC:
					return;
			}

			e.Cancel = true;
		}

		/// <summary>
		/// Runs after the database type check even when that check has cancelled, because a
		/// multicast delegate calls every subscriber. An empty Pravo skips the check.
		/// </summary>
		public void AvItem_RightsCheck(object sender, CancelEventArgs e)
		{			
			if (this.Pravo == "") return;
			if (!IsAccessExecuteWithMessage(this.Pravo))
				e.Cancel = true;
		}

		/// <summary>
		/// Shows the refusal message itself, so callers only need to cancel.
		/// </summary>
		public bool IsAccessExecuteWithMessage(string polozka)
		{
			if (!Session.Current.Rights.IsAccessExecute(polozka))
			{
				MessageBox.Show("Přístup k funkci odmítnut.", "Info", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Stop);
				return false;
			}
			else
			{
				return true;
			}
		}

		private IDetailForm vytvorAvFormBasedOnUserControl()
		{
			IDetailForm form = null;
			form = VytvorFormZTypu(parentMenu.Agenda, parentMenu.Form_type);
			return form;
		}

		/// <summary>
		/// Prefers a constructor taking the agenda and falls back to a parameterless one when none
		/// exists. The cast throws if the created type does not implement IDetailForm.
		/// </summary>
		public static IDetailForm VytvorFormZTypu(PraAgenda ag, Type t_form)
		{
			IDetailForm form = null;
			try
			{
				//Kontrola existence konstruktoru
				form = (IDetailForm)Activator.CreateInstance(t_form, ag);
			}
			catch (System.MissingMethodException)
			{
				form = (IDetailForm)Activator.CreateInstance(t_form);
			}
			return form;
		}

	    /// <summary>
	    /// The form's NactiDoTextBoxuNewBusiness is attached to BeforeShowFormAction only for this
	    /// raise and then removed, so later clicks do not call into a form from an earlier click.
	    /// Unlike edit, the stage runs before Nacti(null, null) loads the empty form.
	    /// </summary>
	    public void AvItem_AddToGrid_Action(object sender, CancelEventArgs e)
		{
			IDetailForm detailForm = vytvorAvFormBasedOnUserControl();
			detailForm.NadpisNadForm = parentMenu.Agenda.Label + " - zadání nového";
			detailForm.RefreshObject = parentMenu.SeznamProMenu;
			detailForm.ItemType = MenuItemType.Add;
			if (detailForm == null)
			{
				e.Cancel = true;
				throw new Exception("Predany formular " + detailForm.ToString() + " musi implementovat interface CYVETO.WinControls.Interfaces.IDetailForm!");
			}

			BeforeShowFormAction += detailForm.NactiDoTextBoxuNewBusiness;
			OnBeforeShowFormAction(this, e);
			BeforeShowFormAction -= detailForm.NactiDoTextBoxuNewBusiness;
			if (e.Cancel) { return; }

			detailForm.Nacti(null, null);
			detailForm.ShowAsForm(parentMenu.Agenda);
		}

		/// <summary>
		/// The test reads parentMenu.SeznamProMenu rather than its argument; the callers shown pass
		/// that same list. A negative row number or a null current row counts as no selection.
		/// </summary>
		public bool IsSelectedRow(ISeznamProMenu grid)
		{
			if (parentMenu.SeznamProMenu.CurrentRowNumber < 0 || parentMenu.SeznamProMenu.CurrentDataRow == null)
			{
				MessageBox.Show("Nebyl vybrán žádný záznam!", parentMenu.Agenda.Label, CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Information);
				return false;
			}
			else
				return true;
		}

		public void AvItem_EditGrid_Action(object sender, CancelEventArgs e)
		{
			// An AgendaCustomForm skips the row check and, when it has no list, is loaded with
			// Nacti(null, null).
			if (!(parentMenu.Agenda is AgendaCustomForm))
			{
				if (!IsSelectedRow(parentMenu.SeznamProMenu))
				{
					e.Cancel = true;
					return;
				}
			}
			IDetailForm detailForm = vytvorAvFormBasedOnUserControl();
			if (detailForm == null)
			{
				e.Cancel = true;
				throw new Exception("Predany formular " + detailForm.ToString() + " musi implementovat interface CYVETO.WinControls.Interfaces.IDetailForm!");
			}

			detailForm.NadpisNadForm = parentMenu.Agenda.Label + " - oprava ";
			detailForm.RefreshObject = parentMenu.SeznamProMenu;
			detailForm.ItemType = MenuItemType.Edit;
			// Loads the form from the current row's "id" before BeforeShowFormAction, so handlers
			// of that stage see the loaded form.
			if (parentMenu.SeznamProMenu != null)
				detailForm.Nacti(parentMenu.SeznamProMenu.CurrentDataRow["id"].ToString(), parentMenu.SeznamProMenu.CurrentDataRow);
			else
				detailForm.Nacti(null, null);

			OnBeforeShowFormAction(this, e);
			if (e.Cancel) { return; }
			detailForm.ShowAsForm(parentMenu.Agenda);
		}

		public bool SureDelete()
		{
			if (MessageBox.Show("Opravdu si přejete smazat tento záznam?"
				, parentMenu.Agenda.Label
				, CYVETOMessageBoxButtons.YesNo
				, CYVETOMessageBoxIcon.Question) != CYVETODialogResult.Yes)
				return false;

			return true;
		}

		/// <summary>
		/// With multi-select on, every delete goes to the bulk path, which always asks for
		/// confirmation.
		/// </summary>
		public void AvItem_DeleteFromGrid_Action(object sender, CancelEventArgs e)
		{
			if (isSeznamMultiSelect)
			{
				AvItem_MultiDeleteFromGrid_Action(sender, e);
			}
			else
			{
				if (IsSelectedRow(parentMenu.SeznamProMenu))
				{
					// A row whose id is DBNull cannot be deleted and only shows a message;
					// e.Cancel stays false here.
					if (parentMenu.SeznamProMenu.CurrentDataRow["id"] != DBNull.Value)
					{
						if (UseSureDeleteQuestion && !SureDelete())
						{
							e.Cancel = true;
						}
						else
						{
							//Nastavim cekaci okno
							string cekaciOkno = CekaciOkno.NahodOkno("Probíhá mazání záznamu...");
							try
							{
								if (Sdc != null)
								{
									// The object is reloaded through the Sdc property, so Pravo is
									// recomputed from the loaded object's SQLObjectName before the
									// delete.
									Sdc = Sdc.ClientLoad(parentMenu.SeznamProMenu.CurrentDataRow["id"].ToString());
									if (Sdc is SmallHistoricObject)
									{
										try
										{
											((SmallHistoricObject)Sdc).ClientDelete(parentMenu.SeznamProMenu.CurrentDataRow["id"].ToString());
										}
										catch (Exception ex)
										{
											// For historic objects, a failure whose message
											// contains "deleted" is retried as a hard delete. Any
											// other failure is rethrown to the outer catch, which
											// reports it.
											if (ex.Message.IndexOf("deleted") > -1)
											{
												try
												{
													((SmallHistoricObject)Sdc).ClientHardDelete(parentMenu.SeznamProMenu.CurrentDataRow["id"].ToString());
												}
												catch (Exception exFin)
												{
													e.Cancel = true;
													CYVETOErrors.UserErrors(exFin, Session.Current.ID, Session.Current.LoginName);
												}
											}
											else
											{
												e.Cancel = true;
												CekaciOkno.ShodOkno(cekaciOkno);
												throw ex;
											}
										}
									}
									else
										Sdc.ClientDelete(parentMenu.SeznamProMenu.CurrentDataRow["id"].ToString());
								}
								// The list is reloaded even when Sdc is null and nothing was
								// deleted.
								parentMenu.SeznamProMenu.RefreshDataset();
							}
							catch (Exception ex)
							{
								e.Cancel = true;
								CekaciOkno.ShodOkno(cekaciOkno);
								CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
							}
							finally
							{
								// Resets the flag after each single delete, so turning the
								// question off covers only the next delete.
								UseSureDeleteQuestion = true;
								CekaciOkno.ShodOkno(cekaciOkno);
							}
						}
					}
					else
					{
						MessageBox.Show("Tento záznam nelze smazat.", "Info", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Stop);
					}
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Deletes each row in turn: a historic object is hard-deleted, any other object gets a
		/// normal delete. A failing row is recorded in the returned collection and the loop
		/// continues. The sdc parameter is replaced by each loaded object, so each load runs on the
		/// object from the row before.
		/// </summary>
		private ExceptionCollection multiDeleteRows(DataTable dt, SmallBaseObject sdc)
		{
			ExceptionCollection ec = new ExceptionCollection();

			string id = "";
			foreach (DataRow row in dt.Rows)
			{
				try
				{
					id = row["id"].ToString();
					sdc = sdc.ClientLoad(id);
					if (sdc is SmallHistoricObject)
						((SmallHistoricObject)sdc).ClientHardDelete(id);
					else
						sdc.ClientDelete(id);
				}
				catch (Exception ex)
				{
					string GRCPopis = "";
					if (GetRowHashCode != null)
						GRCPopis = GetRowHashCode(this, row);
					else
						GRCPopis = "Zaznam: id " + row["id"].ToString();
					HromadnaZmenaException hzex = new HromadnaZmenaException(GRCPopis, new InvisibleException(CYVETOError.GetExceptionMessageCYVETOPopis(ex)), sdc.SessionId);
					ec.Add(hzex);
				}
			}
			return ec;
		}

		public void AvItem_MultiDeleteFromGrid_Action(object sender, CancelEventArgs e)
		{

			if (!IsSelectedRow(parentMenu.SeznamProMenu))
			{
				e.Cancel = true;
			}
			else
			{
				DataTable dt = parentMenu.SeznamProMenu.GetSelectedRows();
				int celkemRecords = dt.Rows.Count;
				// With more than one selected row, the question includes the count; for example, 3
				// rows give "(celkem: 3)".
				string dotaz = (celkemRecords > 1) ? ("Opravdu si přejete smazat všechny označené záznamy? (celkem: " + celkemRecords.ToString() + ")") : "Opravdu si přejete smazat tento záznam?";

				if (MessageBox.Show(dotaz, parentMenu.Agenda.Label, CYVETOMessageBoxButtons.YesNo, CYVETOMessageBoxIcon.Question) != CYVETODialogResult.Yes)
				{
					e.Cancel = true;
				}
				else
				{
					//Nastavim cekaci okno
					string cekaciOkno = CekaciOkno.NahodOkno("Probíhá mazání záznamů...");
					try
					{
						try
						{
							// If the bulk delete throws, the error is reported, the list is
							// reloaded to show whatever rows remain, and the method returns. The
							// finally block still runs.
							AvMenuFunctions.DeleteDataTable(dt, Sdc);
						}
						catch (Exception ex)
						{
							e.Cancel = true;
							CekaciOkno.ShodOkno(cekaciOkno);
							CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
							parentMenu.SeznamProMenu.RefreshDataset();
							CekaciOkno.ShodOkno(cekaciOkno);
							return;
						}

						parentMenu.SeznamProMenu.RefreshDataset();
					}
					catch (Exception ex)
					{
						e.Cancel = true;
						CekaciOkno.ShodOkno(cekaciOkno);
						CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
						parentMenu.SeznamProMenu.RefreshDataset();
					}
					finally
					{
						CekaciOkno.ShodOkno(cekaciOkno);
					}
				}
			}
		}


		public void AvItem_PrintGrid_Action(object sender, CancelEventArgs e)
		{
			//Nastavim cekaci okno
			string cekaciOkno = CekaciOkno.NahodOkno("Probíhá tisk...");
			try
			{
				// Prints only when the list has rows. The report gets a Copy of the DataTable, so
				// the report and the grid do not share one table.
				if (parentMenu.SeznamProMenu.GetDataTable().Rows.Count > 0)
				{
					ShowReport.ReportGrid(parentMenu.SeznamProMenu, parentMenu.Agenda, "General.rpt", true, false, true, true, parentMenu.SeznamProMenu.GetDataTable().Copy(), true, null, jmenoSestavy, null, popisSestavy, null, null);
				}
			}
			catch (Exception ex)
			{
				CekaciOkno.ShodOkno(cekaciOkno);
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
			finally
			{
				CekaciOkno.ShodOkno(cekaciOkno);
			}
		}

		public void AvItem_PrintHistoryGrid_Action(object sender, CancelEventArgs e)
		{
			//Nastavim cekaci okno
			string cekaciOkno = CekaciOkno.NahodOkno("Probíhá tisk...");
			try
			{
				// An agenda without IUniqueColumns raises an exception that the catch below
				// reports to the user.
				if (!(parentMenu.Agenda is IUniqueColumns))
				{
					e.Cancel = true;
					CekaciOkno.ShodOkno(cekaciOkno);
					throw new Exception("Agenda neimplementuje IUniqueColumns");
				}
				string uniqueColumns = ((IUniqueColumns)parentMenu.Agenda).GetUniqueColumns();
				string sql_name = parentMenu.SeznamProMenu.ObjektProLoad.SQLObjectName;
				// The object name comes from the list's load object unless Sdc is set, in which
				// case Sdc wins.
				if (Sdc != null) sql_name = Sdc.SQLObjectName;
				if (parentMenu.SeznamProMenu.GetDataTable().Rows.Count > 0)
				{
					// History is printed only when historyObject is true and a row is selected,
					// using that row's "id".
					if (historyObject)
					{
						if (!IsSelectedRow(parentMenu.SeznamProMenu))
						{
							e.Cancel = true;
							CekaciOkno.ShodOkno(cekaciOkno);
							return;
						}
						ShowReport.TiskHistorie(parentMenu.Agenda
							, "cHistoryShow"
							, sql_name
							, uniqueColumns
							, parentMenu.SeznamProMenu.CurrentDataRow["id"].ToString()
							, nazevObjektu);
					}
				}
			}
			catch (Exception ex)
			{
				CekaciOkno.ShodOkno(cekaciOkno);
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
			finally
			{
				CekaciOkno.ShodOkno(cekaciOkno);
			}
		}

		public void AvItem_RefreshGrid_Action(object sender, CancelEventArgs e)
		{
			parentMenu.SeznamProMenu.RefreshDataset();
		}

		public void AvItem_RefreshCriteriaGrid_Action(object sender, CancelEventArgs e)
		{
			try
			{
				// Errors from the reload are reported rather than thrown, unlike the plain refresh
				// above.
				parentMenu.SeznamProMenu.RefreshDataset(-1);
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}

		#endregion

		#region Pomocne metody
		/// <summary>
		/// Reads the first cUtvar row matching the where clause, then loads its cUzel and maps
		/// typUzlu: "U", "R", "C" and "M" map to Urad, Reditelstvi, GRC and UFDR. Any other value
		/// throws. An empty result throws when Rows[0] is read.
		/// </summary>
		public static DatabaseTypeAccess DatabaseType()
		{
			Hashtable databaseTypeTable = new Hashtable();
			databaseTypeTable.Add("where", " U.cUtvar_id is null ");
			DataTable tableDatabase = cBaseDataCommunication.VratTabulkuZSQL(null, "cUtvar", Session.Current.ID, null, databaseTypeTable);
			tableDatabase = cBaseDataCommunication.VratTabulkuZSQL(tableDatabase.Rows[0]["cUzel_id"].ToString()
				, "cUzel", Session.Current.ID, null, null);
			string typ = tableDatabase.Rows[0]["typUzlu"].ToString();

			switch (typ)
			{
				case "U":
					return DatabaseTypeAccess.Urad;
				case "R":
					return DatabaseTypeAccess.Reditelstvi;
				case "C":
					return DatabaseTypeAccess.GRC;
				case "M":
					return DatabaseTypeAccess.UFDR;
				default:
					throw new Exception("Chyba rootoveho uzlu");
			}
		}

		/// <summary>
		/// Runs the same two lookups as DatabaseType but returns true only for typUzlu "M", which
		/// DatabaseType maps to UFDR. Any other type shows a message and returns false.
		/// </summary>
		public static bool IsUFDRWithMessage()
		{
			Hashtable databaseTypeTable = new Hashtable();
			databaseTypeTable.Add("where", " U.cUtvar_id is null ");
			DataTable tableDatabase = cBaseDataCommunication.VratTabulkuZSQL(null, "cUtvar", Session.Current.ID, null, databaseTypeTable);
			tableDatabase = cBaseDataCommunication.VratTabulkuZSQL(tableDatabase.Rows[0]["cUzel_id"].ToString()
				, "cUzel", Session.Current.ID, null, null);
			string typ = tableDatabase.Rows[0]["typUzlu"].ToString();
			if (typ != "M")
			{
				MessageBox.Show("Tuto funkci je mozne provest pouze na databazi UFDŘ!", "Upozornění", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Information);
				return false;
			}
			else
			{
				return true;
			}
		}
		#endregion
	}
}
