namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// An object that saves its layout and settings into the user's configuration and reads them back.
	/// </summary>
	public interface IOptionToXML
	{
		void SaveOptionToXML();
		void ReadOptionFromXML();
	}
}
