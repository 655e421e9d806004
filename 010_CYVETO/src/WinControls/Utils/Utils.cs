using System.Windows.Forms;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.WinControls.Utils
{
	/// <summary>
	/// Pomocné funkce ovládacích prvků.
	/// </summary>
	public class Utils
	{
		/// <summary>
		/// Zpracuje čekající zprávy okna (jen v hlavním vlákně s běžící smyčkou zpráv).
		/// </summary>
		public static void AvApplicationDoEvents()
		{
			if (Application.MessageLoop)
				Application.DoEvents();
		}

		/// <summary>
		/// Práva prvku se posuzují s podmínkami (je zadána aspoň jedna podmínka).
		/// </summary>
		public static bool PravaSPodminkama(ConditionList condList)
		{
			return condList != ConditionList.Test;
		}
	}
}
