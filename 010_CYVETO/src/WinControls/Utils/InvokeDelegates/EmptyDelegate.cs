namespace CYVETO.WinControls.Utils.InvokeDelegates
{
	/// <summary>
	/// A method without arguments handed to AvInvoke.
	/// </summary>
	public delegate void EmptyDelegate();
}
