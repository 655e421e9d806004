using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Znacka v RetKolekce: metoda volani idAkce se na serveru spustila, vysledek jeste neni ulozen.
    /// </summary>
    [Serializable]
    public struct MetodaBylaZavolana
    {
    }
}
