using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Threading;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.Prizpusobeni;

namespace CYVETO.WinControls.Basic{
	/// <summary>
	/// Cteni a zapis pomoci knihovny xml.dll z adresare CYVETO\CYVETO7Data\LokalniData\Klient 
	/// souboru additional.config. Aktuální podporované klice jsou v sekci configuration soubory additional.config.
	/// Pokud není tento soubor  neni-li soubor nalezn, pak sám aplikace vytvoří novou v tomto adresáři.
	/// atributy:
	/// Rozsah CompressProperties:
	///		OdJakeVelikosti = Cislo znacici minimalni velikost v bytech při které se začne kompimovat.
	///										Pokud je poček bytu roven 0 pak se kompimovani nepouzije.
	///		Komprimovat = "true" nebo "false" predstavujici zda se budou texty při ukládání kompimovat.
	/// Rozsah VisualStyle:
	///		Theme = Pokud je roven "Adaptive256Colors" pak se použije pri vykreslovani standardni obraz který je kreslen
	///						pomoci 256 barev.
	/// </summary>
	/// <remarks>
	/// Neexistuje-li soubor, pak aplikace vytvoří novou prázdnou v
	/// daném adresáři. Zda je soubor na začátku programu nastaveno pomoci metody NactiAdditionalConfig(). Pri kazde
	/// změně je zavolan event ZmenaAdditionalConfig, ktery je staticky a tedz musi být ustanoven. Soubor musí být
	/// před kazdým použitím nejprve uložen pomoci metody UlozAdditionalConfig().
	/// 
	/// Příklady: 
	/// 		AvAdditionalConfig Potisk = new AvAdditionalConfig();
	/// <code>
	///	Potisk.VratHodnotu("CompressProperties","OdJakeVelikosti","1024");
	///	Potisk.ZapisHodnotu("CompressProperties","OdJakeVelikosti",OdJakeVelikosti.Value.ToString());
	///	Potisk.UlozAdditionalConfig();
	///	//Ziskani bool
	///	Boolean.Parse(Potisk.VratHodnotu("CompressProperties","Komprimovat","false"));
	///</code>
	/// </remarks>
	public class AvAdditionalConfig 
	{
		/// <summary>
		/// Raised with a null sender after every reload by NactiANastavAdditionalConfig, including
		/// reloads started by the file watcher, so handlers can run on a watcher thread rather than
		/// the UI thread.
		/// </summary>
		public static event EventHandler ZmenaAdditionalConfig;
		XmlDocument myXmlDocument = new XmlDocument();
		/// <summary>
		/// Stays true until a FileSystemWatcher has been created, so at most one watcher is ever
		/// attached; it stays true if the file did not exist when watching was attempted.
		/// </summary>
		static bool pannaFSW = true;
		/// <summary>
		/// Cleared after the first reload, so the visual style is chosen only once per process;
		/// later reloads update only the compression settings.
		/// </summary>
		static bool pannaXPStyle = true;

		/// <summary>
		/// Konstruktor, ktery se pouziva vetsinou pro zapis do dokumentu
		/// </summary>
		public AvAdditionalConfig()
		{
			// Every instance reads the file from disk on construction, so values written through
			// another instance are not seen until they are saved and a new instance is created.
			NactiAdditionalConfig();			
		}

