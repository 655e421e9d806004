namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A look-up (číselník) whose data can be read ahead in a thread by the form that holds it.
	/// </summary>
	public interface AvICiselnik
	{
		string IdentString { get; }
		bool NoWait { get; }
		bool ThreadingRead { get; }
		bool ReadLookupsProbehlo { get; }
		void SetReadLookupsProbehlo();
		void DoReadData();
	}
}
