namespace CYVETO.WinControls.Utils.InvokeDelegates
{
	/// <summary>
	/// A method with one object argument handed to AvInvoke.
	/// </summary>
	public delegate void ObjectDelegate(object o);
}
