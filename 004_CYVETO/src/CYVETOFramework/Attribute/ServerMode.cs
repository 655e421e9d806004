namespace CYVETO.CYVETOFramework.Attribute
{
    /// <summary>
    /// Jak se trida registruje na aplikacnim serveru (vzdalene volani) nebo ze bezi lokalne.
    /// Nekolik jmen oznacuje totez (Singleton, Singlethon, SingltOn, ServerModeSingl).
    /// </summary>
    public enum ServerMode
    {
        Server = 0,
        Singleton = 1,
        Singlethon = Singleton,
        SingltOn = Singleton,
        ServerModeSingl = Singleton,
        ServerOnly = 2,
        ServerSideOnly = ServerOnly,
        StandardServer = 3,
        AppServer = 4,
        ServerExecution = 5,
        Local = 6,
        Desktop = 7,
        OnlyStartObj = 8,
        Master = 9,
        Delivery = 10
    }
}
