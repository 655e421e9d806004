using System;
using System.Windows.Forms;

namespace CYVETO.WinControls.Filter
{
	public partial class frmFilterProGrid: CYVETO.WinControls.BasicForms.frmUlozAPridej {
		#region Deklarace kontrol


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
		#endregion
	}
}
