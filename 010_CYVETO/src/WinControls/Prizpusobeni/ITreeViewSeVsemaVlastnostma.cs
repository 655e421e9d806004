using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// The tree list of an agenda: which columns give the node's parent, text and icons.
	/// </summary>
	public interface ITreeViewSeVsemaVlastnostma : ISeznamSCudly, ISeznamProMenu, CYVETO.Prizpusobeni.ITreeViewProAgendu
	{
		string IDParentIdentifier { get; set; }
		string IDText { get; set; }
		string ImageIndexField { get; set; }
		string SelectedImageIndexField { get; set; }
		void RequeryVeVlakne();
	}
}
