/*
 * Builds an XML report of component versions under a VersionInfo root. One section lists the DLLs
 * in the application folder with their file versions. The other three sections are filled from XML
 * fragments returned by a single proxy call for the given id. GetVersionInfo creates the four
 * section nodes, fills them, then appends them in a fixed order. doplnVerzeDoNody does the
 * per-file work, and because it is internal, other code in the assembly can call it too.
 */
using System;
using System.Xml;
using CYVETO.Sys;
using System.Diagnostics;
using System.IO;
using CYVETO.WinControls;

namespace CYVETO.CYVETOFramework
{
    public class cVersionInfo
    {
        /// <summary>
        /// sId is passed only to the proxy; the local DLL section does not depend on it.
        /// </summary>
        public static XmlDocument GetVersionInfo(DBGuid sId)
        {
            XmlDocument xDoc = new XmlDocument();
            XmlNode rootNode = xDoc.CreateNode(XmlNodeType.Element, "VersionInfo", null);
            xDoc.AppendChild(rootNode);

            XmlNode clientInfoNode = xDoc.CreateNode(XmlNodeType.Element, "ClientVersionInfo", null);
            XmlNode dllClientInfo = xDoc.CreateNode(XmlNodeType.Element, "DllClientVersionInfo", null);
            XmlNode serverInfoNode = xDoc.CreateNode(XmlNodeType.Element, "ServerVersionInfo", null);
            XmlNode dbInfoNode = xDoc.CreateNode(XmlNodeType.Element, "DatabaseVersionInfo", null);

            string cesta = CYVETO.Sys.SharedFramework.GetAppPath(true);
            doplnVerzeDoNody(xDoc, clientInfoNode, cesta);

            #region Ziskani dat pres proxy cVersionInfoSingl

            // The code expects at least three fragments, in the order DLL client, server,
            // database; fewer elements throw IndexOutOfRangeException, and a fragment that is not
            // well-formed XML makes the InnerXml assignment throw.
            string[] retValues = cVersionInfoSingl_Proxy.GetAllVersionInfoInOne(sId);
            dllClientInfo.InnerXml = retValues[0];
            serverInfoNode.InnerXml = retValues[1];
            dbInfoNode.InnerXml = retValues[2];

            #endregion

            // The sections are attached to the root only after they have been filled.
            rootNode.AppendChild(clientInfoNode);
            rootNode.AppendChild(dllClientInfo);
            rootNode.AppendChild(serverInfoNode);
            rootNode.AppendChild(dbInfoNode);

            return xDoc;
        }

        internal static void doplnVerzeDoNody(XmlDocument document, XmlNode root, string cesta)
        {
            // Only the top level of the folder is searched, and only for names matching *.dll; a
            // missing folder makes Directory.GetFiles throw.
            string[] souboryVeSlozce = Directory.GetFiles(cesta, "*.dll");
            foreach (string soubor in souboryVeSlozce)
            {
                FileVersionInfo AktualniFile = FileVersionInfo.GetVersionInfo(soubor);
                XmlNode fileNode = document.CreateNode(XmlNodeType.Element, "File", null);
                XmlNode fullNameAttr = document.CreateNode(XmlNodeType.Attribute, "fullName", null);
                XmlNode nameAttr = document.CreateNode(XmlNodeType.Attribute, "name", null);
                XmlNode versionAttr = document.CreateNode(XmlNodeType.Attribute, "version", null);

                fullNameAttr.Value = AktualniFile.FileName;
                nameAttr.Value = Path.GetFileName(AktualniFile.FileName);
                versionAttr.Value = AktualniFile.FileVersion;
                fileNode.Attributes.SetNamedItem(fullNameAttr);
                fileNode.Attributes.SetNamedItem(nameAttr);
                fileNode.Attributes.SetNamedItem(versionAttr);

                // pokud uz je soubor s timto nazvem v dokumentu, tak ho nepridavam
                XmlNodeList AktualniFileElements = document.GetElementsByTagName("File");
                // Files are compared by the name attribute only, not the full path; the first File
                // element with the same name discards the new node and ends the search.
                foreach (XmlNode AktualniFileElement in AktualniFileElements)
                {
                    if (AktualniFileElement.Attributes["name"].Value == nameAttr.Value)
                    {
                        fileNode = null;
                        break;
                    }
                }

                if (fileNode != null)
                    root.AppendChild(fileNode);
            }
        }
    }
}
