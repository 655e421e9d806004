using System.ComponentModel;
using System.Windows.Forms;

namespace JalveVex.Reporting.Designer
{
	/// <summary>
	/// A tool window of the designer (toolbox, tree, properties ...); the designer tells it what changed.
	/// </summary>
	public class DesignerToolControl : UserControl
	{
		private ReportDesigner designer;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ReportDesigner Designer
		{
			get { return designer; }
			set
			{
				if (designer != null)
					designer.RemoveTool(this);
				designer = value;
				if (designer != null)
					designer.AddTool(this);
			}
		}

		public virtual void UpdateTool(DesignerToolArgs args)
		{
		}
	}
}
