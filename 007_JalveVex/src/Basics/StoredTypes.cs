using System;

namespace JalveVex.Basics
{
	/// <summary>
	/// Which operations a stored property takes part in: saving and copying (Atom.Clone).
	/// </summary>
	[Flags]
	public enum StoredTypes
	{
		None = 0,
		Save = 1,
		Copy = 2,
		All = Save | Copy
	}
}
