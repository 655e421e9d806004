using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// The user's clipboard: texts bound to key combinations (e.g. Ctrl+Alt+1) that a text box
	/// inserts when the combination is pressed. The texts live in usrClipBoard.xml in the user's
	/// application-data folder; the cache is read on first use and dropped at logout (FlushCache).
	/// </summary>
	public static class usrClipBoard
	{
		private static Dictionary<Keys, string> cache;
		private static readonly object zamek = new object();

		/// <summary>Path of the file with the texts.</summary>
		public static string Soubor
		{
			get
			{
				string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CYVETO");
				return Path.Combine(dir, "usrClipBoard.xml");
			}
		}

		/// <summary>The text bound to the key combination; "" when none.</summary>
		public static string VratUsrClipFromKey(Keys keyData)
		{
			// Only combinations with Ctrl or Alt can carry a text; plain typing never reads the file.
			if ((keyData & (Keys.Control | Keys.Alt)) == 0) return "";
			lock (zamek)
			{
				if (cache == null) cache = nacti();
				return cache.TryGetValue(keyData, out string s) ? s : "";
			}
		}

		/// <summary>Binds the text to the key combination (null or "" removes it) and saves the file.</summary>
		public static void Uloz(Keys keyData, string text)
		{
			lock (zamek)
			{
				if (cache == null) cache = nacti();
				if (string.IsNullOrEmpty(text)) cache.Remove(keyData); else cache[keyData] = text;
				zapis(cache);
			}
		}

		/// <summary>Drops the cache; the next look-up reads the file again.</summary>
		public static void FlushCache()
		{
			lock (zamek) cache = null;
		}

		private static Dictionary<Keys, string> nacti()
		{
			var d = new Dictionary<Keys, string>();
			try
			{
				if (!File.Exists(Soubor)) return d;
				XmlDocument doc = new XmlDocument();
				doc.Load(Soubor);
				foreach (XmlElement e in doc.SelectNodes("/usrClipBoard/item"))
					if (Enum.TryParse(e.GetAttribute("key"), out Keys k)) d[k] = e.InnerText;
			}
			catch (Exception) { /* an unreadable file means no texts */ }
			return d;
		}

		private static void zapis(Dictionary<Keys, string> d)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("usrClipBoard");
			doc.AppendChild(root);
			foreach (var kv in d)
			{
				XmlElement e = doc.CreateElement("item");
				e.SetAttribute("key", kv.Key.ToString());
				e.InnerText = kv.Value;
				root.AppendChild(e);
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Soubor));
			doc.Save(Soubor);
		}
	}
}
