namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Zadanka (modul nacitany podle jmena, SpolecneZmeny).
    /// </summary>
    public interface ICZadanka
    {
    }
}
