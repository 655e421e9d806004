using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.WinControls.CiselnikyVyber
{
	/// <summary>
	/// The organisational structure (server object cOrganizacniStrukturaBrowse) as a tree: each row
	/// (id, parent_id, kod, nazev) hangs under its parent. Used as a dialog (OK gives ID and Nazev)
	/// and docked in CheckBoxOrgStruktura, which listens to SelectionChange. UtvarOnly leaves out the
	/// posts (rows with an employee, cZamestnanec_id); CheckPlatnost leaves out rows whose platnost
	/// is not 'P'.
	/// </summary>
	public class frmOrgStrukturaBrowse : frmOkZrus
	{
		public delegate void EventHandlerSelectionChange(DataRow dr);

		public event EventHandlerSelectionChange SelectionChange;

		private readonly TreeView tree = new TreeView();
		private readonly Hashtable uzly = new Hashtable();
		private DataTable data;

		public frmOrgStrukturaBrowse()
		{
			NadpisNadForm = "Organizační struktura";
			tree.Dock = DockStyle.Fill;
			tree.HideSelection = false;
			tree.AfterSelect += new TreeViewEventHandler(tree_AfterSelect);
			HorniPanel.Controls.Add(tree);
			btnOK.Enabled = false;
		}

		public bool UtvarOnly { get; set; }
		public bool CheckPlatnost { get; set; }

		/// <summary>The loaded structure (kept by the callers as a cache).</summary>
		public DataTable Data { get { return data; } }

		/// <summary>Id of the picked node.</summary>
		public DBGuid ID { get; private set; }

		/// <summary>Name of the picked node.</summary>
		public string Nazev { get; private set; } = "";

		/// <summary>Loads the structure from the source and builds the tree.</summary>
		public void NactiUtvar(IDataSource zdroj)
		{
			data = zdroj.LoadTable();
			tree.Nodes.Clear();
			uzly.Clear();
			foreach (DataRow dr in data.Rows)
			{
				if (UtvarOnly && data.Columns.Contains("cZamestnanec_id") && dr["cZamestnanec_id"] != DBNull.Value)
					continue;
				if (CheckPlatnost && data.Columns.Contains("platnost") && dr["platnost"].ToString() != "P")
					continue;
				TreeNode n = new TreeNode(dr["kod"] + " " + dr["nazev"]);
				n.Tag = dr;
				uzly[dr["id"].ToString().ToLower()] = n;
			}
			foreach (TreeNode n in uzly.Values)
			{
				DataRow dr = (DataRow)n.Tag;
				TreeNode rodic = dr["parent_id"] == DBNull.Value ? null : (TreeNode)uzly[dr["parent_id"].ToString().ToLower()];
				if (rodic != null) rodic.Nodes.Add(n); else tree.Nodes.Add(n);
			}
		}

		/// <summary>Opens the tree down to the node id and selects it.</summary>
		public void RozbalUtvar(string id)
		{
			TreeNode n = id == null ? null : (TreeNode)uzly[id.ToLower()];
			if (n == null)
				return;
			n.EnsureVisible();
			tree.SelectedNode = n;
		}

		private void tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			DataRow dr = e.Node == null ? null : (DataRow)e.Node.Tag;
			if (dr != null)
			{
				ID = new DBGuid(dr["id"].ToString());
				Nazev = dr["nazev"].ToString();
			}
			btnOK.Enabled = dr != null;
			if (SelectionChange != null) SelectionChange(dr);
		}
	}
}
