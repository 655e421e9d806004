using System.ComponentModel;
using CYVETO.EDS.Base.Interfaces;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Textové pole EDS formuláře; text tooltipu nad vykřičníkem jde změnit za běhu.
	/// </summary>
	public class IsTextBox : CYVETO.WinControls.Basic.AvTextBox, IErrorMessage
	{
		private string errorMessage = "Špatně či neúplně vyplněno.";

		public IsTextBox() : base()
		{
		}

		[DefaultValue("Špatně či neúplně vyplněno.")]
		public override string ErrorMessageToolTipNadVykricnikemProNevyplneny
		{
			get { return errorMessage; }
		}

		public void SetErrorMessageToolTipNadVykricnikemProNevyplneny(string text)
		{
			errorMessage = text;
		}
	}
}
