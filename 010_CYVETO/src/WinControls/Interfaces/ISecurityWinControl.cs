namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A control whose access (write, read, none) follows the user's rights.
	/// </summary>
	public interface ISecurityWinControl
	{
		string GuidProPravo { get; set; }
		CYVETO.CYVETOFramework.Security.ConditionList CondList { get; set; }
		CYVETO.CYVETOFramework.Security.Pristupnosti Pristup { get; set; }
		void RefreshSecurityStatus();
	}
}
