/*
 * User control with two public radio buttons for choosing whether amounts show in thousands or in
 * crowns. Jmenovatel turns that choice into a divisor, and Vodorovne switches between the stacked
 * designer layout and a single-row layout.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Výběr zobrazení částek (v tisících nebo v korunách).
	/// </summary>
    public class VyberZobrazeniCastek : System.Windows.Forms.UserControl
	{
		CYVETO.WinControls.Basic.AvGroupBox groupBox1;
		public CYVETO.WinControls.Basic.AvRadioButton rbtTisice;
		public CYVETO.WinControls.Basic.AvRadioButton rbtKoruny;

        public CYVETO.WinControls.Basic.AvGroupBox GroupBox1
        {
            get { return groupBox1; }
            set { groupBox1 = value; }
        }
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private bool vodorovne = false;

		public VyberZobrazeniCastek()
		{
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}
        /// <summary>
        /// 1000 when rbtTisice is checked (the designer default), otherwise 1; for example, 2500000
        /// divided by it shows as 2500.
        /// </summary>
        public int Jmenovatel
        {
            get { return rbtTisice.Checked ? 1000 : 1; }
        }
        [DefaultValue((string)null)]
        public bool Vodorovne
        {
            get { return vodorovne; }
            set
            {
                // Returns early when the value is unchanged; the initial false already matches the
                // designer layout, so no redraw is needed at construction.
                if (vodorovne == value) return;
                vodorovne = value;
                redrawDesign(vodorovne);
            }
        }
        /// <summary>
        /// Only the control size and rbtKoruny move, while rbtTisice stays at (8, 16). Horizontal
        /// puts rbtKoruny on the same row at x 80; vertical puts it back below at (8, 32), as in
        /// the designer.
        /// </summary>
        private void redrawDesign(bool vodorovne)
        {
            if (vodorovne)
            {
                this.Size = new System.Drawing.Size(168, 32);
                this.rbtKoruny.Location = new System.Drawing.Point(80, 16);
            }
            else
            {
                this.Size = new System.Drawing.Size(112, 64);
                this.rbtKoruny.Location = new System.Drawing.Point(8, 32);
            }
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
            this.groupBox1 = new CYVETO.WinControls.Basic.AvGroupBox();
            this.rbtKoruny = new CYVETO.WinControls.Basic.AvRadioButton();
            this.rbtTisice = new CYVETO.WinControls.Basic.AvRadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtKoruny);
            this.groupBox1.Controls.Add(this.rbtTisice);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(112, 64);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Zobrazení částek";
            // 
            // rbtKoruny
            // 
            this.rbtKoruny.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbtKoruny.Location = new System.Drawing.Point(8, 32);
            this.rbtKoruny.Name = "rbtKoruny";
            this.rbtKoruny.Size = new System.Drawing.Size(80, 13);
            this.rbtKoruny.TabIndex = 1;
            this.rbtKoruny.Text = "V korunách";
            // 
            // rbtTisice
            // 
            this.rbtTisice.Checked = true;
            this.rbtTisice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbtTisice.Location = new System.Drawing.Point(8, 16);
            this.rbtTisice.Name = "rbtTisice";
            this.rbtTisice.Size = new System.Drawing.Size(80, 13);
            this.rbtTisice.TabIndex = 0;
            this.rbtTisice.TabStop = true;
            this.rbtTisice.Text = "V tisících";
            // 
            // VyberZobrazeniCastek
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "VyberZobrazeniCastek";
            this.Size = new System.Drawing.Size(112, 64);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
