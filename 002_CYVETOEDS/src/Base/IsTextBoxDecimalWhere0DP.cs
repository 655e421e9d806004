using System;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Base 
{
	/// <summary>
	/// Pole pro zadani castky bez desetinnych mist v podmince.
	/// </summary>
	public class IsTextBoxDecimalWhere0DP:TextBoxDecimalWhere
	{

		// Summary:
		//Nastaveni masky na zobrazeni univerzalni castky [%#15.0kl]
		public IsTextBoxDecimalWhere0DP()
		{
			// A mask with no decimal places, for whole amounts in a filter condition.
			this.NastavMasku("%#15,0kl ");
		}

		#region ICloneable Members

		/// <summary>
		/// Returns a new box with the default mask, not a copy of what was entered.
		/// </summary>
		public object Clone()
		{
			return new IsTextBoxDecimalWhere0DP();
			
		}

		#endregion
	}
}
