using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Znacka v RetKolekce: metoda volani idAkce probehla, ale jeji vysledek se pro opakovane volani neuklada.
    /// </summary>
    [Serializable]
    public struct NepodporovanyResult
    {
    }
}
