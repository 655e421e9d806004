/*
 * Adds a TextBox where dragged data is dropped and sets its text to the dragged data field.
 */
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.CommandModel;
using JalveVex.Reporting.DOM.Design;

namespace JalveVex.Reporting.Designer
{
	class DragMouseMode : AddMouseMode
	{
		ReportDragData dragData;
		public DragMouseMode(ReportDragData dragData) : base(typeof(TextBox))
		{
			this.dragData = dragData;
		}

		public override void MouseUp(MouseModeArgs e)
		{
			// Completes the base mouse-up, then replays a mouse-down and a second base mouse-up
			// with the same arguments; newObject is read only after that sequence.
			base.MouseUp(e);
			MouseDown(e);
			base.MouseUp(e);
			if (newObject != null)
			{
				(newObject as TextBox).Text = dragData.DataField;
			}
		}
	}
}