		/// <summary>
		/// Nacte aktualni obsah dokumentu AdditionalConfig.
		/// Neexistuje-li soubor, pak aplikace automaticky vytvori
		/// novy v adresari CYVETO\CYVETO7Data\LokalniData.
		/// </summary>
		public void NactiAdditionalConfig()
		{
			try
			{
				if(File.Exists(CYVETO.CYVETOFramework.Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze + "\\additional.config"))
				{
					// With no resolver, Load does not fetch external DTDs or entities referenced
					// by the file.
					myXmlDocument.XmlResolver = null;
					myXmlDocument.Load(CYVETO.CYVETOFramework.Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze + "\\additional.config");
				}
				else
				{
					// A missing file yields an in-memory document holding only an empty
					// configuration root, so reads return their defaults and writes have a root to
					// attach to.
					XmlNode NoveElementy = myXmlDocument.CreateNode(XmlNodeType.Element, "configuration", "");
					myXmlDocument.AppendChild(NoveElementy);
				}
			}
			catch(Exception err)
			{
				// A file that cannot be parsed is replaced by an empty document with no root;
				// reads then return their defaults, and the next ZapisHodnotu recreates the root.
				myXmlDocument = new XmlDocument();
				CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);
			}
		}
		/// <summary>
		/// Ulozi zmeny v dokumentu AdditionalConfig.
		/// Automaticky nemuzi tyto zmeny ukladat!!!
		/// </summary>
		public void UlozAdditionalConfig()
		{
			try
			{
				// The directory is created first because Save fails when the target folder does
				// not exist.
				if(!Directory.Exists(Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze))
					Directory.CreateDirectory(Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze);

				myXmlDocument.Save(Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze + "\\additional.config");

				// Watching starts only after a successful save, because nastavSledovani needs the
				// file to exist before it attaches a watcher.
				nastavSledovani();
			}
			catch(Exception err)
			{
				CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);
			}
		}

		/// <summary>
		/// Vrati z daneho atributu hodnotu atributu daného v jakekoliv nody.
		/// Nejprve se prodle jmena nody nalezne seznam tìchto nod a pak se 
		/// prodle jmeno daneho atributu zjisti jeho hodnota, která se nakonec
		/// z této metody vrací.
		/// Pokud parametr nebude nalezen, pak se vraci hodnota kdyzNicNenajde
		/// nebo prazdny reztezec v pripade, ze parametr pouzit nebude.
		/// </summary>
		/// <param name="jmenoNody">Jmeno nody ve kterem se vyhledava název atributu.</param>
		/// <param name="jmenoAtributu">Jmeno atributu jehoz hodnota se nasleduje.</param>
		/// <param name="kdyzNicNenajde">Pokud se hodnota nenajde pak se nahradí touto</param>
		/// <returns>Hodnota prislusneho atributu.</returns>
		/// <remarks>
		/// Příklad:
		/// <code>
		///	AvAdditionalConfig Potisk = new AvAdditionalConfig();
		///	
		///	Potisk.VratHodnotu("CompressProperties","OdJakeVelikosti","1024");
		///	Potisk.ZapisHodnotu("CompressProperties","OdJakeVelikosti",OdJakeVelikosti.Value.ToString());
		///	Potisk.UlozAdditionalConfig();
		/// </code>
		/// </remarks>
		public string VratHodnotu(string jmenoNody, string jmenoAtributu, string kdyzNicNenajde)
		{
			try
			{
				// Only the first element with this tag name anywhere in the document is consulted,
				// at any depth, not only under configuration.
				if(myXmlDocument.GetElementsByTagName(jmenoNody).Count > 0)
				{
					XmlNodeList Nody = myXmlDocument.GetElementsByTagName(jmenoNody);
					if(Nody[0].Attributes[jmenoAtributu] != null)
						kdyzNicNenajde = Nody[0].Attributes[jmenoAtributu].Value;
				}
			}
			catch(Exception err)
			{
				CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);
			}
			return kdyzNicNenajde;
		}

		/// <summary>
		/// Zapíše danou hodnotu do dané nody.
		///	Nejprve se vyhledá nody "configuration" a pokud je nody s daným jménem neexistuje,
		/// pak se vytvoří.
		///	Stejným způsobem se vytvoří i atribut v dané nodě, pokud neexistuje. Pokud atribut
		/// existuje, prepise se jeho hodnota.
		/// </summary>
		/// <param name="jmenoNody">Jmeno nody ve kterem se vyhledava název atributu.</param>
		/// <param name="jmenoAtributu">Jmeno atributu jehoz hodnota se nasleduje.</param>
		/// <param name="hodnota">Hodnota prislusneho atributu.</param>
		/// <remarks>
		/// Příklad:
		/// <code>
		///	AvAdditionalConfig Potisk = new AvAdditionalConfig();
		///	
		///	Potisk.VratHodnotu("CompressProperties","OdJakeVelikosti","1024");
		///	Potisk.ZapisHodnotu("CompressProperties","OdJakeVelikosti",OdJakeVelikosti.Value.ToString());
		///	Potisk.UlozAdditionalConfig();
		/// </code>
		/// </remarks>
		public void ZapisHodnotu(string jmenoNody, string jmenoAtributu, string hodnota)
		{
			try
			{
				XmlNodeList Nody;
				XmlNode NoveElementy;
				// The root is recreated here so a write still works after a parse failure left the
				// document empty.
				if(myXmlDocument.GetElementsByTagName("configuration").Count == 0)
				{
					NoveElementy = myXmlDocument.CreateNode(XmlNodeType.Element, "configuration", "");
					myXmlDocument.AppendChild(NoveElementy);
				}
				
				// The search runs over the whole document, so a same-named element nested anywhere
				// stops a new section from being created under configuration.
				if(myXmlDocument.GetElementsByTagName(jmenoNody).Count == 0)
				{
					NoveElementy = myXmlDocument.CreateNode(XmlNodeType.Element, jmenoNody, "");
					myXmlDocument.GetElementsByTagName("configuration")[0].AppendChild(NoveElementy);
				}
				Nody = myXmlDocument.GetElementsByTagName(jmenoNody);
				if(Nody[0].Attributes[jmenoAtributu] != null)
					Nody[0].Attributes[jmenoAtributu].Value = hodnota;
				else
				{
					XmlNode nodaAtributu= myXmlDocument.CreateNode(XmlNodeType.Attribute,jmenoAtributu, "");
					nodaAtributu.Value = hodnota;
					// SetNamedItem attaches the new attribute to the element; assigning a value to
					// a detached node does nothing to the document.
					Nody[0].Attributes.SetNamedItem(nodaAtributu);
				}
			}
			catch(Exception err)
			{
				CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);
			}
		}

		/// <summary>
		/// Jedna se o handler eventu, ze se zmenil souboru AdditionalConfig.
		/// Pritom soubor AdditionalConfig načte a nastaví.
		/// </summary>
		/// <param name="sender">Objket odesilající událost. </param>
		/// <param name="ea">Argumenty události</param>
		static private void zmenaAddConfig(object sender, System.IO.FileSystemEventArgs ea) 
		{
			// Runs on a FileSystemWatcher thread-pool thread, not the UI thread.
			AvAdditionalConfig.NactiANastavAdditionalConfig();
		}

		static private void nastavSledovani()
		{
			if(pannaFSW)
			{
				// When no file exists yet, no watcher is created and pannaFSW stays true, so a
				// later save or reload tries again.
				if(File.Exists(CYVETO.CYVETOFramework.Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze + "\\additional.config"))
				{
					try
					{
						// The watcher is only referenced by a local variable, and the file path is
						// rebuilt each time from GetAppPath and AdresarKterySeNemaze.
						FileSystemWatcher fsw = new FileSystemWatcher(CYVETO.CYVETOFramework.Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze, "additional.config");

						fsw.Changed += new FileSystemEventHandler(zmenaAddConfig);
						// Only write and size changes raise Changed; last-access changes are not
						// in the filter.
						fsw.NotifyFilter =  NotifyFilters.LastWrite | NotifyFilters.Size;
						fsw.EnableRaisingEvents = true;
						pannaFSW = false;
					}
					catch(Exception err)
					{
						CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);
					}
				}
			}
		}

		/// <summary>
		/// Pokud existuje generický a neexistuje profilový additional.config, pak se generický překopíruje do profilového.
		/// 
		/// Pokud existuje jak generický tak profilový, pak metoda načte jak generický 
		/// tak profilový. Potom projde  generický a do profilového se doplní 
		/// chybějící nody a atributy včetně jejich hodnot. Existující atributy,
		/// které se uloží do profilového, se nepřeruší.
		/// 
		/// </summary>
		public static void ZkontrolujDefaultniAddConfig()
		{
			try
			{
				XmlDocument profilovyXmlDocument;
				XmlDocument genericXmlDocument;

				// Does nothing unless a generic file exists next to the application; the profile
				// copy lives in the AdresarKterySeNemaze subfolder.
				if(File.Exists(Enviroment.GetAppPath() + "\\additional.config"))
				{
					if(File.Exists(Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze + "\\additional.config"))
					{
						try
						{
							profilovyXmlDocument = new XmlDocument();
							profilovyXmlDocument.XmlResolver = null;
							// A malformed profile file is replaced by an empty document, and the
							// merge below then rebuilds it from the generic file, dropping its
							// unreadable contents.
							profilovyXmlDocument.Load(Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze + "\\additional.config");
						}
						catch(XmlException)
						{
							profilovyXmlDocument = new XmlDocument();
						}
						genericXmlDocument = new XmlDocument();										
						genericXmlDocument.XmlResolver = null;
						// A malformed generic file throws here; the outer catch reports it and
						// leaves the profile file unchanged.
						genericXmlDocument.Load(Enviroment.GetAppPath() + "\\additional.config");

						if(profilovyXmlDocument.GetElementsByTagName("configuration").Count == 0)
						{
							XmlNode NoveElementy = profilovyXmlDocument.CreateNode(XmlNodeType.Element, "configuration", "");
							profilovyXmlDocument.AppendChild(NoveElementy);
						}

						if(genericXmlDocument.GetElementsByTagName("configuration").Count > 0)
							doplnCilovouNodu(profilovyXmlDocument, genericXmlDocument.GetElementsByTagName("configuration")[0], profilovyXmlDocument.GetElementsByTagName("configuration")[0]);

						// The profile file is rewritten even when the merge added nothing.
						profilovyXmlDocument.Save(Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze + "\\additional.config");
					}
					else
					{
						if(!Directory.Exists(Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze))
							Directory.CreateDirectory(Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze);

						// File.Copy without overwrite; the profile file was checked to be absent
						// just above.
						File.Copy(Enviroment.GetAppPath() + "\\additional.config", Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze + "\\additional.config");
					}
				}
			}
			catch(Exception err)
			{
				CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);
			}
		}

		/// <summary>
		/// Merges zdroj into cil one level at a time: missing child elements and missing attributes
		/// are copied, while existing attribute values in cil are kept. For example, generic
		/// Komprimovat="true" against profile Komprimovat="false" leaves "false", while a
		/// generic-only OdJakeVelikosti="1024" is added.
		/// </summary>
		static private void doplnCilovouNodu(XmlDocument xmlDoc, XmlNode zdroj, XmlNode cil)
		{
			XmlNode cilNody = null;
			XmlNode attribut = null;
			bool nasel;

			// Only element child nodes are matched by Name and merged; text and comment nodes
			// are skipped here.
			foreach(XmlNode zdrojNody in zdroj.ChildNodes)//configuration
			{
				if(zdrojNody.NodeType != XmlNodeType.Element)
					continue;
				nasel = false;
				//najde stejnojmennou nodu v cilovem a ulozi ji do cilNodu
				foreach(XmlNode nott in cil.ChildNodes)//konfigurace
				{
					// Only the first same-named child in cil is matched; duplicate names in zdroj
					// all merge into that one.
					if(nott.Name == zdrojNody.Name)
					{
						cilNody = nott;
						nasel = true;
						break;
					}
				}

				//nenasel-li nodu, pak se vytvori
				if(!nasel)
				{
					cilNody = xmlDoc.CreateNode(XmlNodeType.Element, zdrojNody.Name, "");
					cil.AppendChild(cilNody);
				}

				//pro vsechny atributy v dane source node zjisti, jestli v ciloveNode obsahuje tyto atributy.
				//Pokud ne, pak se vytvori
				foreach(XmlAttribute atr in zdrojNody.Attributes)
				{
					nasel = false;
					foreach(XmlAttribute atrib in cilNody.Attributes)
					{
						if(atrib.Name == atr.Name)
						{
							nasel = true;
							break;
						}
					}
					if(!nasel)
					{
						attribut= xmlDoc.CreateNode(XmlNodeType.Attribute, atr.Name, "");
						attribut.Value = atr.Value;
						cilNody.Attributes.SetNamedItem(attribut);
					}
				}
			}

			//proiterovani se pres vsechny source nody
			foreach(XmlNode zdrojNody in zdroj.ChildNodes)
			{
				nasel = false;

				//najde ty nody, které mají shodné jméno i v cilovém xml a pro tyto nody znovu zavola danou metodu
				foreach(XmlNode cilNode in cil.ChildNodes)
				{
					if(cilNode.Name == zdrojNody.Name)
					{
						cilNody = cilNode;
						nasel = true;
						break;
					}
				}

				//nasel nod a tak zavola znovu tuto funkci 
				if(nasel)
					doplnCilovouNodu(xmlDoc, zdrojNody, cilNody);

			}
		}

		/// <summary>
		/// Nacte soubor AdditionalConfig a ten nastavi podle toho
		/// jak je nastaven.
		/// </summary>
		public static void NactiANastavAdditionalConfig()
		{
			nastavSledovani();
			// Short delay so that a reload started by a watcher event reads the file after the
			// change, not during it.
			Thread.Sleep(100);

			AvAdditionalConfig AddConfig = new AvAdditionalConfig();
			string hodnota;

			//uprava vzhledu
			try
			{
				if (pannaXPStyle)
				{
					// The lookup is case-sensitive: the key read here is the documented "Theme";
					// when it is missing the default "Standard" is used.
					hodnota = AddConfig.VratHodnotu("VisualStyle","Theme","Standard");

					//pouzita prizpusobeni
					if (CYVETOAplication.Instance.CYVETOZobrazeni == CYVETOAplication.CYVETOTypZobrazeni.ZdelenaBarevnost) hodnota = "xpstyle";

					switch(hodnota.ToLower())
					{
						case "adaptive256colors":
							Enviroment.VisualStyleClient = Enviroment.VisualStyleEnum.Canonical;
							break;
						case "xpstyle":
							// XPStyle is chosen only when the current Windows theme is not Windows
							// Classic; otherwise Classic.
							if(AvStyle.MaXPStyleZelenou()) Enviroment.VisualStyleClient = Enviroment.VisualStyleEnum.XPStyle;
							else Enviroment.VisualStyleClient = Enviroment.VisualStyleEnum.Classic;
							break;
						default:
							Enviroment.VisualStyleClient = Enviroment.VisualStyleEnum.Standard;
							break;
					}
				}
			}
			catch(Exception err)
			{
				CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);
			}
			// Set even if style selection threw, so a failed first attempt is never retried.
			pannaXPStyle = false;

			//komprimovani 
			try
			{
				hodnota = AddConfig.VratHodnotu("CompressProperties","OdJakeVelikosti","1024");
				try
				{ 
					// Missing values fall back to "1024" and unparsable ones to 1024. Per the
					// class docs, 0 means compression is not used.
					AvTrace.Compress.OdJakeVelikosti = Convert.ToInt32(hodnota);
				}
				catch
				{ 
					AvTrace.Compress.OdJakeVelikosti = 1024;
				}

				hodnota = AddConfig.VratHodnotu("CompressProperties","Komprimovat","false");
				try
				{ 
					// Convert.ToBoolean accepts only "true" or "false" in any letter case;
					// anything else falls back to false.
					AvTrace.Compress.Komprimovat = Convert.ToBoolean(hodnota);
				}
				catch
				{ 
					AvTrace.Compress.Komprimovat = false;
				}
			}
			catch(Exception err)
			{
				CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);
			}

			//odesili-li handler
			if (ZmenaAdditionalConfig != null)
				ZmenaAdditionalConfig(null, new System.EventArgs());
		}//konec metody NactiANastavAdditionalConfig
	}
}
