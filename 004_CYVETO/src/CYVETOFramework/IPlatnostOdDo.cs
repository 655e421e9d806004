namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Objekt s obdobim platnosti (od - do), ktere se prenasi na podrizene a zavisle zaznamy (SmallBaseObjectUtils).
    /// </summary>
    public interface IPlatnostOdDo
    {
        DBDateTime PlatnostOd { get; set; }
        DBDateTime PlatnostDo { get; set; }
        string ID { get; set; }
        string SQLObjectName { get; }
        DBGuid SessionId { get; set; }
    }
}
