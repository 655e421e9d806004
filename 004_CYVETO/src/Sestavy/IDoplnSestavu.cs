namespace CYVETO.Sestavy
{
    /// <summary>
    /// Trida z knihovny uvedene v definici sestavy (oIDoplnSestavuDllName/ClassName), ktera sestavu doplnuje
    /// pred tiskem a po nacteni dat.
    /// </summary>
    public interface IDoplnSestavu
    {
        void DoplnSestavu(DefiniceSestavy definice);
        void DoplnSestavuPoNacteni(DefiniceSestavy definice, System.Data.DataSet dataSource);
    }
}
