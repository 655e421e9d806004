namespace JalveVex.Basics
{
	/// <summary>
	/// How a stored property is written: as an attribute value or as a nested entity.
	/// </summary>
	public enum StoredModes
	{
		Value,
		Entity
	}
}
