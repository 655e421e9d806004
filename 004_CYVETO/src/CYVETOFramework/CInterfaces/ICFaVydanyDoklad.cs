namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Vydana faktura (modul nacitany podle jmena, SpolecneZmeny): prevezme stav vazaneho ucetniho dokladu.
    /// </summary>
    public interface ICFaVydanyDoklad
    {
        void ZmenStav(ICUtDoklad utDoklad);
    }
}
