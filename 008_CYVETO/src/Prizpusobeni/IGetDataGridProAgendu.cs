namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Vytvori seznam (grid) pro danou agendu.
    /// </summary>
    public interface IGetDataGridProAgendu
    {
        IDataGridProAgendu GetDataGridProAgendu(object praAgenda);
    }
}
