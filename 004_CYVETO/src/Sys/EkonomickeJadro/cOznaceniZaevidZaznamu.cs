/*
 * Declares an internal class with only an empty constructor.
 */
namespace CYVETO.Sys.EkonomickeJadro
{
	internal class cOznaceniZaevidZaznamu
	{
		public cOznaceniZaevidZaznamu()
		{
		}
	}
}
