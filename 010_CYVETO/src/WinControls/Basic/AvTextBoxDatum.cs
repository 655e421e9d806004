/*
 * Date field for forms and grid cells. The text box holds the text, and Datum parses it through
 * Prevod on every read, so no date is kept apart from the text. A date picker cut down to its
 * drop-down button writes the chosen day back as text. Leaving the field rewrites a parseable
 * entry as dd.MM.yyyy. Every text change, typed or set, marks the grid cell dirty and raises
 * DatumChanged. Security and fill-in options pass through to the inner text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Datumové pole: text datumu (dd.MM.yyyy, lze psát i d.M.yy nebo jen den a měsíc) a tlačítko s kalendářem.
	/// Datum je null, když je pole prázdné nebo text není datum. Slouží i jako editor buňky gridu.
	/// </summary>
	public class AvTextBoxDatum : AvUserControl, ICheckable, ISecurityWinControl, IUID, IDataGridViewEditingControl
	{
		public const string FormatDatumu = "dd.MM.yyyy";

		private readonly AvTextBox txtDatum = new AvTextBox();
		private readonly DateTimePicker kalendar = new DateTimePicker();
		private bool povinne;
		private string uid;
		private bool readOnly;
		private DataGridView editingControlDataGridView;
		private int editingControlRowIndex;
		private bool editingControlValueChanged;

		public event EventHandler DatumChanged;

		public AvTextBoxDatum()
		{
			txtDatum.Dock = DockStyle.Fill;
			txtDatum.TextChanged += delegate(object s, EventArgs e) { zmena(); OnTextChanged(e); };
			txtDatum.Leave += delegate { dopln(); };
			kalendar.Dock = DockStyle.Right;
			kalendar.Width = 18;
			kalendar.Format = DateTimePickerFormat.Custom;
			// A blank custom format leaves only the drop-down arrow visible, so the picker works
			// as a calendar button beside the text.
			kalendar.CustomFormat = " ";
			kalendar.TabStop = false;
			kalendar.CloseUp += delegate { Datum = kalendar.Value.Date; txtDatum.Focus(); };
			Controls.Add(txtDatum);
			Controls.Add(kalendar);
			Size = new Size(100, txtDatum.Height);
		}

		/// <summary>Datum v poli (null: prázdné nebo neplatné).</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DBDateTime Datum
		{
			get
			{
				// Today is read at each call, so a day-and-month entry takes the year that is
				// current when the value is read.
				DateTime? d = Prevod(txtDatum.Text, DateTime.Today);
				return d.HasValue ? (DBDateTime)d.Value : DBDateTime.Null;
			}
			set
			{
				// Invariant culture keeps the dots and digits of dd.MM.yyyy independent of the
				// user's regional settings.
				txtDatum.Text = value.IsNull ? "" : value.ToDateTime().ToString(FormatDatumu, CultureInfo.InvariantCulture);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DBDateTime Hodnota
		{
			get { return Datum; }
			set { Datum = value; }
		}

		public override string Text
		{
			get { return txtDatum.Text; }
			set { txtDatum.Text = value; }
		}

		/// <summary>
		/// Datum z textu: dd.MM.yyyy, d.M.yy, jen den a měsíc (rok podle dnes) nebo jen den; null, když to datum není.
		/// </summary>
		public static DateTime? Prevod(string text, DateTime dnes)
		{
			string t = (text ?? "").Trim();
			if (t.Length == 0) return null;
			// Dots, slashes, dashes and spaces all separate parts, and empty parts are dropped, so
			// "5..3" is read the same as "5.3".
			string[] casti = t.Split(new char[] { '.', '/', '-', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int den, mesic = dnes.Month, rok = dnes.Year;
			if (casti.Length == 0 || casti.Length > 3 || !int.TryParse(casti[0], out den)) return null;
			if (casti.Length > 1 && !int.TryParse(casti[1], out mesic)) return null;
			if (casti.Length > 2)
			{
				if (!int.TryParse(casti[2], out rok)) return null;
				// A year of one or two digits gets 2000 added: "5.3.24" gives 5 March 2024.
				if (casti[2].Length <= 2) rok += 2000;
			}
			// Month and year are range-checked before DaysInMonth is called, because it would
			// throw for a month outside 1–12. Example: "31.4.2024" returns null because April has
			// 30 days.
			if (mesic < 1 || mesic > 12 || rok < 1 || rok > 9999 || den < 1 || den > DateTime.DaysInMonth(rok, mesic)) return null;
			return new DateTime(rok, mesic, den);
		}

		private void dopln()
		{
			// For "5.3" typed in year Y this writes back "05.03.Y". Text that is not a date is
			// left as typed. The rewrite fires TextChanged once more.
			DBDateTime d = Datum;
			if (!d.IsNull) Datum = d;
		}

		private void zmena()
		{
			editingControlValueChanged = true;
			// Marks the cell dirty so the grid commits the edit. The grid reference is non-null
			// only after a grid has assigned it through EditingControlDataGridView.
			if (editingControlDataGridView != null) editingControlDataGridView.NotifyCurrentCellDirty(true);
			if (DatumChanged != null) DatumChanged(this, EventArgs.Empty);
		}

		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; txtDatum.ReadOnly = value; kalendar.Enabled = !value; }
		}

		public bool NenastavovatNahodnouHodnotu
		{
			get { return txtDatum.NenastavovatNahodnouHodnotu; }
			set { txtDatum.NenastavovatNahodnouHodnotu = value; }
		}

		public CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty ObjektVyplneneHodnoty
		{
			get { return txtDatum.ObjektVyplneneHodnoty; }
			set { txtDatum.ObjektVyplneneHodnoty = value; }
		}

		#region ICheckable
		[DefaultValue(false)]
		public bool Povinne { get { return povinne; } set { povinne = value; } }

		/// <summary>Platné: prázdné (není-li povinné) nebo datum.</summary>
		public virtual bool IsValid()
		{
			// Blank or whitespace-only text is valid unless the field is required. Any other text
			// must parse as a date.
			if (txtDatum.Text.Trim().Length == 0) return !povinne;
			return !Datum.IsNull;
		}

		private static readonly Random nahoda = new Random();

		/// <summary>Fills in a random date within about a year of today; false when read-only.</summary>
		public virtual bool NastavSiNahodnouHodnotu()
		{
			if (readOnly) return false;
			// Next's upper bound is exclusive, so the offset runs from -365 to +365 days.
			Datum = (DBDateTime)DateTime.Today.AddDays(nahoda.Next(-365, 366));
			return true;
		}
		#endregion

		#region ISecurityWinControl, IUID
		public string GuidProPravo { get { return txtDatum.GuidProPravo; } set { txtDatum.GuidProPravo = value; } }
		public ConditionList CondList { get { return txtDatum.CondList; } set { txtDatum.CondList = value; } }
		public Pristupnosti Pristup
		{
			get { return txtDatum.Pristup; }
			// The calendar button is usable only with write access and when the field is not
			// read-only.
			set { txtDatum.Pristup = value; kalendar.Enabled = value == Pristupnosti.Zapis && !readOnly; }
		}
		public void RefreshSecurityStatus()
		{
			txtDatum.RefreshSecurityStatus();
			kalendar.Enabled = txtDatum.Pristup == Pristupnosti.Zapis && !readOnly;
		}

		[DefaultValue(null)]
		public string UID { get { return uid; } set { uid = value; } }
		#endregion

		#region IDataGridViewEditingControl
		public DataGridView EditingControlDataGridView { get { return editingControlDataGridView; } set { editingControlDataGridView = value; } }
		public object EditingControlFormattedValue { get { return Text; } set { Text = value == null ? "" : value.ToString(); } }
		public int EditingControlRowIndex { get { return editingControlRowIndex; } set { editingControlRowIndex = value; } }
		public bool EditingControlValueChanged { get { return editingControlValueChanged; } set { editingControlValueChanged = value; } }
		public Cursor EditingPanelCursor { get { return Cursors.IBeam; } }
		public bool RepositionEditingControlOnValueChange { get { return false; } }

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return Text;
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			txtDatum.Font = dataGridViewCellStyle.Font;
		}

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Masking with KeyCode drops the modifiers, so Shift+Left or Ctrl+Delete also stay in
			// the field. Any other key goes to the grid whenever the grid wants it.
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left: case Keys.Right: case Keys.Home: case Keys.End: case Keys.Delete: case Keys.Back:
					return true;
				default:
					return !dataGridViewWantsInputKey;
			}
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
			if (selectAll) txtDatum.SelectAll();
		}
		#endregion
	}
}
