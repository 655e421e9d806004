/*
 * A signature panel: a bold "Podpis" group box fills the control and holds the "Vypracoval" and
 * "Schvalil" text boxes with their labels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	public class ZadejRozPodpis : System.Windows.Forms.UserControl
	{
		private AvGroupBox groupBox1;
		private AvLabel lblVypracoval;
		private AvLabel lblSchvalil;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The two text boxes are public, so the hosting form reads and fills the names directly.
		/// </summary>
		public AvTextBox txtSchvalil;
		public AvTextBox txtVypracoval;

		public ZadejRozPodpis()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's component container is disposed only on explicit disposal, and only
			// if it was created.
			if( disposing )
			{
				if (components != null) 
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
			this.txtSchvalil = new CYVETO.WinControls.Basic.AvTextBox();
			this.txtVypracoval = new CYVETO.WinControls.Basic.AvTextBox();
			this.lblSchvalil = new CYVETO.WinControls.Basic.AvLabel();
			this.lblVypracoval = new CYVETO.WinControls.Basic.AvLabel();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtSchvalil,
																					this.txtVypracoval,
																					this.lblSchvalil,
																					this.lblVypracoval});
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(232, 64);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Podpis";
			// 
			// txtSchvalil
			// 
			this.txtSchvalil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSchvalil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtSchvalil.Location = new System.Drawing.Point(72, 36);
			this.txtSchvalil.Name = "txtSchvalil";
			this.txtSchvalil.Size = new System.Drawing.Size(152, 20);
			this.txtSchvalil.TabIndex = 3;
			// 
			// txtVypracoval
			// 
			this.txtVypracoval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtVypracoval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtVypracoval.Location = new System.Drawing.Point(72, 13);
			this.txtVypracoval.Name = "txtVypracoval";
			this.txtVypracoval.Size = new System.Drawing.Size(152, 20);
			this.txtVypracoval.TabIndex = 2;
			// 
			// lblSchvalil
			// 
			this.lblSchvalil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblSchvalil.Location = new System.Drawing.Point(8, 38);
			this.lblSchvalil.Name = "lblSchvalil";
			this.lblSchvalil.Size = new System.Drawing.Size(43, 13);
			this.lblSchvalil.TabIndex = 1;
			this.lblSchvalil.Text = "Schválil";
			// 
			// lblVypracoval
			// 
			this.lblVypracoval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblVypracoval.Location = new System.Drawing.Point(8, 16);
			this.lblVypracoval.Name = "lblVypracoval";
			this.lblVypracoval.Size = new System.Drawing.Size(60, 13);
			this.lblVypracoval.TabIndex = 0;
			this.lblVypracoval.Text = "Vypracoval";
			// 
			// ZadejRozPodpis
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1});
			this.Name = "ZadejRozPodpis";
			this.Size = new System.Drawing.Size(232, 64);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
