/*
 * Combines a text box and a narrow "..." button into one user control. The control's Text is the
 * text box's text, and its TextChanged follows the inner box. A button press is raised again as
 * ButtonClick, with the composite control as sender. Security settings go to the inner text box,
 * and the button is enabled only while access is Zapis.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Security;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Textové pole s tlačítkem "..." (výběr souboru, adresáře apod.); stisk tlačítka vyvolá ButtonClick.
	/// </summary>
	public class AvTextBox3Point : AvUserControl, ISecurityWinControl
	{
		private readonly AvTextBox txt = new AvTextBox();
		private readonly AvButton btn = new AvButton();

		public event EventHandler ButtonClick;

		public AvTextBox3Point()
		{
			txt.Dock = DockStyle.Fill;
			txt.TextChanged += delegate(object s, EventArgs e) { OnTextChanged(e); };
			btn.Text = "...";
			btn.Dock = DockStyle.Right;
			btn.Width = 24;
			btn.TabStop = false;
			btn.Click += delegate(object s, EventArgs e) { if (ButtonClick != null) ButtonClick(this, e); };
			// The text box is added first, so the right-docked button is laid out before it and
			// Fill takes the width that is left.
			Controls.Add(txt);
			Controls.Add(btn);
			Height = txt.Height;
		}

		[Browsable(true)]
		public override string Text
		{
			get { return txt.Text; }
			set { txt.Text = value; }
		}

		/// <summary>Údaj nastavovaný návrhářem formuláře (prvek jej nepoužívá).</summary>
		[DefaultValue(null)]
		public object Pokus { get; set; }

		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; txt.Enabled = value; btn.Enabled = value; }
		}

		#region ISecurityWinControl
		public string GuidProPravo { get { return txt.GuidProPravo; } set { txt.GuidProPravo = value; } }
		public ConditionList CondList { get { return txt.CondList; } set { txt.CondList = value; } }
		public Pristupnosti Pristup
		{
			get { return txt.Pristup; }
			set { txt.Pristup = value; btn.Enabled = value == Pristupnosti.Zapis; }
		}
		public void RefreshSecurityStatus()
		{
			txt.RefreshSecurityStatus();
			btn.Enabled = txt.Pristup == Pristupnosti.Zapis;
		}
		#endregion
	}
}
