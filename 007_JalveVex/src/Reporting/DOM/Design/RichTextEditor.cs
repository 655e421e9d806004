/*
 * Property-grid editor that opens a modal rich-text form for a string holding RTF. The value is
 * loaded into the form's text box. On OK the edited RTF is returned; on any other result, or
 * without an editor service, the original value comes back.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace JalveVex.Reporting.DOM.Design
{
	internal class RichTextEditor : UITypeEditor
	{
		private IWindowsFormsEditorService edSvc = null;
		
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null)
				{
					string v = (string)value;
					using (RichTextEditorForm form = new RichTextEditorForm())
					{
						form.textBox.Rtf = v;
						if (edSvc.ShowDialog(form) == DialogResult.OK)
						{
							v = form.textBox.Rtf;
						}
					}
					return v;
				}
			}
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
			{
				// Modal style makes the grid show a button that calls EditValue.
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle (context);
		}
	}
}
