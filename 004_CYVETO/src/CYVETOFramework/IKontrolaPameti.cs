namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Znacka objektu, jejichz uvolnovani sleduje KontrolaPameti.
    /// </summary>
    public interface IKontrolaPameti
    {
    }
}
