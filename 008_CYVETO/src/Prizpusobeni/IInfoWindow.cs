namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Informacni okno pro uzivatele.
    /// </summary>
    public interface IInfoWindow
    {
        void UserInfo(string shortInfoMessage, string detailInfoMessage, CYVETO.CYVETOFramework.DBGuid sessionId);
    }
}
