namespace CYVETO.CYVETOFramework.Security
{
	/// <summary>
	/// Přístup uživatele k prvku: zápis, jen čtení, zákaz; NemaPrava když pro prvek nejsou práva načtena.
	/// </summary>
	public enum Pristupnosti
	{
		Zapis,
		Cteni,
		Zakaz,
		NemaPrava
	}
}
