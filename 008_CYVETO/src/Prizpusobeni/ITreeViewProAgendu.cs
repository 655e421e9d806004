namespace CYVETO.Prizpusobeni
{
    /// <summary>
    /// Stromovy seznam agendy (jeho vlastnosti nese ITreeViewSeVsemaVlastnostma).
    /// </summary>
    public interface ITreeViewProAgendu
    {
    }
}
