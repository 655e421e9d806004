using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Výběr agendy ke spuštění: agendy katalogu, ke kterým má uživatel přístup. Okno se po zavření jen skryje, dokud
	/// MuzesSeDisposnout nedovolí jeho uvolnění (hlavní okno jej drží pro další otevření).
	/// </summary>
	public class frmSeznamAgend : AvForm
	{
		private readonly AvSeznamAgend seznam = new AvSeznamAgend();
		private readonly AvButton btnOK = new AvButton();
		private readonly AvButton btnZrus = new AvButton();
		private AvSeznamAgend.Item selectedItem;
		private AvSeznamAgend.Item onlyOneItem;
		private bool muzesSeDisposnout = true;

		public frmSeznamAgend()
		{
			Text = "Otevřít agendu";
			StartPosition = FormStartPosition.CenterParent;
			Size = new Size(560, 420);
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;

			Panel dole = new Panel();
			dole.Dock = DockStyle.Bottom;
			dole.Height = 36;
			btnOK.Text = "Otevřít";
			btnOK.UID = "btnOK";
			btnOK.SetBounds(350, 6, 90, 24);
			btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnOK.Click += delegate { vyber(); };
			btnZrus.Text = "Zrušit";
			btnZrus.UID = "btnZrus";
			btnZrus.DialogResult = DialogResult.Cancel;
			btnZrus.SetBounds(450, 6, 90, 24);
			btnZrus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			dole.Controls.Add(btnOK);
			dole.Controls.Add(btnZrus);
			seznam.Dock = DockStyle.Fill;
			seznam.AgendaVybrana += delegate { vyber(); };
			Controls.Add(seznam);
			Controls.Add(dole);
			AcceptButton = btnOK;
			CancelButton = btnZrus;
		}

		/// <summary>Okno se smí při zavření uvolnit (jinak se jen skryje).</summary>
		public bool MuzesSeDisposnout
		{
			get { return muzesSeDisposnout; }
			set { muzesSeDisposnout = value; }
		}

		/// <summary>Naplní seznam agendami katalogu, ke kterým má uživatel přístup.</summary>
		public void NastavSiCoPotrebujes()
		{
			selectedItem = null;
			List<AvSeznamAgend.Item> povolene = new List<AvSeznamAgend.Item>();
			foreach (AvSeznamAgend.Item it in AvSeznamDefinovanychAgend.VratDefiniceAgend())
				if (Session.Current.Rights == null || !Session.Current.Rights.IsAccessDeny(it.ID))
					povolene.Add(it);
			onlyOneItem = povolene.Count == 1 ? povolene[0] : null;
			seznam.NaplnSe(povolene.ToArray());
		}

		/// <summary>Jediná dostupná agenda (null, když jich je víc nebo žádná).</summary>
		public AvSeznamAgend.Item OnlyOneItem { get { return onlyOneItem; } }

		/// <summary>Agenda vybraná uživatelem (null: zrušeno).</summary>
		public AvSeznamAgend.Item SelectedItem { get { return selectedItem; } }

		private void vyber()
		{
			selectedItem = seznam.SelectedItem;
			if (selectedItem == null) return;
			DialogResult = DialogResult.OK;
			Close();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (DialogResult != DialogResult.OK) selectedItem = null;
			if (!muzesSeDisposnout && e.CloseReason == CloseReason.UserClosing && !Modal)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}
	}
}
