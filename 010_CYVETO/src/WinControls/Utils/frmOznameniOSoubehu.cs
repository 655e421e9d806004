/*
 * Notice that other users are editing the same record. ShowAsDialog asks the server for the
 * current editors and opens only when that list, excluding the current user, differs from the last
 * one shown. The last list is remembered in PosledniKontrolniSoucetSoubeh on the form; the value
 * VYPNUTO there turns the notice off. Ticking the check box and pressing OK saves a frequency of
 * none for the form and sets that marker.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data ;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Ciselniky ;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Prizpusobeni ;
using CYVETO.WinControls.Utils ;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Utils
{
	/// <summary>
	/// Summary description for frmOznameniOSoubehu.
	/// </summary>
	public class frmOznameniOSoubehu : frmOkZrus
	{
		private CYVETO.WinControls.Basic.AvLabel lblInfo;
		private CYVETO.WinControls.Basic.AvCheckBox chckNezobrazovat;
		private System.Windows.Forms.Timer timer1;
		private CYVETO.WinControls.Basic.AvPanel panel1;
		private CYVETO.WinControls.Basic.AvPanel avPanel2;
		private CYVETO.WinControls.Basic.AvPanel panelProGrid;
		private System.ComponentModel.IContainer components;
		private IKontrolaSoubehu formSoubeh ;

		public frmOznameniOSoubehu(IKontrolaSoubehu formSoubehu)
		{
			//
			// Required for Windows Form Designer support
			//			
			InitializeComponent();
			formSoubeh = formSoubehu;
			NadpisNadForm = "Informace o souběhu";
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


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.lblInfo = new CYVETO.WinControls.Basic.AvLabel();
            this.chckNezobrazovat = new CYVETO.WinControls.Basic.AvCheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new CYVETO.WinControls.Basic.AvPanel();
            this.panelProGrid = new CYVETO.WinControls.Basic.AvPanel();
            this.avPanel2 = new CYVETO.WinControls.Basic.AvPanel();
            this.HorniPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.avPanel2.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(146, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(226, 9);
            this.btnZrus.Name = "btnZrus";
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 328);
            this.DolniPanel.Name = "DolniPanel";
            this.DolniPanel.Size = new System.Drawing.Size(448, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.panelProGrid);
            this.HorniPanel.Controls.Add(this.avPanel2);
            this.HorniPanel.Controls.Add(this.panel1);
            this.HorniPanel.Name = "HorniPanel";
            this.HorniPanel.Size = new System.Drawing.Size(448, 328);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(8, 8);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(203, 16);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Tento objekt je právě editován uživateli:";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chckNezobrazovat
            // 
            this.chckNezobrazovat.GuidProText = null;
            this.chckNezobrazovat.Location = new System.Drawing.Point(16, 8);
            this.chckNezobrazovat.Name = "chckNezobrazovat";
            this.chckNezobrazovat.Size = new System.Drawing.Size(320, 24);
            this.chckNezobrazovat.TabIndex = 1;
            this.chckNezobrazovat.Text = "Příště nezobrazovat informaci o souběžné editaci.";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(448, 32);
            this.panel1.TabIndex = 2;
            // 
            // panelProGrid
            // 
            this.panelProGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProGrid.Location = new System.Drawing.Point(0, 32);
            this.panelProGrid.Name = "panelProGrid";
            this.panelProGrid.Size = new System.Drawing.Size(448, 264);
            this.panelProGrid.TabIndex = 3;
            // 
            // avPanel2
            // 
            this.avPanel2.Controls.Add(this.chckNezobrazovat);
            this.avPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.avPanel2.Location = new System.Drawing.Point(0, 296);
            this.avPanel2.Name = "avPanel2";
            this.avPanel2.Size = new System.Drawing.Size(448, 32);
            this.avPanel2.TabIndex = 4;
            // 
            // frmOznameniOSoubehu
            // 
            this.Name = "frmOznameniOSoubehu";
            this.Size = new System.Drawing.Size(448, 368);
            this.HorniPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.avPanel2.ResumeLayout(false);
        }
		#endregion


		#region zobrazení
		public override DialogResult ShowAsDialog()
		{			
			DialogResult dr = DialogResult.OK ;
			// VYPNUTO skips the server query entirely, and the method returns OK.
			if(formSoubeh.PosledniKontrolniSoucetSoubeh != "VYPNUTO")
			{
				DataTable soubehy = cServerSoubehSingl_Proxy.SeznamSoubehu(formSoubeh.IDZaznamuProSoubeh);
				if (soubehy != null && zmena(soubehy))
				{				
					zobrazTabulku(soubehy);
					dr = base.ShowAsDialog();
				}
			}
			return dr;
		}


		/// <summary>
		/// Concatenates the uid of every row except the current user's, so rows A, B and self give
		/// "AB". If the result equals the stored string, nothing changed and the dialog stays
		/// closed; otherwise the new string is stored. Row order affects the result.
		/// </summary>
		private bool zmena(DataTable tabulka)
		{
			bool zmena = true;
			if(tabulka != null)
			{
				string nechtenySoucet = "";
				foreach (DataRow r in tabulka.Rows)
					if(formSoubeh.UidProKontroluSoubehu != r["uid"].ToString())
						nechtenySoucet+=r["uid"].ToString();
				if(nechtenySoucet != formSoubeh.PosledniKontrolniSoucetSoubeh)
					formSoubeh.PosledniKontrolniSoucetSoubeh = nechtenySoucet;
				else zmena = false;
			}
			return zmena;
		}


		/// <summary>
		/// Builds a read-only grid that shows loginName as Uživatel and vlozeno as Čas in long
		/// date-time format, and fills the middle panel with it.
		/// </summary>
		private void zobrazTabulku(DataTable tabulka)
		{
			AvROGrid dtgrid = new AvROGrid();
			dtgrid.GroupingEnabled = false;
			dtgrid.GroupPanelShow = false;
			dtgrid.ColumnMapping(new string[] {"loginName","vlozeno"}, new string[] {"Uživatel","Čas"});
			dtgrid.LongDateTimeColumns = new string[]{"vlozeno"};
			dtgrid.SetDataTable(tabulka);
			dtgrid.UpravSloupce();
			dtgrid.Dock = DockStyle.Fill;
			panelProGrid.Controls.Add(dtgrid);
		}


		#endregion


		#region overrde


		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (chckNezobrazovat.Checked)
			{
				cSoubeh.UlozFrekvenci(formSoubeh.IDFormulareProSoubeh,
									  cSoubeh.Frekvence.Zadna);	
				formSoubeh.PosledniKontrolniSoucetSoubeh = "VYPNUTO";
			}
		}
		#endregion


	}//class
}
