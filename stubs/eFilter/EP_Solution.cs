// Stand-in for the eFilter expression-filter control (CYVETO.Where.EP_Solution), which can't be had: a list of conditions, each with
// the text shown to the user, its SQL form and its column, joined into a WHERE text by their logic operators.
// Only the members the client calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace CYVETO.Where
{
	/// <summary>Look of the expression control.</summary>
	public enum EPSLook { Standard, SystemClasic }
}

namespace CYVETO.Where
{
	/// <summary>
	/// The conditions of an expert filter: InsertNextCondition adds one, EditCondition replaces one, PerformDropOperation
	/// removes the selected ones; VratWhere joins them (SQL form, or the user's text when cesky).
	/// </summary>
	public class EP_Solution : UserControl
	{
		public delegate void ConditionEditRequestHandler(object sender, DataRow dr);

		private readonly DataTable podminky = new DataTable("podminky");
		private readonly ListBox seznam = new ListBox();

		public event EventHandler ExpressionChanged;
		public event ConditionEditRequestHandler ConditionEditRequest;
		public event EventHandler AfterDropLastCondEvent;

		public EP_Solution()
		{
			podminky.Columns.Add("index", typeof(byte));
			podminky.Columns.Add("text", typeof(string));
			podminky.Columns.Add("db", typeof(string));
			podminky.Columns.Add("col", typeof(string));
			podminky.Columns.Add("operator", typeof(string));
			seznam.Dock = DockStyle.Fill;
			seznam.SelectionMode = SelectionMode.MultiExtended;
			seznam.DoubleClick += delegate
			{
				if (seznam.SelectedIndex >= 0 && ConditionEditRequest != null)
					ConditionEditRequest(this, podminky.Rows[seznam.SelectedIndex]);
			};
			Controls.Add(seznam);
		}

		public CYVETO.Where.EPSLook Appearance { get; set; }

		/// <summary>Adds a condition; logicOperator joins it to the previous one (empty: and).</summary>
		public void InsertNextCondition(string text, string db, string col, string logicOperator)
		{
			podminky.Rows.Add((byte)podminky.Rows.Count, text, db, col, string.IsNullOrEmpty(logicOperator) ? "and" : logicOperator.Trim());
			obnov();
		}

		/// <summary>Replaces the condition with the given index.</summary>
		public void EditCondition(string text, string db, string col, string logicOperator, byte index)
		{
			if (index >= podminky.Rows.Count) return;
			DataRow r = podminky.Rows[index];
			r["text"] = text;
			r["db"] = db;
			r["col"] = col;
			if (!string.IsNullOrEmpty(logicOperator)) r["operator"] = logicOperator.Trim();
			obnov();
		}

		/// <summary>The selected conditions (null when none is selected).</summary>
		public DataRow[] VratOznacenePodminky()
		{
			if (seznam.SelectedIndices.Count == 0) return null;
			List<DataRow> rows = new List<DataRow>();
			foreach (int i in seznam.SelectedIndices) rows.Add(podminky.Rows[i]);
			return rows.ToArray();
		}

		/// <summary>Removes the selected conditions.</summary>
		public void PerformDropOperation()
		{
			List<int> vybrane = new List<int>();
			foreach (int i in seznam.SelectedIndices) vybrane.Add(i);
			vybrane.Sort();
			for (int i = vybrane.Count - 1; i >= 0; i--) podminky.Rows.RemoveAt(vybrane[i]);
			precisluj();
			obnov();
			if (podminky.Rows.Count == 0 && AfterDropLastCondEvent != null) AfterDropLastCondEvent(this, EventArgs.Empty);
		}

		public void Clean()
		{
			podminky.Rows.Clear();
			obnov();
		}

		/// <summary>The conditions joined by their operators: the user's text (cesky) or the SQL form.</summary>
		public string VratWhere(bool cesky)
		{
			StringBuilder sb = new StringBuilder();
			foreach (DataRow r in podminky.Rows)
			{
				if (sb.Length > 0) sb.Append(' ').Append(r["operator"]).Append(' ');
				sb.Append('(').Append(r[cesky ? "text" : "db"]).Append(')');
			}
			return sb.ToString();
		}

		private void precisluj()
		{
			for (int i = 0; i < podminky.Rows.Count; i++) podminky.Rows[i]["index"] = (byte)i;
		}

		private void obnov()
		{
			seznam.Items.Clear();
			for (int i = 0; i < podminky.Rows.Count; i++)
				seznam.Items.Add((i > 0 ? podminky.Rows[i]["operator"] + " " : "") + podminky.Rows[i]["text"]);
			if (ExpressionChanged != null) ExpressionChanged(this, EventArgs.Empty);
		}
	}
}
