using System;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// Vyjimka pro pripad, kdy nelze odhlasit uzivatele z pokladny.
	/// </summary>
	public class POUzivateleNelzeOdlogovatException : Exception
	{
		/// <summary>
		/// The details are added after a fixed first line and a CRLF.
		/// </summary>
		public POUzivateleNelzeOdlogovatException(string podrobnosti): base("Uživatele nelze odlogovat.\r\n" + podrobnosti)
		{}
	}
}
