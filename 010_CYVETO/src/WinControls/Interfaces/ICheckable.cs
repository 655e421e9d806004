namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// An input that can be required and checked, with the warning icon shown beside it when it is not filled in.
	/// </summary>
	public interface ICheckable
	{
		bool Povinne { get; set; }
		bool IsValid();
		/// <summary>Fills in a random valid value (for test data); false when it could not.</summary>
		bool NastavSiNahodnouHodnotu();
		string ErrorMessageProNevyplneny { get; }
		string ErrorMessageToolTipNadVykricnikemProNevyplneny { get; }
		CYVETO.WinControls.Basic.AvPictureBox PictureBoxProNevyplneny { get; set; }
	}
}
