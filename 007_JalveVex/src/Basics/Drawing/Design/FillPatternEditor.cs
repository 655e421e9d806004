/*
 * Provides a drop-down editor and preview swatch for FillPattern properties in a property grid.
 * EditValue fills a ListBox with "[None]" followed by the type names from FillPattern.Patterns,
 * preselects the current value and shows the list through the editor service. DropDownControl
 * blocks until ValueChanged, on a click, turns the chosen row into a value and closes the
 * drop-down. The edSvc and oldValue fields carry the service and the result between the two
 * methods. PaintValue draws the value's brush into the grid's swatch.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using JalveVex.Basics.Drawing;
using System.Collections;

namespace JalveVex.Basics.Drawing.Design
{
	internal class FillPatternEditor : UITypeEditor
	{
		private IWindowsFormsEditorService edSvc = null;
		private FillPattern oldValue;
		
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if(context != null && context.Instance != null && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if(edSvc != null)
				{
					ListBox ls = new ListBox();
					ls.Items.Add("[None]");

					ArrayList patterns = FillPattern.Patterns;
					foreach (Type type in patterns)
					{
						ls.Items.Add(type.Name);
					}

					if (value==null) ls.SelectedIndex=0;
						else ls.SelectedIndex=1+patterns.IndexOf (value.GetType ());
					ls.Click += new EventHandler(this.ValueChanged);
					oldValue = (value as FillPattern);
                    edSvc.DropDownControl(ls);
				}
			}
			// Holds what ValueChanged chose, or the incoming value when the list was closed
			// without a click.
			return oldValue;
		}
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if(context != null && context.Instance != null)
				return UITypeEditorEditStyle.DropDown;
			
			return base.GetEditStyle(context);
		}
		private void ValueChanged(object sender, System.EventArgs e)
		{
			if (edSvc != null)
			{
				ListBox ls = sender as ListBox;
				if (ls.SelectedIndex==0)
				{
					oldValue=null;
				}
				else
				{
					ArrayList patterns = FillPattern.Patterns;
					Type type = (Type)patterns[ls.SelectedIndex-1];
					// Re-picking the current type keeps the existing instance and its settings;
					// only a different type creates a new one through its parameterless
					// constructor.
					if (oldValue==null || oldValue.GetType()!=type)
					{
						oldValue = (FillPattern)type.GetConstructor (new Type[0]).Invoke (null);
					}
				}
                edSvc.CloseDropDown();
			}
		}
				
		public override System.Boolean GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}
		
		public override void PaintValue(PaintValueEventArgs e)
		{
			
			Rectangle r = e.Bounds;
			FillPattern pattern = (FillPattern)e.Value;
			// A null pattern leaves the swatch unpainted.
			if (pattern!=null) e.Graphics.FillRectangle(pattern.CreateBrush(r),r);
		}
	}
}
