/*
 * Fixed-size dialog that holds a format editor control, with OK and Cancel buttons whose
 * DialogResult values close the form. TextFormat passes the value into the editor and reads it
 * back, but returns null when the edited style is General. Callers therefore get null for the
 * plain case.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalveVex.Basics.Text.Design
{
	internal class FormatForm : Form
	{
		private FormatEditorControl formatEditorControl1;
		private System.Windows.Forms.Button okbutton;
		private System.Windows.Forms.Button cancelButton;

		public FormatForm()
		{
			InitializeComponent();
		}
		public TextFormat TextFormat
		{
			get
			{
				if( formatEditorControl1.TextFormat.FormatStyle != TextFormatStyle.General )
					return formatEditorControl1.TextFormat;
				else
					return null;
			}
			set
			{
				formatEditorControl1.TextFormat = value;
			}
		}

		public FormatForm( TextFormat textFormat ) : this()
		{
			this.TextFormat = textFormat;
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.Container components = null;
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

		private void InitializeComponent()
		{
			this.formatEditorControl1 = new FormatEditorControl();
			this.okbutton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.formatEditorControl1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right;
			this.formatEditorControl1.Name = "formatEditorControl1";
			this.formatEditorControl1.Size = new System.Drawing.Size(328, 259);
			this.formatEditorControl1.TabIndex = 0;
			this.okbutton.Anchor = AnchorStyles.Bottom;
			this.okbutton.DialogResult = DialogResult.OK;
			this.okbutton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okbutton.Location = new System.Drawing.Point(79, 265);
			this.okbutton.Name = "okbutton";
			this.okbutton.TabIndex = 1;
			this.okbutton.Text = "OK";
			this.cancelButton.Anchor = AnchorStyles.Bottom;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Location = new System.Drawing.Point(175, 265);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(328, 296);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.cancelButton,
																		   this.okbutton,
																		   this.formatEditorControl1});
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormatForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Format";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
