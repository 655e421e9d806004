using System.Collections;

namespace CYVETO.CYVETOFramework.Interfaces
{
	/// <summary>
	/// The values filled into a filter (by column or parameter name), handed to the inputs that react to them.
	/// </summary>
	public class VyplneneHodnoty
	{
		private readonly Hashtable hodnoty = new Hashtable();

		/// <summary>
		/// Stores (or replaces) the value filled in under the given name.
		/// </summary>
		public void PridejHodnotuFiltru(string nazev, object hodnota)
		{
			hodnoty[nazev] = hodnota;
		}

		/// <summary>
		/// The value filled in under the given name, or null.
		/// </summary>
		public object this[string nazev]
		{
			get { return hodnoty[nazev]; }
		}
	}
}
