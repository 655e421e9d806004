/*
 * Paints a Windows Forms control, built by reflection from a type name, as a scaled bitmap inside
 * a report box. The Control getter creates the instance lazily, and changing ControlType drops it
 * so the new type is built. Render adds a fresh copy to the production page, and that copy builds
 * its own control when painted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using JalveVex.Basics;
using JalveVex.Basics.Utils;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Shows a Windows Forms control (named by its type) as a picture of it.
	/// </summary>
	[ToolboxBitmap(typeof(WinFormsControl))]
	public class WinFormsControl : Box
	{
		private string controlType = "System.Windows.Forms.Button";
		private string controlText = string.Empty;
		private System.Windows.Forms.Control control;

		[Stored(StoredModes.Value)]
		[Category("Appearance")]
		[DefaultValue("System.Windows.Forms.Button")]
		public string ControlType
		{
			get { return controlType; }
			set { controlType = value; control = null; }
		}

		[Stored(StoredModes.Value)]
		[Category("Appearance")]
		[ReportBindable]
		[DefaultValue("")]
		public string ControlText
		{
			get { return controlText; }
			// If no control exists yet, the text is applied when the getter creates it.
			set { controlText = value; if (control != null) control.Text = value; }
		}

		/// <summary>
		/// The control instance (created from ControlType on first use); scripts may set its properties.
		/// </summary>
		[Browsable(false)]
		public System.Windows.Forms.Control Control
		{
			get
			{
				if (control == null)
				{
					Type t = TypeUtils.FindType(controlType);
					// If the type is not found or is not a Control, the field stays null,
					// PaintContent draws nothing, and creation is tried again on the next access.
					if (t != null && typeof(System.Windows.Forms.Control).IsAssignableFrom(t))
					{
						control = (System.Windows.Forms.Control)Activator.CreateInstance(t);
						control.Text = controlText;
					}
				}
				return control;
			}
			set { control = value; }
		}

		protected override void PaintContent(PaintArguments args)
		{
			System.Windows.Forms.Control c = Control;
			RectangleF r = ContentRectangle;
			if (c == null || r.Width <= 0 || r.Height <= 0)
				return;
			// the control is drawn at screen resolution (96 dpi) and scaled to the box
			int w = Math.Max(1, (int)(r.Width * 96 / 300));
			// For example, a 600 by 150 content rectangle gives a 192 by 48 pixel bitmap. Math.Max
			// keeps each side at least one pixel, since Bitmap accepts no zero size.
			int h = Math.Max(1, (int)(r.Height * 96 / 300));
			c.Size = new Size(w, h);
			using (Bitmap bmp = new Bitmap(w, h))
			{
				c.DrawToBitmap(bmp, new Rectangle(0, 0, w, h));
				args.Graphics.DrawImage(bmp, r);
			}
		}

		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			WinFormsControl target = production as WinFormsControl;
			// Only type and text are copied, so properties a script set on the template's Control
			// instance do not reach the production copy.
			target.ControlType = ControlType;
			target.ControlText = ControlText;
		}

		public override void Render()
		{
			WinFormsControl production = new WinFormsControl();
			PopulateProperties(production);
			RenderLocation(production);
			Engine.ProductionPage.Controls.Add(production);
		}
	}
}
