using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Definice agend z katalogu agend (XML ze serveru, Agendy.GetAgendyXMLFileZCache: ROOT/MODUL/AGENDA s atributy
	/// Guid, Label, ICOFile, AssemblyName, ClassName, Description, Shortcut) a cache ikon agend.
	/// </summary>
	public class AvSeznamDefinovanychAgend
	{
		private static readonly Hashtable ikony = Hashtable.Synchronized(new Hashtable());

		/// <summary>Všechny agendy katalogu (v pořadí katalogu).</summary>
		public static AvSeznamAgend.Item[] VratDefiniceAgend()
		{
			List<AvSeznamAgend.Item> seznam = new List<AvSeznamAgend.Item>();
			XmlDocument katalog = CYVETO.Client.Agendy.GetAgendyXMLFileZCache();
			if (katalog == null || katalog.DocumentElement == null) return seznam.ToArray();
			foreach (XmlNode modul in katalog.DocumentElement.ChildNodes)
			{
				if (modul.NodeType != XmlNodeType.Element || modul.Name != "MODUL") continue;
				string nazevModulu = ((XmlElement)modul).GetAttribute("Name");
				foreach (XmlNode agenda in modul.ChildNodes)
					if (agenda.NodeType == XmlNodeType.Element && agenda.Name == "AGENDA")
						seznam.Add(vytvorDefinici((XmlElement)agenda, nazevModulu));
			}
			return seznam.ToArray();
		}

		private static AvSeznamAgend.Item vytvorDefinici(XmlElement e, string modul)
		{
			AvSeznamAgend.Item it = new AvSeznamAgend.Item();
			it.ID = e.GetAttribute("Guid");
			it.IDForXML = it.ID;
			it.Label = e.GetAttribute("Label");
			it.Picture = e.GetAttribute("ICOFile");
			it.AssemblyName = e.GetAttribute("AssemblyName");
			it.ClassName = e.GetAttribute("ClassName");
			it.Description = e.GetAttribute("Description");
			it.Shortcut = e.GetAttribute("Shortcut");
			it.Modul = modul;
			return it;
		}

		/// <summary>Definice agendy s daným ID (null: v katalogu není).</summary>
		public static IDefiniceAgendy VratDefiniciAgendy(string id)
		{
			foreach (AvSeznamAgend.Item it in VratDefiniceAgend())
				if (string.Equals(it.ID, id, StringComparison.OrdinalIgnoreCase)) return it;
			return null;
		}

		/// <summary>Ikona agendy v dané velikosti (z cache; null, když soubor není).</summary>
		public static Bitmap VratIkonu(string soubor, int velikost)
		{
			if (string.IsNullOrEmpty(soubor)) return null;
			string klic = soubor + "|" + velikost;
			Bitmap b = (Bitmap)ikony[klic];
			if (b == null)
			{
				try { b = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + soubor, velikost); }
				catch (Exception) { b = null; }
				if (b != null) ikony[klic] = b;
			}
			return b;
		}

		/// <summary>Zahodí načtené ikony agend.</summary>
		public static void VymazCacheProVsechnyImageListy()
		{
			ikony.Clear();
		}
	}
}
