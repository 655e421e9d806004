namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// The placement of a control, as a list that is not itself a Control is placed.
	/// </summary>
	public interface IControl
	{
		System.Drawing.Size Size { get; set; }
		System.Drawing.Point Location { get; set; }
		string Name { get; set; }
		int TabIndex { get; set; }
	}
}
