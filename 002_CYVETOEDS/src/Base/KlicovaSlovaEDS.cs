/*
 * Assigns each keyword an explicit numeric code, and the codes fall into separate groups with gaps
 * between them.
 */
namespace CYVETO.EDS.Base
{
	public enum KlicovaSlovaEDS
	{
		DatumExportu=0,
		Verze=1, 
		DatumExpirace=2, 
		Obsah=3,
		DotacniTitul=10,
		Projekt=11,
		ProjektExport=12,
		DefaultMena_ID=20,
		DefaultStat_ID=21,
		minRok=31,
		maxRok=32,
		/// <summary>
		/// 0x40 through 0x43 are 64 to 67, and 0x80 is 128.
		/// </summary>
		PovinnostBilance=0x40,
		PovinnostHarmonogram=0x41,
		PovinnostParametry=0x42,
		PovinnostIndikatory=0x43,
		projektEDS=0x80
	}
}
