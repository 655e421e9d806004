using System;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// Vyjimka pro pripad vypisu na nepřihlášeného uživatele.
	/// </summary>
	public class POUzivatelNeprihlasenException : Exception
	{
		/// <summary>
		/// The message is fixed; this type has no other constructor.
		/// </summary>
		public POUzivatelNeprihlasenException(): base("Uživatel není přihlášen k žádné pokladně.")
		{}
	}
}
