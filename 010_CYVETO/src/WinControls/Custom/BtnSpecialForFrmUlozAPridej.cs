/*
 * Creates six menu items once per button, each through polozka with a UID, a caption and a
 * starting ViditelneVMenu flag, and exposes them through read-only properties and the MenuItems
 * array; only the Uložit item starts with the flag true.
 */
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Tlačítko ukládacího formuláře se šipkou: Uložit, Uložit a přidat, OK a další volby (formulář je zapíná podle potřeby).
	/// </summary>
	public class BtnSpecialForFrmUlozAPridej : AvArrowButton
	{
		public AvMenuItem itemUloz = polozka("ULOZ", "&Uložit", true);
		private readonly AvMenuItem itemUlozAPridej = polozka("ULOZAPRIDEJ", "Uložit a &přidat", false);
		private readonly AvMenuItem itemOK = polozka("OK", "&OK", false);
		private readonly AvMenuItem itemUlozitASchvalit = polozka("ULOZASCHVAL", "Uložit a &schválit", false);
		private readonly AvMenuItem itemVyparuj = polozka("VYPARUJ", "&Vypárovat", false);
		private readonly AvMenuItem itemVychoziNastaveni = polozka("VYCHOZI", "&Výchozí nastavení", false);

		public BtnSpecialForFrmUlozAPridej()
		{
		}

		/// <summary>
		/// Sets UID and ViditelneVMenu on a new AvMenuItem; field initializers can call it because
		/// it is static.
		/// </summary>
		private static AvMenuItem polozka(string uid, string text, bool viditelna)
		{
			AvMenuItem mi = new AvMenuItem(text);
			mi.UID = uid;
			mi.ViditelneVMenu = viditelna;
			return mi;
		}

		public AvMenuItem ItemUloz { get { return itemUloz; } }
		public AvMenuItem ItemUlozAPridej { get { return itemUlozAPridej; } }
		public AvMenuItem ItemOK { get { return itemOK; } }
		public AvMenuItem ItemUlozitASchvalit { get { return itemUlozitASchvalit; } }
		public AvMenuItem ItemVyparuj { get { return itemVyparuj; } }
		public AvMenuItem ItemVychoziNastaveni { get { return itemVychoziNastaveni; } }

		/// <summary>Položky tlačítka (pro jeho nabídku).</summary>
		public AvMenuItem[] MenuItems
		{
			// Builds a new array on each read, always in the same order, so changing the array
			// does not change the button's items.
			get { return new AvMenuItem[] { itemUloz, itemUlozAPridej, itemOK, itemUlozitASchvalit, itemVyparuj, itemVychoziNastaveni }; }
		}
	}
}
