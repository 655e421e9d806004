using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// Seznamy agend pro CYVETOAplication: grid (AvSeznamSCudly podle HlavniTrida) a strom (AvTreeViewSCudly).
	/// </summary>
	public class WinSeznamyAgend : CYVETO.Prizpusobeni.IGetDataGridProAgendu, CYVETO.Prizpusobeni.IGetTreeViewProAgendu
	{
		public CYVETO.Prizpusobeni.IDataGridProAgendu GetDataGridProAgendu(object praAgenda)
		{
			return HlavniTrida.Instance.VratSeznamSCudly((PraAgenda)praAgenda);
		}

		public CYVETO.Prizpusobeni.ITreeViewProAgendu GetTreeViewProAgendu()
		{
			return new AvTreeViewSCudly();
		}
	}
}
