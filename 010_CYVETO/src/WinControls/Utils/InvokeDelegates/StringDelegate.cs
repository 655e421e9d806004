namespace CYVETO.WinControls.Utils.InvokeDelegates
{
	/// <summary>
	/// A method with one string argument handed to AvInvoke.
	/// </summary>
	public delegate void StringDelegate(string s);
}
