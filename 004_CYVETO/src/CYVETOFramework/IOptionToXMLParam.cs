namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Ovladac, ktery uklada a nacita sve uzivatelske nastaveni (XML) pod zadanym identifikatorem.
    /// </summary>
    public interface IOptionToXMLParam
    {
        void SaveOptionToXML(string uid);
        void ReadOptionFromXML(string uid);
    }
}
