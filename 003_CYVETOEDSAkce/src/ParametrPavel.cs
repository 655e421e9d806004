/*
 * A panel that pairs a parameter grid with a button strip bound to it. The grid is loaded once,
 * until ResetNacteno clears the flag. A change in either the grid or the base panel counts as a
 * change. VratBusiness accepts only DataTable as T and returns the grid's table only when
 * something changed, otherwise null.
 */
using System;
using System.Text;
using CYVETO.EDS.Base;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using System.Data;
using System.Drawing;

namespace CYVETO.EDS.Akce
{
	public class ParametrPavel : EDSFormPanel
	{
		private GridParametr gridParametr1;
		private GridTlacitka gridTlacitka1;


		public void ResetNacteno()
		{
			nacteno = false;
		}

		public override bool Zmeneno
		{
			get
			{
				// Non-short-circuit OR, so both sides are always evaluated.
				return gridParametr1.Zmeneno | (base.Zmeneno);
			}
		}

		public override void NastavZmeneno(bool zmeneno)
		{
			base.NastavZmeneno(zmeneno);
			// Keeps the grid's change flag in step with the panel's own.
			gridParametr1.NastavZmeneno(zmeneno);
		}

		public override void Init(cSynchroDataFormu objDataZalozek)
		{
			ObjDataZalozek = objDataZalozek;
			gridParametr1.Init(objDataZalozek.dataFormu);
		}
		private bool nacteno = false;

		public ParametrPavel()
		{
			InitializeComponent();
			gridTlacitka1.Init(null, gridParametr1);
		}

		public void NaplnReportTable(DataTable dt)
		{
			gridParametr1.NaplnReportTable(dt);
		}//NaplnReportTable

		public override void Nacti()
		{
			if (!nacteno)
			{
				gridParametr1.NactiData();
				nacteno = true;
			}
		}//Nacti

		public override T VratBusiness<T>()
		{
			if (typeof(T) != typeof(DataTable))
				throw new Exception("Panel Parametry musí vracet objekt typu DataTable");
			// When nothing changed, default(T) is null because DataTable is a reference type.
			if (Zmeneno)
				return gridParametr1.VratTabulku() as T;
			return default(T);
		}//VratBusiness

		public override bool ValidujHodnoty()
		{
			StringBuilder protokol = new StringBuilder();
			if (!gridParametr1.ValidateAll(ref protokol))
			{
				// All row messages from ValidateAll are shown together in one box.
				AvMessageBox.Show(protokol.ToString() + "Data nutno opravit", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}//ValidujHodnoty

		private void InitializeComponent()
		{
			this.gridParametr1 = new GridParametr();
			this.gridTlacitka1 = new GridTlacitka();
			this.SuspendLayout();
			// 
			// gridParametr1
			// 
			this.gridParametr1.AllowUserToDeleteRows = false;
			this.gridParametr1.AutoResizeColumnsOnCreation = true;
			this.gridParametr1.AutoScroll = true;
			this.gridParametr1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.gridParametr1.BackColor = Color.Transparent;
			this.gridParametr1.Bdc = null;
			this.gridParametr1.BottomCounterColor = Color.AntiqueWhite;
			this.gridParametr1.BusObjekt = null;
			this.gridParametr1.DBReadOnlyColumns = null;
			this.gridParametr1.DefaultDecimalPlaces = 3;
			this.gridParametr1.DefaultEmptyValueForDec = 0;
			this.gridParametr1.DefaultEmptyValueForInt32 = 0;
			this.gridParametr1.DefaultShowDetail = false;
			this.gridParametr1.Dock = DockStyle.Fill;
			this.gridParametr1.EnableFancyLook = false;
			this.gridParametr1.ForeColor = SystemColors.ControlText;
			this.gridParametr1.GridHeadersColor = Color.AntiqueWhite;
			this.gridParametr1.IdForXML = null;
			this.gridParametr1.IsMultiSelect = true;
			this.gridParametr1.Location = new Point(0, 0);
			this.gridParametr1.ModAddParams = false;
			this.gridParametr1.Name = "gridParametr1";
			this.gridParametr1.NoveUkladani = false;
			this.gridParametr1.PictureBoxProNevyplneny = null;
			this.gridParametr1.RowsCountForAutoSizeColumns = 20;
			this.gridParametr1.Size = new Size(502, 150);
			this.gridParametr1.SqlObjectName = null;
			this.gridParametr1.TabIndex = 1;
			this.gridParametr1.VsechnyVyrazy = false;
			// 
			// gridTlacitka1
			// 
			this.gridTlacitka1.BackColor = Color.Transparent;
			this.gridTlacitka1.Dock = DockStyle.Right;
			this.gridTlacitka1.Location = new Point(502, 0);
			this.gridTlacitka1.ModAddParams = false;
			this.gridTlacitka1.Name = "gridTlacitka1";
			this.gridTlacitka1.PictureBoxProNevyplneny = null;
			this.gridTlacitka1.Size = new Size(79, 150);
			this.gridTlacitka1.TabIndex = 0;
			this.gridTlacitka1.VsechnyVyrazy = false;
			// 
			// ParametrPavel
			// 
			this.Controls.Add(this.gridParametr1);
			this.Controls.Add(this.gridTlacitka1);
			this.Name = "ParametrPavel";
			this.Size = new Size(581, 150);
			this.ResumeLayout(false);
		}//InitializeComponent
	}//ParametrPavel
}
