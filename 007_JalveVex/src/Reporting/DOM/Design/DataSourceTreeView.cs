/*
 * Fills a tree used to drag data into a template. In ByDataSource mode it lists each source of the
 * manager with its child navigators, down to four levels. In ByBand mode it lists the fields of
 * the data bands around CurrentControl. Each node's Tag is a ReportDragData holding the expression
 * to insert, written for the chosen ScriptLanguage. An optional "(none)" node comes first and an
 * optional "Special fields" group comes last. BuildTree must be called again after the settings
 * change.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using JalveVex.Reporting.Data;
using JalveVex.Reporting.Rendering;

namespace JalveVex.Reporting.DOM.Design
{
	/// <summary>
	/// Tree of the data a template can use: the data sources with their tables and fields, or the
	/// fields of the data bands around the current control. Field nodes carry the expression to drag.
	/// </summary>
	public class DataSourceTreeView : TreeView
	{
		private const int MaxDepth = 4;
		private IDataSourceManager manager;
		private ReportControl currentControl;
		private DataSourceTreeType dataSourceTreeType = DataSourceTreeType.ByDataSource;
		private bool showNoneValue = false;
		private bool showSpecialFields = true;
		private ScriptLanguage scriptLanguage = ScriptLanguage.VisualBasicNET;

		[Browsable(false)]
		public IDataSourceManager Manager { get { return manager; } set { manager = value; } }

		[Browsable(false)]
		public ReportControl CurrentControl { get { return currentControl; } set { currentControl = value; } }

		[DefaultValue(DataSourceTreeType.ByDataSource)]
		public DataSourceTreeType DataSourceTreeType { get { return dataSourceTreeType; } set { dataSourceTreeType = value; } }

		[DefaultValue(false)]
		public bool ShowNoneValue { get { return showNoneValue; } set { showNoneValue = value; } }

		[DefaultValue(true)]
		public bool ShowSpecialFields { get { return showSpecialFields; } set { showSpecialFields = value; } }

		[DefaultValue(ScriptLanguage.VisualBasicNET)]
		public ScriptLanguage ScriptLanguage { get { return scriptLanguage; } set { scriptLanguage = value; } }

		private string Quote(string s)
		{
			// Embedded quotes are doubled for Visual Basic and backslash-escaped for C#: the name
			// a"b gives "a\"b" in C# and "a""b" in Visual Basic.
			return "\"" + s.Replace("\"", scriptLanguage == ScriptLanguage.CSharp ? "\\\"" : "\"\"") + "\"";
		}

		private string BandField(string band, string field)
		{
			// For band Orders and field Id, C# gives Orders["Id"] and Visual Basic gives
			// Orders("Id").
			return scriptLanguage == ScriptLanguage.CSharp ? band + "[" + Quote(field) + "]" : band + "(" + Quote(field) + ")";
		}

		public void BuildTree()
		{
			// EndUpdate sits in finally, so painting is turned back on even if building throws.
			BeginUpdate();
			try
			{
				Nodes.Clear();
				if (showNoneValue)
					Nodes.Add(new TreeNode("(none)"));
				if (dataSourceTreeType == DataSourceTreeType.ByDataSource)
					BuildByDataSource();
				else
					BuildByBand();
				if (showSpecialFields)
				{
					TreeNode special = new TreeNode("Special fields");
					foreach (string name in new string[] { "PageNumber", "PageCount", "Now", "ColumnNumber" })
					{
						TreeNode n = new TreeNode(name);
						n.Tag = new ReportDragData(name);
						special.Nodes.Add(n);
					}
					Nodes.Add(special);
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		private void BuildByDataSource()
		{
			if (manager == null)
				return;
			foreach (string name in manager.DataSourceNames)
			{
				TreeNode node = new TreeNode(name);
				// A source that cannot be opened still gets a node, only without a Tag or
				// children.
				try
				{
					DataNavigator nav = DataNavigator.CreateNavigator(manager.GetDataSource(name));
					node.Tag = new ReportDragData("GetData(" + Quote(name) + ")", nav);
					AddChildren(node, nav, name, 1);
				}
				catch (Exception)
				{
				}
				Nodes.Add(node);
			}
		}

		private void AddChildren(TreeNode node, DataNavigator nav, string path, int depth)
		{
			// Depth starts at 1 for a source's children, so at most four nested levels are added:
			// the call at depth 5 returns at once.
			if (depth > MaxDepth)
				return;
			foreach (DataNavigator child in nav.GetChildNavigators())
			{
				// For example, source Orders with child Items gives the expression
				// GetData("Orders.Items").
				string childPath = path + "." + child.Name;
				TreeNode n = new TreeNode(child.Name);
				n.Tag = new ReportDragData("GetData(" + Quote(childPath) + ")", child);
				// Type navigators are added as leaves and are not expanded.
				if (!(child is TypeNavigator))
					AddChildren(n, child, childPath, depth + 1);
				node.Nodes.Add(n);
			}
		}

		/// <summary>
		/// The data bands that hold the current control (or all data bands of the current page).
		/// </summary>
		private void BuildByBand()
		{
			if (manager == null || currentControl == null)
				return;
			ArrayList bands = new ArrayList();
			// A page lists every data band inside it at any depth; any other control lists the
			// data bands among itself and its parents, innermost first.
			if (currentControl is Page)
				CollectBands((Page)currentControl, bands);
			else
				for (ReportComponent c = currentControl; c is ReportControl; c = ((ReportControl)c).Parent)
					if (c is DataBand)
						bands.Add(c);
			foreach (DataBand band in bands)
			{
				TreeNode node = new TreeNode(band.Name);
				if (band.DataSource != string.Empty)
				{
					try
					{
						// DataSource is a dotted path: the first part names the source and each
						// later part a field navigator. A missing field ends the walk, and the
						// band then gets no field nodes.
						string[] path = band.DataSource.Split('.');
						DataNavigator nav = DataNavigator.CreateNavigator(manager.GetDataSource(path[0]));
						for (int i = 1; i < path.Length && nav != null; i++)
							nav = nav.GetFieldNavigator(path[i]);
						if (nav != null)
							foreach (DataNavigator child in nav.GetChildNavigators())
							{
								TreeNode n = new TreeNode(child.Name);
								n.Tag = new ReportDragData(BandField(band.Name, child.Name), child);
								node.Nodes.Add(n);
							}
					}
					catch (Exception)
					{
					}
				}
				Nodes.Add(node);
			}
		}

		private static void CollectBands(ContainerControl container, ArrayList bands)
		{
			foreach (ReportControl c in container.Controls)
			{
				if (c is DataBand)
					bands.Add(c);
				// A data band that is also a container is both added and searched.
				if (c is ContainerControl)
					CollectBands((ContainerControl)c, bands);
			}
		}
	}
}
