/*
 * A dialog with OK and Cancel buttons for picking several values of one enumerated column. The
 * five-argument constructor chooses where the values come from: a list of DDItem entries when
 * comboBox is true, otherwise the data view of an existing AvCiselnik, and otherwise a SELECT
 * DISTINCT built from the cDefiniceEnum. That query runs through the definition's procedure, with
 * the definition's hashtable as extra parameters. The shorter constructors pass false and nulls
 * down the chain, and every path ends by sorting the grid in ascending order. If the database
 * reports one of the recognised unsupported-query errors, the static zobrazOknoVycet flag is set
 * to false.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using static CYVETO.WinControls.Custom.DropDownSeznam;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.CiselnikyVyber;
using CYVETO.WinControls.Filter;



namespace CYVETO.WinControls.CiselnikyVyber
{
	public class CiselnikVycetVyber : frmOkZrus
	{
		/// <summary>
		/// Static, so it is shared by all instances; it starts true, and this class only ever sets
		/// it to false, after an unsupported-operation error.
		/// </summary>
		public static bool zobrazOknoVycet= true;
		public AvSeznamSCudly  Grid;

		#region Constructors
		public CiselnikVycetVyber()
		{
			InitializeComponent();
			// Keeps the dialog above other windows.
			TopMost = true;
		}

		public CiselnikVycetVyber(cDefiniceEnum  definiceEnum)
			: this(definiceEnum, false, null, null)
		{
		}

		public CiselnikVycetVyber(cDefiniceEnum definiceEnum, bool comboBox, DDItem[] DDItems)
			: this(definiceEnum, comboBox, DDItems, null)
		{
			
		}

		public CiselnikVycetVyber(cDefiniceEnum definiceEnum, bool comboBox, DDItem[] DDItems, AvCiselnik ciselnik)
			: this(definiceEnum, comboBox, DDItems, ciselnik, false )
		{
			
		}

		/// <summary>
		/// Every other constructor ends up here, and this one first runs the parameterless
		/// constructor, so Grid exists before it is used.
		/// </summary>
		public CiselnikVycetVyber(cDefiniceEnum definiceEnum, bool comboBox, DDItem[] DDItems, AvCiselnik ciselnik, bool jeToDatum) :
			this()
		{
			datumovaPolozka = jeToDatum;

			// Removing the old select and where keys lets a reused definition be filled again,
			// because Hashtable.Add throws on a key that is already present.
			definiceEnum.Hash.Remove("select");
			definiceEnum.Hash.Remove("where");

			// Ulozeni definice pro pozdejsi pouziti v Filter
			this.definiceEnum = definiceEnum;

			string select = "";
			string[] multiColumnsDataSetNames = null;
			string[] multiColumnsPublicNames = null;

			DataProSeznam dpsEnum = new DataProSeznam(definiceEnum.ProcName, Session.Current.ID);
			
			// definiceEnum is already stored at this point, which fillGrid(DDItems) needs for its
			// PopisColumn header.
			if (comboBox)
			{
				fillGrid(DDItems);

			}
			else
			{
				if (ciselnik != null)
				{
					fillGrid(ciselnik);
				}
				else
				{
					// SqlColumnSyntax uses $ where SQL needs a dot, so t$kod becomes t.kod,
					// aliased as col.
					select = "select distinct " + definiceEnum.SqlColumnSyntax.Replace("$", ".") + " as col ";
					if (definiceEnum.MoreColumnMappingDataSetNames != null)
					{
						// The column lists are col plus the extra columns, so two extras give
						// three names, with PopisColumn as the header for col.
						multiColumnsDataSetNames = new string[definiceEnum.MoreColumnMappingDataSetNames.Length + 1];
						multiColumnsDataSetNames[0] = "col";
						definiceEnum.MoreColumnMappingDataSetNames.CopyTo(multiColumnsDataSetNames, 1);
						multiColumnsPublicNames = new string[definiceEnum.MoreColumnMappingPublicNames.Length + 1];
						multiColumnsPublicNames[0] = definiceEnum.PopisColumn;
						definiceEnum.MoreColumnMappingPublicNames.CopyTo(multiColumnsPublicNames, 1);


						for (int i = 0; i < definiceEnum.MoreColumnMappingDataSetNames.Length; i++)
						{
							select += "," + definiceEnum.MoreColumnMappingDataSetNames[i].Replace("$", ".");
						}

					}
					// For date columns, a text copy named colD is added in SQL Server style 104,
					// which is day.month.year.
					if (datumovaPolozka)
						select += ", convert(varchar(10)," + definiceEnum.SqlColumnSyntax.Replace("$", ".") + ",104)  as colD ";

					// Single quotes are doubled while quotes that are already doubled stay
					// doubled: a'b becomes a''b, and a''b goes to a''''b and then back to a''b.
					select = select.Replace("'", "''").Replace("''''", "''");
					definiceEnum.Hash.Add("select", select);

					if (definiceEnum.MoreColumnMappingDataSetNames == null)
						Grid.ColumnMapping(
							new string[] {"col"},
							new string[] {definiceEnum.PopisColumn});
					else
					{
						string[] MMCols = new string[multiColumnsDataSetNames.Length];
						for (int i = 0; i < multiColumnsDataSetNames.Length; i++)
						{
							string igCol1 = multiColumnsDataSetNames[i];
							// Grid columns are named without the table prefix, so t$nazev maps to
							// nazev, which matches the column name the SELECT returns for t.nazev.
							int pos1 = igCol1.IndexOf('$');
							if (pos1 > -1)
								MMCols[i] = igCol1.Remove(0, pos1 + 1);
							else
								MMCols[i] = igCol1;
						}
						Grid.ColumnMapping(MMCols, multiColumnsPublicNames);
					}


					// Null values are excluded; a Where from the definition is combined as
					// (definition where) and ( column is not null ).
					dpsEnum.Where = " " + definiceEnum.SqlColumnSyntax.Replace("$", ".") +  " is not null ";
					if (definiceEnum.Where != null && definiceEnum.Where != "")
					{
						dpsEnum.Where = "(" + definiceEnum.Where + ") and (" + dpsEnum.Where + ")";
					}

					dpsEnum.AdditionalParms = definiceEnum.Hash;
					Grid.ObjektProLoad = dpsEnum;

					try
					{
						// Errors are caught so that the constructor still finishes and sets the
						// sort order.
						Grid.Requery();
					}
					catch (Exception ex)
					{
						// |@Where is not a parameter for procedure| = pri chybejici proceduře
						// - stává se o v případě, kdy se v hashTableParms předává jenom select a jiná proceura typu Cis.Enum_xxx neexistuje
						// |Could not find stored procedure| = pri chybejici proceduře
						// - stává se o v případě, kdy se v hashTableParms předává jenom select a jiná proceura typu Cis.Enum_xxx neexistuje
						// |Expects parameter| = pri chybejici proceduře A ZAROVEN PRI vstupním selectu, kdy se v hashTableParms musí přidat i DATA SOURCE a WHERE
						// pokud se jedná o tabulku (ne jako do teď simulovaný parametr) jakožto datový zdroj
						// V každém případě je to nezdar a hlásí se uživateli neschopnost ovládat agendu
						if (ex.Message.ToLower().IndexOf("@where is not a parameter for procedure") > -1 ||
							ex.Message.ToLower().IndexOf("could not find stored procedure") > -1 ||
							ex.Message.ToLower().IndexOf("it is not contained in either an aggregate function or the group by clause") > -1  ||
							ex.Message.ToLower().IndexOf("expects parameter") > -1)
						{
							// A matched message produces a notice instead of the error report, and
							// the static flag is cleared.
							AvMessageBox.Show("Nepodporovaná operace.", NadpisNadForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
							zobrazOknoVycet = false;
						}
						else
						{
							// Any other error goes to the shared error reporting, together with
							// the session ID and the login name.
							CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
						}
					}
				}
			}


			// Sorts by col for the SQL and DDItem paths, and by the codebook's DisplayField when
			// one is given; only ciselnik is checked here, so a combo box list that also has a
			// codebook still sorts by DisplayField.
			string[] sortColumns = new string[] { "col" };
			if (ciselnik != null)
				sortColumns[0] = ciselnik.DisplayField;
			Grid.AvROGrid1.SetSortOrder(sortColumns,    new ColumnSortOrder[] { ColumnSortOrder.Ascending });

		}
		#endregion


		/// <summary>
		/// Shows the codebook's current view and copies its column mapping; PublicNames is read at
		/// the same positions as DataSetNames, so it needs at least as many entries.
		/// </summary>
		private void fillGrid(AvCiselnik ciselnik)
		{
			DataView dv = ciselnik.CurrentDataView;
			Grid.AvROGrid1.SetDataTable(dv , true);
			string[] dataSetNames = new string[ciselnik.DataSetNames.Length];
			string[] publicNames = new string[ciselnik.PublicNames.Length];
			for (int i = 0; i < dataSetNames.Length; i++)
			{
				dataSetNames[i] = ciselnik.DataSetNames[i];
				publicNames[i]  = ciselnik.PublicNames[i];
			}

			Grid.ColumnMapping(
				dataSetNames,
				publicNames);

			Grid.AvROGrid1.UpravSloupce();

		}
		private void fillGrid(DDItem[] DDItems)
		{
			// Builds an in-memory table with the code in col and the description in colPopis, one
			// row per item in input order; AcceptChanges marks the rows as unchanged.
			DataTable dt = new DataTable();
			dt.Columns.Add("col", typeof(string));
			dt.Columns.Add("colPopis", typeof(string));
			
			foreach (DDItem item in DDItems)
			{
				DataRow dr = dt.NewRow();
				dr["col"] = item.Kod;
				dr["colPopis"] = item.Popis;
				dt.Rows.Add(dr);
			}

			dt.AcceptChanges();
			Grid.AvROGrid1.SetDataTable(dt);
			Grid.ColumnMapping(
				new string[] { "col", "colPopis" },
				new string[] { definiceEnum.PopisColumn, "Popis zkratky" });

			Grid.AvROGrid1.UpravSloupce();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Grid = new CYVETO.WinControls.Agendy.AvSeznamSCudly(components);
			this.HorniPanel.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(42, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnZrus
			// 
			this.btnZrus.Location = new System.Drawing.Point(122, 5);
			this.btnZrus.Name = "btnZrus";
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 504);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(240, 32);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.Grid);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(240, 504);
			this.HorniPanel.TabIndex = 0;
			// 
			// Grid
			// 
			this.Grid.CheckBoxColumns = null;
			this.Grid.ColorStyles = null;
			this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Grid.FilterEnabled = false;
			this.Grid.FilterTabPageVisible = false;
			this.Grid.GroupingEnabled = false;
			this.Grid.GuidProText = null;
			this.Grid.IDIdentifier = "id";
			this.Grid.IsMultiSelect = true;
			this.Grid.ItemForDoubleClick = null;
			this.Grid.LoadKeyValue = null;
			this.Grid.Location = new System.Drawing.Point(0, 0);
			this.Grid.Name = "Grid";
			this.Grid.ObjektProSynchronizaci = null;
			this.Grid.Size = new System.Drawing.Size(240, 504);
			this.Grid.SortEnabled = true;
			this.Grid.TabIndex = 0;
			this.Grid.UID = null;
			// 
			// CiselnikVycetVyber
			//
			NadpisNadForm = "Vícenásobný výběr výčtu hodnot";
			this.Name = "CiselnikVycetVyber";
			this.Size = new System.Drawing.Size(240, 536);
			this.HorniPanel.ResumeLayout(false);

		}
		#endregion 
		private IContainer components = null;
		private bool datumovaPolozka = false;

		private cDefiniceEnum definiceEnum;

		/// <summary>
		/// Set by the five-argument constructor from jeToDatum; changing it later does not alter a
		/// query that has already been built.
		/// </summary>
		public bool DatumovaPolozka
		{
			get { return datumovaPolozka; }
			set { datumovaPolozka = value; }
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{

		}

	}
}
