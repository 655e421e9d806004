namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A button of a form's button panel, ordered by Poradi.
	/// </summary>
	public interface IButtonPodForm : System.Windows.Forms.IButtonControl
	{
		byte Poradi { get; set; }
		bool JsemVidet { get; set; }
	}
}
