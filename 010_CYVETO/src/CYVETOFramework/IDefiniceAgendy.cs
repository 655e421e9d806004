namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// The definition of an agenda in the agenda catalogue: what it is called and which class in which module starts it.
	/// </summary>
	public interface IDefiniceAgendy
	{
		string ID { get; set; }
		string IDForXML { get; set; }
		string Label { get; set; }
		string Picture { get; set; }
		string AssemblyName { get; set; }
		string ClassName { get; set; }
		string IDNadrizenaAgenda { get; set; }
		string Description { get; set; }
		string GuidProFrmWorking { get; set; }
	}
}
