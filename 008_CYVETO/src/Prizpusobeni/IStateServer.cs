namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Klient stavoveho serveru: radek sdilene tabulky podle klice.
    /// </summary>
    public interface IStateServer
    {
        System.Data.DataRow GetDataRow(string tableName, string klic);
    }
}
