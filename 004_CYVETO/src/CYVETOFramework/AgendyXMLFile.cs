using System;
using System.IO;
using System.Xml;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Seznam agend aplikace ze souboru vedle serveru: Agendy.&lt;identifikator aplikace&gt;.xml, jinak Agendy.xml.
    /// Vraci vnitrek korene (elementy MODUL s AGENDA); bez souboru prazdny retezec.
    /// </summary>
    [ServerSide(ServerMode.Server)]
    internal class AgendyXMLFile : cBaseForSingl
    {
        [MethodSingl]
        public string SeznamAgend(string appIdentifier)
        {
            string soubor = Path.Combine(Enviroment.GetAppPath(), "Agendy." + appIdentifier + ".xml");
            if (!File.Exists(soubor))
                soubor = Path.Combine(Enviroment.GetAppPath(), "Agendy.xml");
            if (!File.Exists(soubor))
                return "";
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(soubor);
            return doc.DocumentElement.InnerXml;
        }
    }
}
