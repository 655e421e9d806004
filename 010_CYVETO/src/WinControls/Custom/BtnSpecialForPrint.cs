/*
 * Holds three print items of the arrow button (print, odd pages, even pages), each built once by
 * polozka; only the plain print item starts with ViditelneVMenu true, and MenuItems lists them in
 * that order.
 */
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Tlačítko tisku náhledu sestavy se šipkou: Tisk, Tisk lichých a Tisk sudých stran.
	/// </summary>
	public class BtnSpecialForPrint : AvArrowButton
	{
		private readonly AvMenuItem itemPrint = polozka("PRINT", "&Tisk", true);
		private readonly AvMenuItem itemPrintOdd = polozka("PRINTODD", "Tisk &lichých stran", false);
		private readonly AvMenuItem itemPrintEven = polozka("PRINTEVEN", "Tisk &sudých stran", false);

		private static AvMenuItem polozka(string uid, string text, bool viditelna)
		{
			AvMenuItem mi = new AvMenuItem(text);
			mi.UID = uid;
			mi.ViditelneVMenu = viditelna;
			return mi;
		}

		public AvMenuItem ItemPrint { get { return itemPrint; } }
		public AvMenuItem ItemPrintOdd { get { return itemPrintOdd; } }
		public AvMenuItem ItemPrintEven { get { return itemPrintEven; } }

		public AvMenuItem[] MenuItems
		{
			// Each read builds a new array, so callers get a fresh array holding the same three
			// items.
			get { return new AvMenuItem[] { itemPrint, itemPrintOdd, itemPrintEven }; }
		}
	}
}
