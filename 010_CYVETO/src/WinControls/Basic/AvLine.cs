namespace CYVETO.WinControls.Basic
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class AvLine : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		public AvLine()
		{
			this.InitializeComponent();
			// Assigning the size to itself raises SizeChanged, which forces the height to the line
			// height.
			this.Size = this.Size; //pro refresh velikosti v defektu			
		}

		/// <summary>
		/// Mel by byt nastaven na true pokud je usercontrol umisten 
		/// v defektnim kontajneru (samotne *Line ma vlastnost TabStop 
		/// nastavenou na false)
		/// </summary>
		private bool av3Defect = true;

		/// <summary>
		/// Setting this re-runs the thickness setter so the height is recalculated for the new
		/// mode.
		/// </summary>
		public bool Av3Defect
		{
			get
			{
				return this.av3Defect;
			}
			set
			{
				this.av3Defect = value;
				TloustkaCary = TloustkaCary;
			}
		}

		private int tloustkaCary = 1;

		public int TloustkaCary
		{
			get
			{
				return tloustkaCary;
			}
			set
			{
				tloustkaCary = value;
				// In the Av3Defect mode the control is one pixel taller than the line, so
				// thickness 1 gives height 2.
				if (Av3Defect)
					hheight = tloustkaCary + 1;
				else
					hheight = tloustkaCary;
			}
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);
			
			System.Drawing.Pen pen = new Pen(ForeColor, TloustkaCary);
			// Draws through the middle of the thickness; with thickness 3 the pen centre is at y =
			// 1.
			e.Graphics.DrawLine(pen, 0, TloustkaCary / 2, this.Width, TloustkaCary / 2);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Always false, and there is no setter, so the line is never a tab stop.
		/// </summary>
		[DefaultValue(false)]
		new public bool TabStop
		{
			get 
			{
				return false;
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Enabled = false;
			this.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.Name = "AvLine";
			this.Size = new System.Drawing.Size(320, 40);
			this.SizeChanged += new EventHandler(AvLine_SizeChanged);
		}

		#endregion

		private void AvLine_SizeChanged(object sender, EventArgs e)
		{
			// The height is fixed by the line thickness, so any height set from outside is
			// overwritten.
			this.Height = hheight;
		}
		private int hheight = 1;
	}
}
