namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Pokladni doklad (modul nacitany podle jmena, SpolecneZmeny).
    /// </summary>
    public interface ICPKDoklad
    {
    }
}
