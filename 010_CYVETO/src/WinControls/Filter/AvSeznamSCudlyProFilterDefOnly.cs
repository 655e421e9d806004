using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Filter
{
	/// <summary>
	/// Definice podseznamu pro filtr (název a serverový objekt), z níž se podseznam vytvoří až při výběru hodnot.
	/// </summary>
	public class AvSeznamSCudlyProFilterDefOnly
	{
		private string nazev;
		private string sqlObjectName;
		private int index = -1;
		private AvSeznamSCudly gridAgendy;

		public AvSeznamSCudlyProFilterDefOnly(string nazev, string sqlObjectName)
		{
			this.nazev = nazev;
			this.sqlObjectName = sqlObjectName;
		}

		public string Nazev { get { return nazev; } set { nazev = value; } }
		public string SqlObjectName { get { return sqlObjectName; } set { sqlObjectName = value; } }

		/// <summary>Pořadí podseznamu a seznam agendy, k němuž patří.</summary>
		public void NastavIndexAGridAgendy(int index, AvSeznamSCudly gridAgendy)
		{
			this.index = index;
			this.gridAgendy = gridAgendy;
		}

		public int Index { get { return index; } }
		public AvSeznamSCudly GridAgendy { get { return gridAgendy; } }

		/// <summary>Jméno, pod nímž je podseznam ve filtru (serverový objekt jeho dat).</summary>
		public string GetAlias()
		{
			return sqlObjectName;
		}
	}
}
