/*
 * Builds a throwaway XML document whose client and server nodes are filled by
 * cVersionInfo.doplnVerzeDoNody, then returns three strings in a fixed order: the inner XML of
 * each node, followed by a separately built database element.
 */
using System;
using System.IO;
using System.Xml;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Verze na serveru pro okno verzi (cVersionInfo): knihovny pro klienty (podadresar Client), knihovny serveru
    /// a verze databaze (adm_version_number). Vraci obsah tri XML uzlu.
    /// </summary>
    [ServerSide(ServerMode.Server)]
    internal class cVersionInfoSingl : cBaseForSingl
    {
        [MethodSingl]
        public string[] GetAllVersionInfoInOne(DBGuid sId)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode klient = doc.CreateElement("DllClientVersionInfo");
            XmlNode server = doc.CreateElement("ServerVersionInfo");
            doc.AppendChild(doc.CreateElement("VersionInfo"));
            doc.DocumentElement.AppendChild(klient);
            doc.DocumentElement.AppendChild(server);

            string klientske = Path.Combine(Enviroment.GetAppPath(), "Client");
            // The Client subfolder is optional; when it is missing the client node stays empty and
            // the first returned string is empty.
            if (Directory.Exists(klientske))
                cVersionInfo.doplnVerzeDoNody(doc, klient, klientske);
            cVersionInfo.doplnVerzeDoNody(doc, server, Enviroment.GetAppPath(true));

            // The element is never appended to the document; OuterXml still serialises it together
            // with its version attribute.
            XmlElement databaze = doc.CreateElement("Database");
            databaze.SetAttribute("version", VersionInfo.Databaze(sId));
            // Index 0 holds client entries and index 1 server entries, both without their wrapper
            // tags; index 2 holds the whole Database element.
            return new string[] { klient.InnerXml, server.InnerXml, databaze.OuterXml };
        }
    }
}
