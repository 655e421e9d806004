namespace CYVETO.WinControls.Utils.InvokeDelegates
{
	/// <summary>
	/// A method with two string arguments handed to AvInvoke.
	/// </summary>
	public delegate void String2Delegate(string s1, string s2);
}
