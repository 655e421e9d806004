using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Interfaces;
using CYVETO.Where;

namespace CYVETO.WinControls.Filter
{
	public partial class frmFilterProGrid: CYVETO.WinControls.BasicForms.frmUlozAPridej {
		#region Deklarace kontrol

		/// <summary>
		/// The dialog: the name of the selection and its Czech text above, the operator (and/or),
		/// and the tabs - saved criteria, simple, detail (expert and history are added by the
		/// constructor and InitTpgHistorie when the user settings allow them).
		/// </summary>
		private void InitializeComponent()
		{
			this.panelSProperty = new Panel();
			this.lblNazev = new CYVETO.WinControls.Basic.AvLabel();
			this.txtNazev = new TextBox();
			this.lblVyraz = new CYVETO.WinControls.Basic.AvLabel();
			this.txtFilter = new TextBox();
			this.rbtAnd = new CYVETO.WinControls.Basic.AvRadioButton();
			this.rbtOr = new CYVETO.WinControls.Basic.AvRadioButton();
			this.avLine1 = new CYVETO.WinControls.Basic.AvLine();
			this.tabFilter = new TabControl();
			this.tpgKriteria = new TabPage();
			this.tpgSimple = new TabPage();
			this.tpgDetail = new TabPage();
			this.tpgExpert = new TabPage();
			this.cmdEdit = new CYVETO.WinControls.Basic.AvButton();
			this.cmdZrus = new CYVETO.WinControls.Basic.AvButton();
			this.gpExpert = new CYVETO.WinControls.Basic.AvGroupBox();
			this.btnPridejPodminkuExp = new CYVETO.WinControls.Basic.AvButton();
			this.btnUpravPodminkuExp = new CYVETO.WinControls.Basic.AvButton();
			this.btnOdeberPodminkyExp = new CYVETO.WinControls.Basic.AvButton();
			this.eP_Sol_Exp = new EP_Solution();
			this.pnlNevidimNic = new CYVETO.WinControls.Basic.AvLabel();
			this.panelSProperty.SuspendLayout();
			this.tabFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblNazev, txtNazev
			// 
			this.lblNazev.Location = new System.Drawing.Point(8, 10);
			this.lblNazev.Size = new System.Drawing.Size(48, 13);
			this.lblNazev.Text = "Název:";
			this.txtNazev.Location = new System.Drawing.Point(60, 6);
			this.txtNazev.Name = "txtNazev";
			this.txtNazev.TabIndex = 0;
			this.txtNazev.TextChanged += new System.EventHandler(this.txtNazev_TextChanged);
			// 
			// lblVyraz, txtFilter
			// 
			this.lblVyraz.Location = new System.Drawing.Point(8, 36);
			this.lblVyraz.Size = new System.Drawing.Size(48, 13);
			this.lblVyraz.Text = "Výraz:";
			this.txtFilter.Location = new System.Drawing.Point(60, 32);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Multiline = true;
			this.txtFilter.ReadOnly = true;
			this.txtFilter.ScrollBars = ScrollBars.Vertical;
			this.txtFilter.Size = new System.Drawing.Size(680, 40);
			this.txtFilter.TabIndex = 1;
			// 
			// rbtAnd, rbtOr
			// 
			this.rbtAnd.Location = new System.Drawing.Point(60, 78);
			this.rbtAnd.Size = new System.Drawing.Size(120, 17);
			this.rbtAnd.Text = "Splněny všechny";
			this.rbtAnd.Checked = true;
			this.rbtAnd.TabIndex = 2;
			this.rbtOr.Location = new System.Drawing.Point(190, 78);
			this.rbtOr.Size = new System.Drawing.Size(160, 17);
			this.rbtOr.Text = "Splněna alespoň jedna";
			this.rbtOr.TabIndex = 3;
			this.avLine1.Location = new System.Drawing.Point(8, 100);
			this.avLine1.Size = new System.Drawing.Size(736, 2);
			// 
			// panelSProperty
			// 
			this.panelSProperty.Controls.AddRange(new Control[] { this.lblNazev, this.txtNazev, this.lblVyraz, this.txtFilter, this.rbtAnd, this.rbtOr, this.avLine1 });
			this.panelSProperty.Dock = DockStyle.Top;
			this.panelSProperty.Name = "panelSProperty";
			this.panelSProperty.Size = new System.Drawing.Size(752, 104);
			// 
			// tpgKriteria: the saved criteria, with buttons to load and delete one
			// 
			this.tpgKriteria.Name = "tpgKriteria";
			this.tpgKriteria.Text = "Uložené výběry";
			this.cmdEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmdEdit.Location = new System.Drawing.Point(664, 8);
			this.cmdEdit.Text = "Upravit";
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			this.cmdZrus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmdZrus.Location = new System.Drawing.Point(664, 36);
			this.cmdZrus.Text = "Odstranit";
			this.cmdZrus.Click += new System.EventHandler(this.cmdZrus_Click);
			this.tpgKriteria.Controls.AddRange(new Control[] { this.cmdEdit, this.cmdZrus });
			// 
			// tpgSimple, tpgDetail
			// 
			this.tpgSimple.Name = "tpgSimple";
			this.tpgSimple.Text = "Jednoduchý výběr";
			this.tpgSimple.AutoScroll = true;
			this.tpgDetail.Name = "tpgDetail";
			this.tpgDetail.Text = "Podrobný výběr";
			this.tpgDetail.AutoScroll = true;
			// 
			// tpgExpert: the expression editor and its buttons
			// 
			this.tpgExpert.Name = "tpgExpert";
			this.tpgExpert.Text = "Expertní výběr";
			this.btnPridejPodminkuExp.Location = new System.Drawing.Point(8, 20);
			this.btnPridejPodminkuExp.Text = "Přidat...";
			this.btnPridejPodminkuExp.Click += new System.EventHandler(this.btnPridejPodminkuExp_Click);
			this.btnUpravPodminkuExp.Location = new System.Drawing.Point(8, 48);
			this.btnUpravPodminkuExp.Text = "Upravit...";
			this.btnUpravPodminkuExp.Click += new System.EventHandler(this.btnUpravPodminkuExp_Click);
			this.btnOdeberPodminkyExp.Location = new System.Drawing.Point(8, 76);
			this.btnOdeberPodminkyExp.Text = "Odebrat";
			this.btnOdeberPodminkyExp.Click += new System.EventHandler(this.btnOdeberPodminkyExp_Click);
			this.gpExpert.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.gpExpert.Controls.AddRange(new Control[] { this.btnPridejPodminkuExp, this.btnUpravPodminkuExp, this.btnOdeberPodminkyExp });
			this.gpExpert.Location = new System.Drawing.Point(640, 8);
			this.gpExpert.Size = new System.Drawing.Size(88, 184);
			this.gpExpert.Text = "Podmínky";
			this.eP_Sol_Exp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.eP_Sol_Exp.Location = new System.Drawing.Point(4, 4);
			this.eP_Sol_Exp.Name = "eP_Sol_Exp";
			this.eP_Sol_Exp.Size = new System.Drawing.Size(628, 188);
			this.tpgExpert.Controls.AddRange(new Control[] { this.gpExpert, this.eP_Sol_Exp });
			// 
			// tabFilter
			// 
			this.tabFilter.Controls.AddRange(new Control[] { this.tpgKriteria, this.tpgSimple, this.tpgDetail });
			this.tabFilter.Dock = DockStyle.Fill;
			this.tabFilter.Name = "tabFilter";
			this.tabFilter.SelectedIndex = 1;
			this.tabFilter.SelectedIndexChanged += new System.EventHandler(this.textChanged);
			// 
			// pnlNevidimNic: shown instead of the tabs when the user may see no column
			// 
			this.pnlNevidimNic.Dock = DockStyle.Fill;
			this.pnlNevidimNic.Text = "Nemáte právo vidět žádný sloupec seznamu.";
			this.pnlNevidimNic.Visible = false;
			// 
			// frmFilterProGrid
			// 
			this.HorniPanel.Controls.AddRange(new Control[] { this.tabFilter, this.pnlNevidimNic, this.panelSProperty });
			this.Name = "frmFilterProGrid";
			this.Size = new System.Drawing.Size(752, 420);
			this.Load += new System.EventHandler(this.frmFilterProGrid_Load);
			this.panelSProperty.ResumeLayout(false);
			this.tabFilter.ResumeLayout(false);
			this.ResumeLayout(false);
			gridProperties();
		}

