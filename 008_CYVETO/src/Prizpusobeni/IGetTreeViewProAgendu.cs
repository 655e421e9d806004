namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Vytvori stromovy seznam pro agendu.
    /// </summary>
    public interface IGetTreeViewProAgendu
    {
        ITreeViewProAgendu GetTreeViewProAgendu();
    }
}
