namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Prijata faktura (modul nacitany podle jmena, SpolecneZmeny): prevezme stav vazaneho ucetniho dokladu.
    /// </summary>
    public interface ICFaPrijatyDoklad
    {
        void ZmenStav(ICUtDoklad utDoklad);
    }
}
