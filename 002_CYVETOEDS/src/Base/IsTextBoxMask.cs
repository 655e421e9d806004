using System.ComponentModel;
using CYVETO.EDS.Base.Interfaces;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Pole s maskou EDS formuláře (základ isICO, isRodneCislo, isEvidCis); text tooltipu nad vykřičníkem jde změnit za běhu.
	/// </summary>
	public class IsTextBoxMask : CYVETO.WinControls.Basic.AvTextBoxMask, IErrorMessage
	{
		private string errorMessage = "Špatně či neúplně vyplněno.";

		public IsTextBoxMask() : base()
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
