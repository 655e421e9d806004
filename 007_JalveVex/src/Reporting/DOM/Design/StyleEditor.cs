using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.ComponentModel;
using JalveVex.Reporting.Data;

namespace JalveVex.Reporting.DOM.Design
{
	/// <summary>
	/// Drop-down property editor listing the document's named styles.
	/// </summary>
	internal class StyleEditor : UITypeEditor
	{
		// Our cached service reference to IWindowsFormsEditorService
		private IWindowsFormsEditorService edSvc = null;
		private string oldValue;

		public override object EditValue(ITypeDescriptorContext context, 
			IServiceProvider provider, object value)
		{
			// make sure our provided context & provider is valid
			if(context != null && context.Instance != null && provider != null)
			{
				// recover an instance of IWindowsFormsEditorService
				edSvc = (IWindowsFormsEditorService)provider.GetService(
					typeof(IWindowsFormsEditorService));

				// make sure our editor service was successfully loaded
				if(edSvc != null)
				{
                    ListBox control = new ListBox();

                    // Assumes the edited instance is a ReportControl; any other type makes the
                    // cast throw.
                    ReportControl reportControl = (ReportControl)context.Instance;
                    foreach (Style style in reportControl.Document.StyleSheet.Styles)
                        if (style.Name.Length != 0)
                        control.Items.Add(style.Name);

					// A value not in the list gives index -1, leaving nothing selected.
					if (value != null)
                        control.SelectedIndex = control.Items.IndexOf(value);

                    control.Click += new EventHandler(ValueChanged);
                    // The incoming value is returned unchanged unless a list click picks another
                    // style.
                    oldValue = value as string;
					// Blocks until the drop-down closes; ValueChanged may update oldValue
					// meanwhile.
					edSvc.DropDownControl(control);
				}
			}
			
		    return oldValue;			
		}
		
		public override UITypeEditorEditStyle GetEditStyle(
			ITypeDescriptorContext context)
		{
			// tell the designer we'd like call it when the user clicks
			// on the property and provides a dropdown UI
			if(context != null && context.Instance != null)
			{
				// we're going to provide a dropdown UI
				return UITypeEditorEditStyle.DropDown;
			}
    
			return base.GetEditStyle(context);
		}

		private void ValueChanged(object sender, EventArgs e)
		{
			// make sure we have a valid editor service
			if(edSvc != null)
			{
				ListBox control = sender as ListBox;
				// A click on empty space leaves the previous value in place.
				if (control.SelectedIndex  != -1)
				   oldValue = (string) control.SelectedItem; 

				edSvc.CloseDropDown();
			}
		}
	}
}
