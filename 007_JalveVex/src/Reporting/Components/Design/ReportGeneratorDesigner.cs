/*
 * Adds design-time support to a ReportGenerator component, where both a "Run Designer" verb and
 * the default action open a modal, maximized report designer on the generator's template. When the
 * dialog closes, the edited document replaces the template. A component-change notification is
 * then raised so the design host picks up the new value. The form is disposed after each run.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;
using Microsoft.Win32;

using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Designer;
using JalveVex.Reporting.View;
using JalveVex.Reporting.Rendering;

namespace JalveVex.Reporting.Components.Design
{
	/// <summary>
	/// Provides design customizations for the ReportGenerator class.
	/// </summary>
	class ReportGeneratorDesigner : ComponentDesigner
	{
		public override DesignerVerbCollection Verbs
		{
			get
			{
				// The verb array is rebuilt on every read of Verbs, and its only verb routes
				// through RunDesigner to the same ExecuteDesigner that the default action uses.
				DesignerVerb[] verbArray = new DesignerVerb[] { 
					new DesignerVerb("Run Designer", new EventHandler(RunDesigner)) };
				return new DesignerVerbCollection(verbArray);
			}
		}

		public override void DoDefaultAction()
		{
			ExecuteDesigner();
		}

		private void RunDesigner(object sender, EventArgs e)
		{
			ExecuteDesigner();
		}
		
        /// <summary>
        /// Shows nag screen
        /// </summary>
        [Conditional("Release")]
        private void ShowNagScreen()
        {
            if (Register.Version == ProductVersion.Trial)
            {
                using (AboutForm d = new AboutForm())
                {
                    d.ShowDialog();
                }
            }
        }

		private void ExecuteDesigner()
		{
			ReportGenerator generator = Component as ReportGenerator;

			using (JalveVex.Reporting.Designer.DesignerForm form = new JalveVex.Reporting.Designer.DesignerForm())
			{
				// The data source manager is set before the template is attached, and it combines
				// the generator's own data sources with its template.
				form.Designer.DataSourceManager = new CompositeDataSourceManager(generator.DataSources, generator.Template);

                form.Designer.AttachDocument(string.Empty, generator.Template);
				form.WindowState = FormWindowState.Maximized;
				form.ShowDialog();
                
                // The dialog result is not checked, so whatever document the designer holds on
                // close becomes the template, whether or not it was edited.
                generator.Template = form.Designer.Document;
                
                // notify component change
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);
                PropertyDescriptor prop = props.Find("Template", false);
                RaiseComponentChanged(
                    prop, generator.Template, generator.Template);
            }
		}
	}
}
