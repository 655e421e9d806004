namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// An input that can be required and checked, with the warning icon shown beside it when it is not filled in.
	/// </summary>
	public interface ICheckable
	{
		bool Povinne { get; set; }
		bool IsValid();
		string ErrorMessageProNevyplneny { get; }
		string ErrorMessageToolTipNadVykricnikemProNevyplneny { get; }
		CYVETO.WinControls.Basic.AvPictureBox PictureBoxProNevyplneny { get; set; }
	}
}
