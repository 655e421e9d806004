using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Common frame of the filter-condition editors: an operator combo (cmdWhereOperators), a
	/// "from" box and a "to" box shown for "between". Subclasses say how a typed value is written
	/// into the WHERE text (quoted text, number, date) and which box they use.
	/// </summary>
	public abstract class WhereEditorBase : AvUserControl, IWhereAbleControl, ICloneable, IUID
	{
		protected readonly cmdWhereOperators cmdOperator = new cmdWhereOperators();
		protected readonly Control boxOd;
		protected readonly Control boxDo;
		private readonly AvLabel lblOdDo = new AvLabel();
		private string uid;

		protected WhereEditorBase(Control od, Control @do)
		{
			boxOd = od; boxDo = @do;
			cmdOperator.DropDownStyle = ComboBoxStyle.DropDownList;
			cmdOperator.SetBounds(0, 0, 80, 21);
			boxOd.SetBounds(88, 0, 216, 20);
			lblOdDo.SetBounds(312, 4, 8, 13);
			lblOdDo.Text = "-";
			boxDo.SetBounds(328, 0, 216, 20);
			Controls.AddRange(new Control[] { lblOdDo, boxDo, boxOd, cmdOperator });
			Size = new System.Drawing.Size(584, 21);
			cmdOperator.SestavComboBox();
			cmdOperator.SelectedIndexChanged += (s, e) => ZmenaOperatoru();
			boxOd.TextChanged += (s, e) => OnAfterValueChange();
			boxDo.TextChanged += (s, e) => OnAfterValueChange();
			ZmenaOperatoru();
		}

		public event EventHandler AfterValueChange;

		protected void OnAfterValueChange()
		{
			AfterValueChange?.Invoke(this, EventArgs.Empty);
		}

		[DefaultValue(null)]
		public string UID { get { return uid; } set { uid = value; } }

		[DefaultValue(FilterRezim.Simple)]
		public FilterRezim Rezim { get; set; } = FilterRezim.Simple;
		public int TopProSimple { get; set; } = -1;
		public int TabIndexProSimple { get; set; }
		public int TopProDetail { get; set; }
		public int TabIndexProDetail { get; set; }

		/// <summary>Text of the "from" value as the user typed it.</summary>
		protected virtual string HodnotaOd { get { return boxOd.Text; } set { boxOd.Text = value; } }
		/// <summary>Text of the "to" value as the user typed it.</summary>
		protected virtual string HodnotaDo { get { return boxDo.Text; } set { boxDo.Text = value; } }

		/// <summary>The value as a literal of the WHERE text; null when it is not a valid value.</summary>
		protected virtual string Literal(string hodnota, bool cesky)
		{
			return "'" + hodnota.Replace("'", "''") + "'";
		}

		/// <summary>Inverse of Literal: the value shown in the box for a literal of the WHERE text.</summary>
		protected virtual string ZLiteralu(string literal)
		{
			string s = literal.Trim();
			if (s.Length >= 2 && s[0] == '\'' && s[s.Length - 1] == '\'') s = s.Substring(1, s.Length - 2).Replace("''", "'");
			return s;
		}

		private void ZmenaOperatoru()
		{
			string op = cmdOperator.VratOperatorZComboBoxu();
			bool mezi = op == "between";
			bool prazdno = op == "is null" || op == "is not null";
			boxOd.Enabled = !prazdno;
			if (prazdno) { HodnotaOd = ""; HodnotaDo = ""; }
			lblOdDo.Visible = mezi;
			boxDo.Visible = mezi;
			OnAfterValueChange();
		}

		/// <summary>
		/// "UID op value", "UID >= od AND UID &lt;= do" for between (an empty "to" leaves the range
		/// open), "UID is [not] null"; null when nothing is filled in. "like" wraps the text in %
		/// unless the user typed % himself.
		/// </summary>
		public virtual string VratVyrazWhere(bool cesky)
		{
			string op = cmdOperator.VratOperatorZComboBoxu();
			if (UID == null) return null;
			if (op == "is null" || op == "is not null") return UID + " " + op;
			string od = (HodnotaOd ?? "").Trim();
			if (od.Length == 0) return null;
			if (op == "like")
			{
				string vzor = od.IndexOf('%') >= 0 ? od : "%" + od + "%";
				return UID + " like '" + vzor.Replace("'", "''") + "'";
			}
			string litOd = Literal(od, cesky);
			if (litOd == null) return null;
			if (op == "between")
			{
				string vyraz = UID + " >= " + litOd;
				string @do = (HodnotaDo ?? "").Trim();
				string litDo = @do.Length > 0 ? Literal(@do, cesky) : null;
				if (litDo != null) vyraz += " AND " + UID + " <= " + litDo;
				return vyraz;
			}
			return UID + " " + op + " " + litOd;
		}

		/// <summary>Reads back a text made by VratVyrazWhere and sets the operator and the boxes.</summary>
		public virtual void RozeberVyraz(string vyraz)
		{
			Smaz();
			if (string.IsNullOrEmpty(vyraz) || UID == null || !vyraz.StartsWith(UID)) return;
			string zbytek = vyraz.Substring(UID.Length).Trim();
			string op;
			int and = zbytek.IndexOf(" AND " + UID + " <= ", StringComparison.Ordinal);
			if (zbytek.StartsWith(">= ") && and >= 0)
			{
				op = "between";
				HodnotaOd = ZLiteralu(zbytek.Substring(3, and - 3));
				HodnotaDo = ZLiteralu(zbytek.Substring(and + (" AND " + UID + " <= ").Length));
			}
			else if (zbytek == "is null" || zbytek == "is not null") op = zbytek;
			else
			{
				int mezera = zbytek.IndexOf(' ');
				if (mezera < 0) return;
				op = zbytek.Substring(0, mezera);
				string hodnota = ZLiteralu(zbytek.Substring(mezera + 1));
				if (op == "like" && hodnota.StartsWith("%") && hodnota.EndsWith("%") && hodnota.Length >= 2)
					hodnota = hodnota.Substring(1, hodnota.Length - 2);
				HodnotaOd = hodnota;
			}
			VyberOperator(op);
		}

		private void VyberOperator(string op)
		{
			for (int i = 0; i < cmdOperator.Items.Count; i++)
			{
				cmdOperator.SelectedIndex = i;
				if (cmdOperator.VratOperatorZComboBoxu() == op) return;
			}
			if (cmdOperator.Items.Count > 0) cmdOperator.SelectedIndex = 0;
		}

		public virtual void Smaz()
		{
			if (cmdOperator.Items.Count > 0) cmdOperator.SelectedIndex = 0;
			HodnotaOd = "";
			HodnotaDo = "";
		}

		public virtual object Clone()
		{
			return Activator.CreateInstance(GetType());
		}

		/// <summary>Key under which the condition goes to the query's extra parameters instead of the WHERE text; none here.</summary>
		public virtual string DalsiWhere { get { return null; } }

		/// <summary>The editor passes its values as query parameters; these editors write WHERE text.</summary>
		public virtual bool ModAddParams { get { return false; } }

		/// <summary>An editor without parameters of its own gives its WHERE text and leaves addp as it is.</summary>
		public virtual string PridejAddParams(ref System.Collections.Hashtable addp, bool cesky)
		{
			return VratVyrazWhere(cesky);
		}

		/// <summary>Parses a typed number in the current or invariant culture.</summary>
		protected static decimal? Cislo(string s)
		{
			s = s.Replace(" ", "").Replace("\u00a0", "");
			if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d)) return d;
			if (decimal.TryParse(s.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out d)) return d;
			return null;
		}
	}

	/// <summary>Condition on a text column.</summary>
	public class TextBoxWhere : WhereEditorBase
	{
		public TextBoxWhere() : base(new AvTextBox(), new AvTextBox()) { }
	}

	/// <summary>Condition on a whole-number column.</summary>
	public class TextBoxIntWhere : WhereEditorBase
	{
		public TextBoxIntWhere() : base(new AvTextBox(), new AvTextBox()) { }

		protected override string Literal(string hodnota, bool cesky)
		{
			return long.TryParse(hodnota.Replace(" ", ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)
				? l.ToString(CultureInfo.InvariantCulture) : null;
		}
	}

	/// <summary>Condition on an amount; the mask of the boxes sets the decimal places shown.</summary>
	public class TextBoxDecimalWhere : WhereEditorBase
	{
		public TextBoxDecimalWhere() : base(new AvTextBoxMoney(), new AvTextBoxMoney()) { }

		/// <summary>Sets the mask (e.g. "%#15,0kl ") of both boxes.</summary>
		public void NastavMasku(string maska)
		{
			((AvTextBoxMoney)boxOd).Mask = maska;
			((AvTextBoxMoney)boxDo).Mask = maska;
		}

		protected override string Literal(string hodnota, bool cesky)
		{
			decimal? d = Cislo(hodnota);
			if (!d.HasValue) return null;
			return cesky ? d.Value.ToString(CultureInfo.CurrentCulture) : d.Value.ToString(CultureInfo.InvariantCulture);
		}

		protected override string ZLiteralu(string literal)
		{
			decimal? d = Cislo(literal.Trim());
			return d.HasValue ? d.Value.ToString(CultureInfo.CurrentCulture) : literal.Trim();
		}
	}

	/// <summary>
	/// Condition on a date. For SQL Server the date is written as 'yyyyMMdd'; for a DataView
	/// filter (data already read) as #MM/dd/yyyy#. The Czech text shows d.M.yyyy.
	/// </summary>
	public class TextBoxDatumWhere : WhereEditorBase
	{
		private readonly bool readFromSQLServer;

		public TextBoxDatumWhere() : this(true) { }

		public TextBoxDatumWhere(bool readFromSQLServer) : base(new AvTextBoxDatum(), new AvTextBoxDatum())
		{
			this.readFromSQLServer = readFromSQLServer;
		}

		/// <summary>The "from" date (null when the box holds no date).</summary>
		public DateTime? DatumOd
		{
			get { return AvTextBoxDatum.Prevod(HodnotaOd, DateTime.Today); }
			set { HodnotaOd = value.HasValue ? value.Value.ToString("d.M.yyyy", CultureInfo.InvariantCulture) : ""; }
		}

		public override object Clone() { return new TextBoxDatumWhere(readFromSQLServer); }

		protected override string Literal(string hodnota, bool cesky)
		{
			DateTime? d = AvTextBoxDatum.Prevod(hodnota, DateTime.Today);
			if (!d.HasValue) return null;
			if (cesky) return d.Value.ToString("d.M.yyyy", CultureInfo.InvariantCulture);
			return readFromSQLServer
				? "'" + d.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'"
				: "#" + d.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
		}

		protected override string ZLiteralu(string literal)
		{
			string s = literal.Trim().Trim('\'', '#');
			DateTime d;
			if (DateTime.TryParseExact(s, new[] { "yyyyMMdd", "MM/dd/yyyy", "d.M.yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
				return d.ToString("d.M.yyyy", CultureInfo.InvariantCulture);
			return s;
		}
	}

	/// <summary>
	/// Condition on a yes/no column: the box offers Ano/Ne. SQL Server gets 1/0, a DataView
	/// filter true/false.
	/// </summary>
	public class CheckBoxWhere : WhereEditorBase
	{
		private readonly bool readFromSQLServer;

		public CheckBoxWhere() : this(true) { }

		public CheckBoxWhere(bool readFromSQLServer) : base(NovyVyber(), NovyVyber())
		{
			this.readFromSQLServer = readFromSQLServer;
		}

		private static ComboBox NovyVyber()
		{
			ComboBox c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			c.Items.AddRange(new object[] { "", "Ano", "Ne" });
			return c;
		}

		public override object Clone() { return new CheckBoxWhere(readFromSQLServer); }

		protected override string HodnotaOd
		{
			get { return ((ComboBox)boxOd).SelectedItem as string ?? ""; }
			set { ((ComboBox)boxOd).SelectedItem = string.IsNullOrEmpty(value) ? "" : value; }
		}

		protected override string HodnotaDo
		{
			get { return ((ComboBox)boxDo).SelectedItem as string ?? ""; }
			set { ((ComboBox)boxDo).SelectedItem = string.IsNullOrEmpty(value) ? "" : value; }
		}

		protected override string Literal(string hodnota, bool cesky)
		{
			bool ano = hodnota == "Ano";
			if (cesky) return ano ? "Ano" : "Ne";
			return readFromSQLServer ? (ano ? "1" : "0") : (ano ? "true" : "false");
		}

		protected override string ZLiteralu(string literal)
		{
			string s = literal.Trim().Trim('\'').ToLowerInvariant();
			return s == "1" || s == "true" || s == "ano" ? "Ano" : "Ne";
		}
	}
}
