namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Grid, který při změně zdroje dat (DataMember) sestaví sloupce znovu.
	/// </summary>
	public interface ISupportDynamicDetailChanging
	{
	}
}