		#endregion

		#region Overrides
		private void vymazHodnoty()
		{
			foreach (Control ctrl in tpgSimple.Controls)
			{
				if (ctrl != null)
					if (ctrl is CYVETO.WinControls.Interfaces.IWhereAbleControl)
						(ctrl as CYVETO.WinControls.Interfaces.IWhereAbleControl).Smaz();
			}
			foreach (Control ctrl in tpgDetail.Controls)
			{
				if (ctrl != null)
					if (ctrl is CYVETO.WinControls.Interfaces.IWhereAbleControl)
						(ctrl as CYVETO.WinControls.Interfaces.IWhereAbleControl).Smaz();
			}
			eP_Sol_Exp.Clean();
			if (eP_Sol_Hist != null)
				eP_Sol_Hist.Clean();
		}

		private void selectFirsItem()
		{
		}
		private void frmFilterProGrid_Load(object sender, System.EventArgs e)
		{
			loadRun = true;
			if (tabFilter.SelectedTab == tpgKriteria)
				selectFirsItem();
			Thisform.ShowInTaskbar = true;
			Thisform.Select();
			textChanged(null, null);
			ReadLookups(false);
			loadRun = false;
		}
		#endregion

		#region Buttony
		private void btnPridejPodminkuExp_Click(object sender, EventArgs e)
		{
			frmExpertPodminka fDupPod = new frmExpertPodminka();
			for (int i = 0; i < predanaDefinice.Names.Length; i++)
				if (predanaDefinice.Types[i] != "CYVETO.WinControls.CiselnikyWhere.AvSeznamSCudlyWhere")
					fDupPod.Kriteria.Rows.Add(new object[] {
						i, predanaDefinice.ColumnNames[i],
						 predanaDefinice.Names[i] });
			fDupPod.Pform = this;
			fDupPod.RefreshCiselnik();

			fDupPod.ShowAsDialog();

			if (fDupPod.Ret != "" && fDupPod.Ret != null)
			{
				histMode = 1;
				ExpertMode = 2;
				eP_Sol_Exp.InsertNextCondition(fDupPod.Ret,
							   fDupPod.RetDb,
							   fDupPod.RetCol,
							   "");
				filterDB = eP_Sol_Exp.VratWhere(false);

				txtFilter.Text = CYVETO.WinControls.Filter.FilterSluzby.VratCSSynataxi(
									 filterDB,
									 predanaDefinice.ColumnNames,
									 predanaDefinice.Names,
									 predanaDefinice.Types,
									 getAvSeznamySCudlyWhere(false),
									 getLogicOperator());
				textChanged(null, null);
			}
		}

