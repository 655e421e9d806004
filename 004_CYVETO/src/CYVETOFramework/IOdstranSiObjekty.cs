namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// An object that releases what it holds (handlers, data, child controls) before it is thrown away.
	/// </summary>
	public interface IOdstranSiObjekty
	{
		void OdstranSiObjekty();
		bool OdstranSiObjektyVolano { get; }
	}
}
