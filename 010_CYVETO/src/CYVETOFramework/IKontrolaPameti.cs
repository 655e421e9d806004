namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Marks an object that is listed in the memory check (KontrolaPameti) while it lives.
	/// </summary>
	public interface IKontrolaPameti
	{
	}
}
