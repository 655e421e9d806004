/*
 * Shows the running agendas as a docked side or top strip: an "open agenda" button raises
 * OnOtevriSeznamAgend, and below it each AddItem puts one SpustenaAgenda item into a scrolling
 * panel. Two collections must stay in step: polozky holds the items in the order they were added,
 * and definice maps each item's ID to its agenda definition. Items report selection and close
 * requests back through handlers that re-raise them as this control's own events. An item shows
 * itself as building from AddItem until AgendaJeHotova is called. prerovnej lays the items out
 * again after a dock change, a resize, an icon-size switch, or an add or remove.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Seznam spuštěných agend v hlavním okně: tlačítko pro otevření další agendy a pod ním jedna položka
	/// (SpustenaAgenda) za každou spuštěnou agendu. Lze jej skrýt, umístit ke kterémukoli okraji a přepnout velikost ikon.
	/// </summary>
	public class SeznamSpustenychAgend : UserControl, ISeznamSpustenychAgend
	{
		/// <summary>
		/// prerovnej picks one of these pairs by velkeIkony. Docked left or right, the control
		/// becomes the chosen width plus 10 wide. Docked top or bottom, it becomes the chosen
		/// height plus the button height plus 8 high.
		/// </summary>
		private const int sirkaVelkeIkony = 90;
		private const int sirkaMaleIkony = 150;
		private const int vyskaVelkeIkony = 70;
		private const int vyskaMaleIkony = 26;

		private readonly panelSpusteneAgendy panel = new panelSpusteneAgendy();
		private readonly AvButton btnOtevrit = new AvButton();
		/// <summary>Položky v pořadí spuštění.</summary>
		private readonly ArrayList polozky = new ArrayList();
		/// <summary>Definice agend podle ID.</summary>
		private readonly Hashtable definice = new Hashtable();
		/// <summary>
		/// Only a stored flag; visibility itself changes only through SkryjSe and ZobrazSe.
		/// </summary>
		private bool jeSchovan = false;
		private bool velkeIkony = true;

		public event OtevriSeznamAgendDelegate OnOtevriSeznamAgend;
		public event AgendaClickDelegate OnSelectEvent;
		public event EventHandler ZavriAgendu;
		public event EventHandler ProbehloZobrazeniSkryti;

		public SeznamSpustenychAgend()
		{
			panel.Dock = DockStyle.Fill;
			panel.AutoScroll = true;
			btnOtevrit.Text = "Otevřít agendu...";
			btnOtevrit.UID = "btnOtevritAgendu";
			btnOtevrit.Dock = DockStyle.Top;
			btnOtevrit.Height = 28;
			btnOtevrit.Click += delegate { if (OnOtevriSeznamAgend != null) OnOtevriSeznamAgend(); };
			// The panel is added before the button because WinForms docks from the end of the
			// collection backwards. The Top-docked button therefore takes its strip first, and the
			// Fill panel gets the remaining space.
			Controls.Add(panel);
			Controls.Add(btnOtevrit);
			Dock = DockStyle.Left;
			// Matches what prerovnej sets for large icons on the left, the state the control
			// starts in.
			Width = sirkaVelkeIkony + 10;
			DockChanged += delegate { prerovnej(); };
			Resize += delegate { prerovnej(); };
		}

		#region vlastnosti
		public bool JeSkryvatelny { get { return true; } }
		public bool JeUmistitelnyNahoreDoleVpravoVlevo { get { return true; } }
		public bool MaVelkemMaleIkony { get { return true; } }
		public bool JsemCtrlUmistVMDICtrl { get { return true; } }

		/// <summary>
		/// Seznam se schovává (je skrytý, dokud si jej uživatel nezobrazí).
		/// </summary>
		public bool JeSchovan
		{
			get { return jeSchovan; }
			set { jeSchovan = value; }
		}

		public bool JsouZobrazenyVelkeIkony
		{
			get { return velkeIkony; }
			set
			{
				velkeIkony = value;
				// Existing items are switched here; items added later pick up velkeIkony in
				// AddItem.
				foreach (SpustenaAgendaBase sa in polozky)
					sa.LargeIcon = value;
				prerovnej();
			}
		}

		public int Count { get { return polozky.Count; } }

		/// <summary>
		/// Definice vybraných (aktivních) agend.
		/// </summary>
		public IDefiniceAgendy[] SelectedItems
		{
			get
			{
				ArrayList vybrane = new ArrayList();
				foreach (SpustenaAgendaBase sa in polozky)
					if (sa.Selected && definice[sa.ID] != null)
						vybrane.Add(definice[sa.ID]);
				return (IDefiniceAgendy[])vybrane.ToArray(typeof(IDefiniceAgendy));
			}
		}
		#endregion

		#region metody
		/// <summary>
		/// Umístí seznam do hlavního okna.
		/// </summary>
		public void ZapojSeDoObehu(CYVETO.Client.MainMdiContainer hlavniOkno)
		{
			hlavniOkno.UmistiDoCtrlProSpusteneAgendy(this);
		}

		public void NastavDefault()
		{
			Dock = DockStyle.Left;
			// Setting the property instead of the field also resizes the items and lays them out
			// again; ZobrazSe then raises ProbehloZobrazeniSkryti.
			JsouZobrazenyVelkeIkony = true;
			jeSchovan = false;
			ZobrazSe();
		}

		public void AddItem(IDefiniceAgendy agenda)
		{
			// A null agenda or an ID already in the list is ignored, so the first item for that ID
			// stays and no duplicate is made.
			if (agenda == null || najdi(agenda.ID) != null) return;
			SpustenaAgenda sa = new SpustenaAgenda(agenda);
			sa.LargeIcon = velkeIkony;
			sa.SelectEvent += new StringClickDelegate(polozka_SelectEvent);
			sa.ZavriMe += new EventHandler(polozka_ZavriMe);
			// definice and polozky are filled together; RemoveItem clears both under the same ID.
			definice[agenda.ID] = agenda;
			polozky.Add(sa);
			panel.Controls.Add(sa);
			// The item stays marked as building until AgendaJeHotova is called for its ID.
			sa.NastavProbihaSestaveniAgendy(true);
			prerovnej();
		}

		public void RemoveItem(string uid)
		{
			SpustenaAgendaBase sa = najdi(uid);
			if (sa == null) return;
			polozky.Remove(sa);
			definice.Remove(uid);
			panel.Controls.Remove(sa);
			// The item gives up its own objects before it is disposed; an unknown uid returned
			// earlier without touching anything.
			sa.OdstranSiObjekty();
			sa.Dispose();
			prerovnej();
		}

		/// <summary>
		/// Označí agendu jako vybranou; se zrusitOstatni zruší výběr ostatních.
		/// </summary>
		public void SelectItem(string uid, bool zrusitOstatni)
		{
			// If zrusitOstatni is true, every non-matching item is deselected even when uid
			// matches none. If it is false, only the matching item changes.
			foreach (SpustenaAgendaBase sa in polozky)
			{
				if (sa.ID == uid)
					sa.Selected = true;
				else if (zrusitOstatni)
					sa.Selected = false;
			}
		}

		public void UnSelectItem(string uid)
		{
			SpustenaAgendaBase sa = najdi(uid);
			if (sa != null) sa.Selected = false;
		}

		public void AgendaJeHotova(string uid)
		{
			SpustenaAgendaBase sa = najdi(uid);
			if (sa != null) sa.NastavProbihaSestaveniAgendy(false);
		}

		public void NastavNacitaniProAgendu(string uid, bool probihaNacitaniDat)
		{
			SpustenaAgendaBase sa = najdi(uid);
			if (sa != null) sa.NastavProbihaNacitaniDat(probihaNacitaniDat);
		}

		/// <summary>
		/// ID agend v pořadí, v jakém jsou v seznamu.
		/// </summary>
		public string[] VratIDSerazenychAgend()
		{
			string[] ids = new string[polozky.Count];
			for (int i = 0; i < polozky.Count; i++)
				ids[i] = ((SpustenaAgendaBase)polozky[i]).ID;
			return ids;
		}

		public void SkryjSe()
		{
			Visible = false;
			// Raised on every call, even when Visible already had that value.
			if (ProbehloZobrazeniSkryti != null) ProbehloZobrazeniSkryti(this, EventArgs.Empty);
		}

		public void ZobrazSe()
		{
			Visible = true;
			if (ProbehloZobrazeniSkryti != null) ProbehloZobrazeniSkryti(this, EventArgs.Empty);
		}
		#endregion

		#region pomocne
		private SpustenaAgendaBase najdi(string uid)
		{
			// Returns the first match; AddItem's duplicate check keeps IDs unique.
			foreach (SpustenaAgendaBase sa in polozky)
				if (sa.ID == uid) return sa;
			return null;
		}

		private void polozka_SelectEvent(string id)
		{
			if (OnSelectEvent != null)
				OnSelectEvent(id, (IDefiniceAgendy)definice[id]);
		}

		private void polozka_ZavriMe(object sender, EventArgs e)
		{
			// The sender is the closing item itself, passed on unchanged.
			if (ZavriAgendu != null) ZavriAgendu(sender, e);
		}

		/// <summary>
		/// Rozmístí položky pod sebe (seznam vlevo/vpravo) nebo vedle sebe (nahoře/dole).
		/// </summary>
		private void prerovnej()
		{
			// Left, Right, Fill and None all lay the items out vertically.
			bool vodorovne = Dock == DockStyle.Top || Dock == DockStyle.Bottom;
			int sirka = velkeIkony ? sirkaVelkeIkony : sirkaMaleIkony;
			int vyska = velkeIkony ? vyskaVelkeIkony : vyskaMaleIkony;
			// Only the cross-axis size is set; the other dimension comes from docking.
			if (vodorovne)
				Height = vyska + btnOtevrit.Height + 8;
			else
				Width = sirka + 10;
			panel.NastavSmerGradientu(Dock);
			// Items start 2 px in, with a 2 px gap between them. Vertically with large icons,
			// three items land at y = 2, 74 and 146, because each step adds 70 + 2.
			int pozice = 2;
			foreach (SpustenaAgendaBase sa in polozky)
			{
				sa.NastavSmerGradientu(Dock);
				if (vodorovne)
				{
					sa.SetBounds(pozice, 2, sa.VratPreferovanouSirku(sirka), vyska);
					// The step uses the width the item actually took, so horizontal items may
					// differ in width.
					pozice += sa.Width + 2;
				}
				else
				{
					// Vertical items span the panel's client width minus 2 px on each side.
					sa.SetBounds(2, pozice, panel.ClientSize.Width - 4, vyska);
					pozice += vyska + 2;
				}
			}
		}
		#endregion
	}
}
