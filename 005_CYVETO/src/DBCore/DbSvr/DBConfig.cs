/*
 * Loads the database entries of the program's XML configuration into a ConfigObjContainer.
 * GetConfigFilePath picks the file: server.config next to the program if it exists, otherwise the
 * client configuration file. ALConfig reads its profiles from that same path. Read turns every
 * database element into a Config and appends it to the container given to the constructor, which
 * ConfigCollection then exposes.
 */
using System;
using System.IO;
using System.Xml;
using CYVETO.Sys;

namespace CYVETO.DBCore.DbSvr
{
    /// <summary>
    /// Cte databaze z konfiguracniho souboru vedle programu: server.config (aplikacni server), jinak client.config
    /// (dvouvrstvy beh). Kazdy element &lt;database alias="" server="" name="" user="" password="" maxPoolCount=""
    /// commandTimeout="" default="" stateServer=""/&gt; je jedna databaze.
    /// </summary>
    public class DBConfig
    {
        private ConfigObjContainer configCollection;

        public DBConfig(ConfigObjContainer container)
        {
            // A null container is replaced by an empty one, so Read always has a list to append
            // to.
            configCollection = container ?? new ConfigObjContainer();
        }

        public ConfigObjContainer ConfigCollection
        {
            get { return configCollection; }
        }

        public static string GetConfigFilePath()
        {
            string server = Path.Combine(SharedFramework.GetAppPath(), "server.config");
            if (File.Exists(server)) return server;
            return Path.Combine(SharedFramework.GetAppPath(), AvTrace.FileNameClientConfigApplicationIdentifier);
        }

        public void Read()
        {
            // The parameterless overload passes true, so by default a missing file throws.
            // Read(false) leaves the container as it was.
            Read(true);
        }

        /// <summary>
        /// Nacte databaze; chybejici soubor s vyhozenim (vyhazovatChybu) konci vyjimkou, jinak zustane seznam prazdny.
        /// </summary>
        public void Read(bool vyhazovatChybu)
        {
            string path = GetConfigFilePath();
            if (!File.Exists(path))
            {
                if (vyhazovatChybu)
                    throw new FileNotFoundException("Konfigurační soubor s databázemi nebyl nalezen.", path);
                return;
            }
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs or entities named in the file are not fetched while
            // loading.
            doc.XmlResolver = null;
            doc.Load(path);
            foreach (XmlElement e in doc.GetElementsByTagName("database"))
            {
                Config c = new Config();
                c.DBServer = e.GetAttribute("server");
                c.DBName = e.GetAttribute("name");
                // An element without an alias attribute is found under its database name. An alias
                // attribute that is present but empty stays empty.
                c.Alias = e.HasAttribute("alias") ? e.GetAttribute("alias") : c.DBName;
                c.UserName = e.GetAttribute("user");
                c.Password = e.GetAttribute("password");
                // int.Parse throws FormatException on a non-numeric value. An absent attribute
                // leaves the Config's own value in place.
                if (e.HasAttribute("maxPoolCount")) c.MaxPoolCount = int.Parse(e.GetAttribute("maxPoolCount"));
                if (e.HasAttribute("commandTimeout")) c.CommandTimeout = int.Parse(e.GetAttribute("commandTimeout"));
                // The comparison ignores case, so "True" counts. A missing attribute reads as an
                // empty string and gives false.
                c.IsDefault = e.GetAttribute("default").ToLower() == "true";
                c.IsStateServer = e.GetAttribute("stateServer").ToLower() == "true";
                // Read does not clear the container first; entries are only added.
                configCollection.Add(c);
            }
        }
    }
}
