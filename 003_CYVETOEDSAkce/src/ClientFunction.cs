using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// Kontroly vstupů formuláře na straně klienta.
	/// </summary>
	public class ClientFunction
	{
		/// <summary>
		/// Vyplněný tuzemský účet a vyplněný IBAN musí projít kontrolou; chybný ohlásí uživateli.
		/// </summary>
		public static bool KontrolaBankovniUcet_IBAN(string ucet, string iban)
		{
			if (!string.IsNullOrEmpty(ucet) && !UserFunction.KontrolaBankovniUcet(ucet))
			{
				AvMessageBox.Show("Číslo bankovního účtu není platné.");
				return false;
			}
			if (!string.IsNullOrEmpty(iban) && !UserFunction.KontrolaBankovniUcetIBAN(iban))
			{
				AvMessageBox.Show("IBAN není platný.");
				return false;
			}
			return true;
		}
	}
}
