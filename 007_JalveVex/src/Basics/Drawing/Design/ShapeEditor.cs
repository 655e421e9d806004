using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace JalveVex.Basics.Drawing.Design {
	#region Path editor
	/// <summary>
	/// Drop-down editor that picks a shape type from ShapeBase.Shapes and previews the chosen
	/// shape.
	/// </summary>
	class ShapeEditor : UITypeEditor {
		private IWindowsFormsEditorService edSvc = null;
		private ShapeBase oldValue;

		// Displays the UI for value selection.
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			// If we have an instance of the editor and can get an IWindowsFormsEditorService to display
			// the drop-down UI, go ahead and handle it.
			if(context != null && context.Instance != null && provider != null) {
				// Attempt to obtain the editor service
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				// If we got the editor service, we can proceed
				if(edSvc != null) {
					// Create an instance of the UI control...
					// (which in my case is simply a ListBox)
					ListBox lb = new ListBox();

					// Item 0 is "[None]", so shape i sits at item i + 1.
					lb.Items.Add("[None]");
					
					// ...and populate it
					ArrayList shapes = ShapeBase.Shapes;
					foreach(Type type in shapes) {
						lb.Items.Add(type.Name);
					}
					// A type missing from Shapes gives IndexOf -1, which selects "[None]".
					if (value == null)
						lb.SelectedIndex = 0;
					else 
						lb.SelectedIndex = 1 + shapes.IndexOf(value.GetType());

					// Attach an event handler for the ListBox Click event
					lb.Click += new EventHandler(this.ValueChanged);
					// ValueChanged replaces this field; DropDownControl blocks until the drop-down
					// closes, so the return below sees the choice.
					oldValue = value as ShapeBase;

					// Show the drop down UI control
                    edSvc.DropDownControl(lb);
				}	
			}

			return oldValue;
		}

		// Indicates whether the UITypeEditor provides a form-based (modal) dialog,
		// drop down dialog, or no UI outside of the properties window
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			// Check to ensure that the instance is valid, if not
			// return the default style
			if(context != null && context.Instance != null) {
				// Return that we are using a drop down UI
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}

		// Event handler for the ListBox.Click event
		private void ValueChanged(object sender, EventArgs e) {
			if(edSvc != null) {
				// Cast the sender object back to a ListBox object
				ListBox lb = sender as ListBox;
				
				if (lb.SelectedIndex == 0) {
					oldValue = null;
				} else {
					ArrayList shapes = ShapeBase.Shapes;
					Type type = (Type)shapes[lb.SelectedIndex - 1];
					// Keeps the existing instance when its type is chosen again, so its settings
					// survive. A new shape needs a public parameterless constructor.
					if (oldValue == null || oldValue.GetType() != type) {
						oldValue = (ShapeBase)type.GetConstructor(new Type[]{}).Invoke(null);
					}
				}
				// Close the drop down UI
				edSvc.CloseDropDown();
			}
		}

		// Draws a representation of the value (if possible).  In this case, we draw the
		// outline of the selected shape.
		public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
			return true;
		}

		// Renders a representation of the current shape value
		public override void PaintValue(PaintValueEventArgs e) {
			// Insets the swatch; e.g. bounds (0,0,20,13) become (2,2,15,8).
			Rectangle rect = e.Bounds;
			rect.X += 2; rect.Y += 2;
			rect.Width -= 5; rect.Height -= 5;

			ShapeBase path = (ShapeBase)e.Value;
			if (path != null) {
				System.Drawing.Drawing2D.GraphicsPath gpath = path.CreatePath(rect);
				if (gpath != null) {
					e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					e.Graphics.FillPath(Brushes.Blue, gpath);
					// Reset to Default so later painting on this Graphics is not antialiased.
					e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
				}
			}
		}
	}
	#endregion
}
