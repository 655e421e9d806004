/*
 * Edits a validity period with two date boxes, laid out side by side or one under the other, plus
 * an optional check box that switches the end date off. Od and Do read and write the date boxes
 * directly. Unticking the box clears Do to DBDateTime.Null and disables it, and setting Do while
 * the box is shown ticks it exactly when the value is not null. rozmisti repositions everything at
 * construction, on resize and whenever Horizontalne or ShowCheckBox changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Platnost od–do: dvě datumová pole (vedle sebe, nebo pod sebou). S ShowCheckBox lze datum "do" vypnout
	/// (platnost bez konce). Platné je, když "od" není po "do".
	/// </summary>
	public class AvPlatnost : AvUserControl
	{
		private readonly Label lblOd = new Label();
		private readonly Label lblDo = new Label();
		private readonly AvTextBoxDatum txtOd = new AvTextBoxDatum();
		private readonly AvTextBoxDatum txtDo = new AvTextBoxDatum();
		private readonly CheckBox chkDo = new CheckBox();
		private bool horizontalne;
		private bool showCheckBox;

		public AvPlatnost()
		{
			lblOd.Text = "Platnost od:";
			lblDo.Text = "do:";
			lblOd.AutoSize = lblDo.AutoSize = true;
			chkDo.AutoSize = true;
			// The check box starts ticked and hidden, so without ShowCheckBox the end date always
			// stays editable.
			chkDo.Checked = true;
			chkDo.Visible = false;
			// Unticking means no end date: the box is disabled and emptied so Do reads as null;
			// ticking again only re-enables it and leaves it empty.
			chkDo.CheckedChanged += delegate { txtDo.Enabled = chkDo.Checked; if (!chkDo.Checked) txtDo.Datum = DBDateTime.Null; };
			Controls.AddRange(new Control[] { lblOd, txtOd, lblDo, chkDo, txtDo });
			Size = new Size(200, 48);
			Resize += delegate { rozmisti(); };
			rozmisti();
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DBDateTime Od { get { return txtOd.Datum; } set { txtOd.Datum = value; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DBDateTime Do
		{
			get { return txtDo.Datum; }
			// Keeps the check box in step with the value while it is shown; a null value unticks
			// it, and through CheckedChanged that also disables the end box.
			set { txtDo.Datum = value; if (showCheckBox) chkDo.Checked = !value.IsNull; }
		}

		/// <summary>Pole vedle sebe (jinak pod sebou).</summary>
		[DefaultValue(false)]
		public bool Horizontalne { get { return horizontalne; } set { horizontalne = value; rozmisti(); } }

		/// <summary>Datum "do" lze vypnout zaškrtávacím polem.</summary>
		[DefaultValue(false)]
		public bool ShowCheckBox { get { return showCheckBox; } set { showCheckBox = value; chkDo.Visible = value; rozmisti(); } }

		[DefaultValue(null)]
		public string GuidProPravoOD { get { return txtOd.GuidProPravo; } set { txtOd.GuidProPravo = value; } }

		[DefaultValue(null)]
		public string GuidProPravoDO { get { return txtDo.GuidProPravo; } set { txtDo.GuidProPravo = value; } }

		[DefaultValue(false)]
		public bool NenastavovatNahodnouHodnotu
		{
			// The getter reads only the start box; the setter keeps both boxes the same.
			get { return txtOd.NenastavovatNahodnouHodnotu; }
			set { txtOd.NenastavovatNahodnouHodnotu = value; txtDo.NenastavovatNahodnouHodnotu = value; }
		}

		/// <summary>Od není po Do (a obě pole mají platné datum, jsou-li vyplněna).</summary>
		public bool IsValid()
		{
			// Both boxes must first accept their own input; an empty start or end counts as
			// open-ended and passes, and equal dates pass, e.g. from 1.1. to 1.1.
			if (!txtOd.IsValid() || !txtDo.IsValid()) return false;
			return Od.IsNull || Do.IsNull || Od.ToDateTime() <= Do.ToDateTime();
		}

		private void rozmisti()
		{
			// Fixed geometry: each label sits at x, its box 75 px further right and 90 px wide.
			// Side by side, the end pair starts 8 px after the start box; stacked, it moves down
			// one box height plus 4 px.
			int w = 90, h = txtOd.Height, x = 0, y = 0;
			lblOd.Location = new Point(x, y + 3);
			txtOd.SetBounds(x + 75, y, w, h);
			if (horizontalne) { x = txtOd.Right + 8; } else { y = h + 4; }
			lblDo.Location = new Point(x, y + 3);
			int xDo = x + 75;
			// The check box sits 50 px in, between the "do:" label and the end box.
			if (showCheckBox) { chkDo.Location = new Point(x + 50, y + 2); xDo = x + 75; }
			txtDo.SetBounds(xDo, y, w, h);
		}
	}
}
