namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Ovladac, ktery uklada a nacita sve uzivatelske nastaveni (XML).
    /// </summary>
    public interface IOptionToXML
    {
        void SaveOptionToXML();
        void ReadOptionFromXML();
    }
}
