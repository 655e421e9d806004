using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.WinControls.Filter
{
	/// <summary>
	/// Podseznam agendy nabízený ve filtru jako výběr hodnot (filtr podle záznamů vybraných v tomto seznamu).
	/// </summary>
	public class AvSeznamSCudlyProFilterObject : CYVETO.CYVETOFramework.IOdstranSiObjekty
	{
		private ISeznamSCudlySeVsemaVlastnostmaWin seznamSCudly;
		private bool odstranSiObjektyVolano;

		public AvSeznamSCudlyProFilterObject(ISeznamSCudlySeVsemaVlastnostmaWin seznamSCudly)
		{
			this.seznamSCudly = seznamSCudly;
		}

		public ISeznamSCudlySeVsemaVlastnostmaWin SeznamSCudly { get { return seznamSCudly; } }

		/// <summary>Jméno, pod nímž je podseznam ve filtru (serverový objekt jeho dat).</summary>
		public string GetAlias()
		{
			return seznamSCudly == null || seznamSCudly.ObjektProLoad == null ? null : seznamSCudly.ObjektProLoad.SQLObjectName;
		}

		public void OdstranSiObjekty()
		{
			odstranSiObjektyVolano = true;
			seznamSCudly = null;
		}

		public bool OdstranSiObjektyVolano { get { return odstranSiObjektyVolano; } }
	}
}
