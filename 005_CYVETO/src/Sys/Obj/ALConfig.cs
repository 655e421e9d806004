/*
 * Reads the automatic login profiles from the same configuration file as the database list. Each
 * alProfile element becomes one entry in a ConfigALContainer.
 */
using System;
using System.IO;
using System.Xml;
using CYVETO.DBCore.DbSvr;

namespace CYVETO.Sys.Obj
{
    /// <summary>
    /// Cte profily automatickeho prihlaseni z konfiguracniho souboru (stejny soubor jako DBConfig):
    /// elementy &lt;alProfile alias="" user="" server="" database="" password=""/&gt;.
    /// </summary>
    public class ALConfig
    {
        private ConfigALContainer configCollection;

        public ALConfig(ConfigALContainer container)
        {
            configCollection = container ?? new ConfigALContainer();
        }

        public ConfigALContainer ConfigCollection
        {
            get { return configCollection; }
        }

        public void Read()
        {
            string path = DBConfig.GetConfigFilePath();
            // Unlike DBConfig.Read(), a missing file is not an error here; the container simply
            // stays as it is.
            if (!File.Exists(path))
                return;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            foreach (XmlElement e in doc.GetElementsByTagName("alProfile"))
                configCollection.Add(e.GetAttribute("alias"), e.GetAttribute("user"), e.GetAttribute("server"), e.GetAttribute("database"), e.GetAttribute("password"));
        }
    }
}
