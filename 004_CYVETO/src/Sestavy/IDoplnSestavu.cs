namespace CYVETO.Sestavy
{
    /// <summary>
    /// Trida z knihovny uvedene v definici sestavy (oIDoplnSestavuDllName/ClassName), ktera sestavu doplnuje.
    /// </summary>
    public interface IDoplnSestavu
    {
    }
}