		private void btnOdeberPodminkyExp_Click(object sender, EventArgs e)
		{
			eP_Sol_Exp.PerformDropOperation();
		}

		/// <summary>
		/// Poskytuje mi seznam s cudly (zajisti jiny formular) - nutne pro scudlovaci sorty
		/// </summary>
		public CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma SeznamSCudly
		{
			get
			{
				return seznamSCudly;
			}
			set
			{
				seznamSCudly = value;
			}
		}


		#region Expert_tab

		private void eP_Sol_Exp_ExpressionChanged(object sender, EventArgs e)
		{
			filterDB = eP_Sol_Exp.VratWhere(false);

			txtFilter.Text = CYVETO.WinControls.Filter.FilterSluzby.VratCSSynataxi(
								 filterDB,
								 predanaDefinice.ColumnNames,
								 predanaDefinice.Names,
								 predanaDefinice.Types,
								 getAvSeznamySCudlyWhere(false),
								 getLogicOperator());
		}

		private void btnUpravPodminkuExp_Click(object sender, EventArgs e)
		{
			System.Data.DataRow[] drs = eP_Sol_Exp.VratOznacenePodminky();
			if (drs != null)
				foreach (System.Data.DataRow dr1 in drs)
					eP_Sol_Exp_ConditionEditRequest(null, dr1);
		}

