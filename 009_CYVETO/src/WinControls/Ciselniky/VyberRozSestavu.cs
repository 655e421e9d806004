/*
 * User control with two public radio buttons in a group box for choosing a screen or a print
 * report; callers read the choice from their Checked state, and the screen option starts checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Výběr sestavy (obrazovková nebo tisková).
	/// </summary>
    public class VyberRozSestavu : System.Windows.Forms.UserControl
	{
		CYVETO.WinControls.Basic.AvGroupBox groupBox1;
		public CYVETO.WinControls.Basic.AvRadioButton rbtTiskova;
		public CYVETO.WinControls.Basic.AvRadioButton rbtObrazovkova;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public VyberRozSestavu()
		{
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, not when called from a
			// finalizer.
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
            this.rbtTiskova = new CYVETO.WinControls.Basic.AvRadioButton();
            this.rbtObrazovkova = new CYVETO.WinControls.Basic.AvRadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.rbtTiskova,
																					 this.rbtObrazovkova});
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(238)));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(99, 58);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sestava";
            // 
            // rbtTiskova
            // 
            this.rbtTiskova.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(238)));
            this.rbtTiskova.Location = new System.Drawing.Point(8, 32);
            this.rbtTiskova.Name = "rbtTiskova";
            this.rbtTiskova.Size = new System.Drawing.Size(64, 24);
            this.rbtTiskova.TabIndex = 1;
            this.rbtTiskova.Text = "Tisková";
            // 
            // rbtObrazovkova
            // 
            this.rbtObrazovkova.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(238)));
            this.rbtObrazovkova.Checked = true;
            this.rbtObrazovkova.Location = new System.Drawing.Point(8, 13);
            this.rbtObrazovkova.Name = "rbtObrazovkova";
            this.rbtObrazovkova.Size = new System.Drawing.Size(89, 24);
            this.rbtObrazovkova.TabIndex = 0;
            this.rbtObrazovkova.TabStop = true;
            this.rbtObrazovkova.Text = "Obrazovková";
            // 
            // VyberRozSestavu
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1});
            this.Name = "VyberRozSestavu";
            this.Size = new System.Drawing.Size(99, 58);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
