namespace CYVETO.CYVETOFramework.Interfaces
{
	/// <summary>
	/// An input of a report's filter: it gets the report's definition and the values filled in so far.
	/// </summary>
	public interface ISourceProFiltry
	{
		CYVETO.Sestavy.DefiniceSestavy DefiniceSestavy { get; set; }
		VyplneneHodnoty ObjektVyplneneHodnoty { get; set; }
		bool UseTempTable { get; }
		/// <summary>Reacts to the values filled in so far (ObjektVyplneneHodnoty).</summary>
		void ZpracujZmenuPriZadani();
	}
}