		private void eP_Sol_Exp_ConditionEditRequest(Object sender, System.Data.DataRow dr)
		{
			frmExpertPodminka fDupPod = new frmExpertPodminka();
			for (int i = 0; i < predanaDefinice.Names.Length; i++)
			{
				fDupPod.Kriteria.Rows.Add(new object[] {i, predanaDefinice.ColumnNames[i],
						 predanaDefinice.Names[i]});
			}
			fDupPod.RefreshCiselnik();
			fDupPod.Pform = this;
			fDupPod.Nacti(dr);

			fDupPod.ShowAsDialog();

			if (fDupPod.Ret != "" && fDupPod.Ret != null)
			{
				eP_Sol_Exp.EditCondition(fDupPod.Ret,
							 fDupPod.RetDb,
							 fDupPod.RetCol,
							 "",
						 Convert.ToByte(dr["index"]));
				filterDB = eP_Sol_Exp.VratWhere(false);

				txtFilter.Text = CYVETO.WinControls.Filter.FilterSluzby.VratCSSynataxi(
									 filterDB,
									 predanaDefinice.ColumnNames,
									 predanaDefinice.Names,
									 predanaDefinice.Types,
									 getAvSeznamySCudlyWhere(false),
									 getLogicOperator());
			}
		}

		private void eP_Sol_Exp_AfterDropLastCondEvent(object sender, EventArgs e)
		{
			ExpertMode = 0;
		}
		public static System.Drawing.Font bold = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
				System.Drawing.FontStyle.Bold);
		public static System.Drawing.Font nonbold = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
				System.Drawing.FontStyle.Regular);
		#endregion

		#endregion
		#region History_tab
		private static string[] columnNamesHist = { "poradoveCisloZmeny",
										  "property",
										  "staraHodnota",
										  "novaHodnota",
										  "cas",
										  "interniCas",
										  "login" };
		private static string[] publicNamesHist = { "Pořadové číslo změny",
										  "Vlastnost",
										  "Původní hodnota",
										  "Nová hodnota",
										  "Účetní datum",
										  "Systémové datum",
										  "Uživatel" };
		private static string[] columnTypesHist = {"System.String",
										  "CYVETO.WinControls.CiselnikyWhere.CiselnikHistoriePropertyWhere",
										  "System.String",
										  "System.String",
										  "System.DateTime",
										  "System.DateTime",
										  "CYVETO.LanbeVan.Wizards.CiselnikUzivatelWhere" };
		public static string OddelovacHistWheru = "@#$historie$#@";
		#endregion
		#region FilterButtony

		/// <summary>
		/// Shows the dialog for the definition of a list and hands back the chosen selection:
		/// its name, WHERE text and logic operator go into definice. False when the user cancels.
		/// doba is the working window opened by the caller; it is closed once the dialog is built.
		/// </summary>
		public bool VylovFilter(ref cDefiniceFiltru definice, string doba)
		{
			predanaDefinice = definice;
			nastavControlyDleDefinice();
			if (definice.Nazev != null) txtNazev.Text = definice.Nazev;
			rbtOr.Checked = definice.LogicOperator == " or ";
			rbtAnd.Checked = !rbtOr.Checked;
			if (seznamKriterii == null && definice.ReadFromSQLServer && definice.UID != null)
			{
				seznamKriterii = new cSeznamKriterii(definice.UID);
				grid.SetDataTable(seznamKriterii.Tabulka);
				readOptionFromXMLGrid();
			}
			if (!String.IsNullOrEmpty(definice.Vyraz))
				nastavVyraz(tpgDetail, definice.Vyraz, getLogicOperator());
			if (doba != null)
				CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(doba);
			if (ShowAsDialog() != DialogResult.OK)
				return false;
			definice.Nazev = txtNazev.Text.Length > 0 ? txtNazev.Text : "Filtr";
			definice.Vyraz = filterDB;
			definice.LogicOperator = getLogicOperator();
			return true;
		}

		/// <summary>One editor per column of the definition on the simple tab and one on the detail tab, each with its caption.</summary>
		private void nastavControlyDleDefinice()
		{
			if (predanaDefinice.Names == null || predanaDefinice.Names.Length == 0)
			{
				pnlNevidimNic.Visible = true;
				tabFilter.Visible = false;
				return;
			}
			foreach (TabPage tpg in new TabPage[] { tpgSimple, tpgDetail })
			{
				int top = 8;
				for (int i = 0; i < predanaDefinice.Names.Length; i++)
				{
					Control c = VratControlkuProFilter(i);
					if (c == null)
						continue;
					string uid = predanaDefinice.ColumnNames[i];
					((IWhereAbleControl)c).UID = uid;
					((IWhereAbleControl)c).AfterValueChange += new EventHandler(this.textChanged);
					CYVETO.WinControls.Basic.AvLabel lbl = new CYVETO.WinControls.Basic.AvLabel();
					lbl.UID = uid;
					lbl.Text = predanaDefinice.Names[i];
					lbl.SetBounds(8, top + 4, 150, 13);
					c.Location = new System.Drawing.Point(160, top);
					tpg.Controls.Add(lbl);
					tpg.Controls.Add(c);
					top += Math.Max(c.Height, 21) + 4;
				}
			}
		}

		/// <summary>Gives each condition of a WHERE text (joined by logicOperator) to the editor whose column it starts with.</summary>
		private static void nastavVyraz(Control tpg, string vyraz, string logicOperator)
		{
			foreach (Control c in tpg.Controls)
				if (c is IWhereAbleControl) ((IWhereAbleControl)c).Smaz();
			foreach (string cast in vyraz.Split(new string[] { logicOperator }, StringSplitOptions.RemoveEmptyEntries))
			{
				string podminka = cast.Trim();
				foreach (Control c in tpg.Controls)
				{
					IWhereAbleControl w = c as IWhereAbleControl;
					if (w != null && w.UID != null && podminka.StartsWith(w.UID + " "))
					{
						w.RozeberVyraz(podminka);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the WHERE text from the editors of the open tab (the simple one unless the
		/// detail tab is open) and shows its Czech form. The expert and history tabs set their
		/// text themselves.
		/// </summary>
		private void textChanged(object sender, EventArgs e)
		{
			if (!provadejtextCh || predanaDefinice == null || ExpertMode == 2 || HistMode == 2)
				return;
			TabPage tpg = tabFilter.SelectedTab == tpgDetail ? tpgDetail : tpgSimple;
			Hashtable ht = predanaDefinice.AdditionalParms ?? new Hashtable();
			filterDB = SetavWhere(tpg, ref ht, getLogicOperator(), out addParamVyraz);
			Hashtable htCz = new Hashtable();
			txtFilter.Text = SetavWhere(tpg, ref htCz, getLogicOperator(), false, true);
			if (tpg == tpgDetail) pannaDetailFiltr = false; else pannaSimpleFiltr = false;
			ItemUlozEnabled = predanaDefinice.ReadFromSQLServer && txtNazev.Text.Length > 0;
		}

		private void txtNazev_TextChanged(object sender, EventArgs e)
		{
			textChanged(sender, e);
		}

		/// <summary>Saves the selection under its name among the criteria of the list (a criterion of the same name is replaced).</summary>
		private void cmdAddSimple_Click(object sender, EventArgs e)
		{
			if (seznamKriterii == null || txtNazev.Text.Length == 0)
				throw new OnlyInformationException("Výběr nelze uložit bez názvu.");
			DataRow dr = null;
			foreach (DataRow r in seznamKriterii.Tabulka.Rows)
				if (r["name"].ToString() == txtNazev.Text) dr = r;
			if (dr == null)
			{
				dr = seznamKriterii.Tabulka.NewRow();
				seznamKriterii.Tabulka.Rows.Add(dr);
			}
			dr["name"] = txtNazev.Text;
			dr["criteria"] = filterDB;
			dr["criteriaCZ"] = txtFilter.Text;
			dr["logicOperator"] = getLogicOperator();
			dr["logicOperatorCZ"] = rbtOr.Checked ? "nebo" : "a";
			string nazvy = null, vyrazy = null;
			foreach (AvSeznamSCudlyWhere sw in getAvSeznamySCudlyWhere(true))
			{
				nazvy = nazvy == null ? sw.UID : nazvy + "/**/" + sw.UID;
				vyrazy = vyrazy == null ? sw.Syntax : vyrazy + "/**/" + sw.Syntax;
			}
			dr["nazvyPodseznamu"] = (object)nazvy ?? DBNull.Value;
			dr["vyrazyPodseznamu"] = (object)vyrazy ?? DBNull.Value;
			seznamKriterii.Uloz();
			grid.RefreshDataSource();
		}

		/// <summary>Back to the empty filter.</summary>
		private void cmdShowDefault_Click(object sender, EventArgs e)
		{
			vymazHodnoty();
			ExpertMode = 0;
			HistMode = 0;
			textChanged(null, null);
		}

		/// <summary>Saves the selection and runs it.</summary>
		private void cmdAddOK_Click(object sender, EventArgs e)
		{
			cmdAddSimple_Click(sender, e);
			btnOK_Click(sender, e);
		}

		/// <summary>Runs the filter: the dialog closes with OK and VylovFilter hands back its WHERE text.</summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (ExpertMode != 2 && HistMode != 2)
				filterDB = sestavVyraz();
			FilterExpression = filterDB;
			Thisform.DialogResult = DialogResult.OK;
		}

		/// <summary>The saved criterion picked in the grid is loaded into the dialog.</summary>
		private void cmdEdit_Click(object sender, EventArgs e)
		{
			nastavFilterPodleDR(grid.CurrentDataRow, true);
		}

		/// <summary>The saved criterion picked in the grid is deleted.</summary>
		private void cmdZrus_Click(object sender, EventArgs e)
		{
			DataRow dr = grid.CurrentDataRow;
			if (dr == null || seznamKriterii == null)
				return;
			dr.Delete();
			seznamKriterii.Tabulka.AcceptChanges();
			seznamKriterii.Uloz();
			grid.RefreshDataSource();
		}

		/// <summary>Fills the name, operator and editors from a saved criterion; prepni opens the tab that holds it.</summary>
		private void nastavFilterPodleDR(DataRow dr, bool prepni)
		{
			if (dr == null || jsemInImplicitClick)
				return;
			provadejtextCh = false;
			try
			{
				txtNazev.Text = dr["name"].ToString();
				rbtOr.Checked = dr["logicOperator"].ToString() == " or ";
				rbtAnd.Checked = !rbtOr.Checked;
				TabPage tpg = getTabPageForPodSeznamCriteria(dr);
				nastavVyraz(tpg, dr["criteria"].ToString(), getLogicOperator());
				getAvSeznamySCudlyWhereCriteria(false, dr, null, null);
				if (prepni)
					tabFilter.SelectedTab = tpg;
			}
			finally
			{
				provadejtextCh = true;
			}
			textChanged(null, null);
		}

		/// <summary>The "implicit" and "count" flags of a saved criterion are stored as soon as they are changed in the grid.</summary>
		private void grid_ColumnValueChanged(object sender, CYVETO.WinControls.Custom.AvCellValueChangedEventArgs2 e)
		{
			if (seznamKriterii == null)
				return;
			if (e.FieldName == "implicit" && e.Value is bool && (bool)e.Value)
				foreach (DataRow r in seznamKriterii.Tabulka.Rows)
					if (r != e.RowInTable) r["implicit"] = false;
			seznamKriterii.Uloz();
		}

		/// <summary>All (or only the filled) sub-list conditions of the open tab.</summary>
		private AvSeznamSCudlyWhere[] getAvSeznamySCudlyWhere(bool onlyFilled)
		{
			return getAvSeznamySCudlyWhere(onlyFilled, null);
		}

		/// <summary>Makes the export and import buttons of the criteria tab (once).</summary>
		private void inicializujBtnExportImport()
		{
			if (btnExport != null)
				return;
			btnExport = new CYVETO.WinControls.Basic.AvButton();
			btnExport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnExport.Location = new System.Drawing.Point(664, 64);
			btnExport.Text = "Export...";
			btnImport = new CYVETO.WinControls.Basic.AvButton();
			btnImport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnImport.Location = new System.Drawing.Point(664, 92);
			btnImport.Text = "Import...";
			tpgKriteria.Controls.Add(btnExport);
			tpgKriteria.Controls.Add(btnImport);
		}

		/// <summary>The values of the simple tab (by column), or of vyraz when it is given.</summary>
		private VyplneneHodnoty vratSimple(string vyraz, bool zTabu)
		{
			VyplneneHodnoty hodnoty = new VyplneneHodnoty();
			Hashtable ht = new Hashtable();
			if (zTabu || vyraz == null)
				SetavWhere(tpgSimple, ref ht, getLogicOperator(), false, false, hodnoty);
			else
				foreach (string cast in vyraz.Split(new string[] { getLogicOperator() }, StringSplitOptions.RemoveEmptyEntries))
				{
					string podminka = cast.Trim();
					int mezera = podminka.IndexOf(' ');
					if (mezera > 0) hodnoty.PridejHodnotuFiltru(podminka.Substring(0, mezera), podminka);
				}
			return hodnoty;
		}

		/// <summary>Fills the editors of the detail tab from the given values (the conditions of the simple tab), once.</summary>
		private void sestavDetailFiltr(VyplneneHodnoty hodnoty)
		{
			if (!pannaDetailFiltr || hodnoty == null)
				return;
			foreach (Control c in tpgDetail.Controls)
			{
				IWhereAbleControl w = c as IWhereAbleControl;
				if (w != null && w.UID != null && hodnoty[w.UID] != null)
					w.RozeberVyraz(hodnoty[w.UID].ToString());
			}
			pannaDetailFiltr = false;
		}

		/// <summary>The WHERE text of the open tab with the history conditions appended behind OddelovacHistWheru.</summary>
		private void sestavFilterSimplDetailHist()
		{
			string hist = eP_Sol_Hist == null ? null : eP_Sol_Hist.VratWhere(false);
			string zaklad = (ExpertMode == 2) ? eP_Sol_Exp.VratWhere(false) : sestavVyraz();
			filterDB = String.IsNullOrEmpty(hist) ? zaklad : zaklad + OddelovacHistWheru + hist;
			txtFilter.Text = filterDB;
		}

		/// <summary>Name of the selection as typed in the dialog.</summary>
		public string GetFilterName()
		{
			return txtNazev.Text;
		}

		public object AnyObject { get { return anyObject; } set { anyObject = value; } }
		public string IdProTempHist { get { return idProTempHist; } set { idProTempHist = value; } }
		public string NazevProcProNaplneniTmpHist { get { return nazevProcProNaplneniTmpHist; } set { nazevProcProNaplneniTmpHist = value; } }
		public string PrimaryTableName { get { return primaryTableName; } set { primaryTableName = value; } }
		public string PrimaryTablePrefix { get { return primaryTablePrefix; } set { primaryTablePrefix = value; } }

		/// <summary>The filled sub-list conditions of the open tab; null when there are none.</summary>
		public AvSeznamSCudlyWhere[] GetAvSeznamSCudlyWhereObecne()
		{
			AvSeznamSCudlyWhere[] p = getAvSeznamySCudlyWhere(true);
			return p.Length == 0 ? null : p;
		}

		/// <summary>The Czech text of the selection with the conditions of its sub-lists.</summary>
		public string SestavCzFilterSimplDetailHist(AvSeznamSCudlyWhere[] podseznamy)
		{
			return FilterSluzby.VratCSSynataxi(filterDB, predanaDefinice.ColumnNames, predanaDefinice.Names,
				predanaDefinice.Types, podseznamy, getLogicOperator());
		}

		/// <summary>
		/// The Czech text of a saved WHERE text (its history part, behind OddelovacHistWheru, is
		/// shown after "historie:").
		/// </summary>
		public static string SestavCzFilterSimplDetailHist(string where, AvSeznamSCudlyWhere[] podseznamy, cDefiniceFiltru definice,
			string identifikaceGridu, string logicOperator)
		{
			if (where == null)
				return null;
			string hist = null;
			int i = where.IndexOf(OddelovacHistWheru);
			if (i > -1)
			{
				hist = where.Substring(i + OddelovacHistWheru.Length);
				where = where.Substring(0, i);
			}
			string cs = FilterSluzby.VratCSSynataxi(where, definice.ColumnNames, definice.Names, definice.Types, podseznamy, logicOperator);
			if (!String.IsNullOrEmpty(hist))
				cs += (cs.Length > 0 ? " a " : "") + "historie: " + FilterSluzby.VratCSSynataxi(hist, columnNamesHist, publicNamesHist, columnTypesHist);
			return cs;
		}

		/// <summary>
		/// The SQL WHERE of a saved selection for loading the list: its part before
		/// OddelovacHistWheru; maHistorii tells whether a history part follows.
		/// </summary>
		public static string VratSqlWhereSimplDetailHist(string where, cDefiniceFiltru definice, string identifikaceGridu, ref bool maHistorii,
			string primaryTableName, string primaryTablePrefix, string nazevProcProNaplneniTmpHist, string guid, bool cesky)
		{
			maHistorii = false;
			if (where == null)
				return null;
			int i = where.IndexOf(OddelovacHistWheru);
			if (i < 0)
				return where;
			maHistorii = true;
			return where.Substring(0, i);
		}

		/// <summary>Fills the dialog from the implicit saved selection of the list of definice.</summary>
		public void VylovFilterProImplicit(ref cDefiniceFiltru definice)
		{
			predanaDefinice = definice;
			nastavControlyDleDefinice();
			seznamKriterii = new cSeznamKriterii(definice.UID);
			grid.SetDataTable(seznamKriterii.Tabulka);
			DataRow dr = seznamKriterii.VratImplicit();
			if (dr != null)
				nastavFilterPodleDR(dr, true);
		}

		/// <summary>The Czech text of the saved selection nazevVyberu with its sub-list conditions.</summary>
		public string GetCSSyntaxProImplicitSPodsez(string nazevVyberu)
		{
			DataRow dr = najdiKriterium(nazevVyberu);
			if (dr == null)
				return null;
			return FilterSluzby.VratCSSynataxi(dr["criteria"].ToString(), predanaDefinice.ColumnNames, predanaDefinice.Names,
				predanaDefinice.Types, getAvSeznamySCudlyWhereCriteria(true, dr, null, null), dr["logicOperator"].ToString());
		}

		/// <summary>
		/// Hands the sub-list conditions (of the saved selection nazevVyberu, or of the open tab)
		/// to the list's data source as parameters, one per sub-list under its name.
		/// </summary>
		public void PridejParametryPodSeznamu(CYVETO.CYVETOFramework.IDataSource objekt, string nazevVyberu)
		{
			DataRow dr = nazevVyberu == null ? null : najdiKriterium(nazevVyberu);
			AvSeznamSCudlyWhere[] podseznamy = dr != null ? getAvSeznamySCudlyWhereCriteria(true, dr, null, null) : getAvSeznamySCudlyWhere(true);
			if (podseznamy == null)
				return;
			if (objekt.AdditionalParms == null)
				objekt.AdditionalParms = new Hashtable();
			foreach (AvSeznamSCudlyWhere p in podseznamy)
				if (p != null && !String.IsNullOrEmpty(p.Syntax))
					objekt.AdditionalParms[p.UID] = p.Syntax;
		}

		private DataRow najdiKriterium(string nazev)
		{
			if (seznamKriterii != null)
				foreach (DataRow r in seznamKriterii.Tabulka.Rows)
					if (r["name"].ToString() == nazev)
						return r;
			return null;
		}

		#endregion
	}
}
