using System.ComponentModel;
using CYVETO.EDS.Base.Interfaces;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Datumové pole EDS formuláře (i jako typ sloupce gridu); text tooltipu nad vykřičníkem jde změnit za běhu.
	/// </summary>
	public class IsTextBoxDatum : CYVETO.WinControls.Basic.AvTextBoxDatum, IErrorMessage
	{
		private string errorMessage = "Špatně či neúplně vyplněno.";

		public IsTextBoxDatum() : base()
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
