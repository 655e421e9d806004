namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Zobrazeni a zaznam chyb uzivateli.
    /// </summary>
    public interface ISSWErrors
    {
        void UserErrors(System.Exception ex);
        void UserErrors(System.Exception ex, CYVETO.CYVETOFramework.DBGuid session, CYVETO.CYVETOFramework.DBString loginName);
    }
}
