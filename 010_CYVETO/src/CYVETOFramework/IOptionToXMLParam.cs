namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// An object that saves its settings under a given key (the agenda's id) and reads them back.
	/// </summary>
	public interface IOptionToXMLParam
	{
		void SaveOptionToXML(string uid);
		void ReadOptionFromXML(string uid);
	}
}
