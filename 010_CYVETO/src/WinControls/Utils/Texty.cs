/*
 * Keeps one process-wide XmlDocument of user-edited texts. It holds Item elements with UID and
 * Text attributes, plus a popisky_sloupcu section of column captions, one element per agenda uid.
 * Everything is active only while NacitatPopiskyZTextyXml is true. Turning it on calls
 * DownLoadFile, which loads the local texty.xml into textyXml; the read methods use that document.
 * Each write method reloads first, then saves the local copy and uploads it. ReadPopisek and
 * SavePopisek form an in-place editor: the first lays yellow textboxes over captioned labels, the
 * second stores the changed texts and removes the textboxes.
 */
using System;
using System.Xml;
using System.IO;
using System.Net;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.WinControls.Utils {
	/// <summary>
	/// Třída pro načítání textových popisků ze souboru. Přepsání popisků na závislých Controlech. (Texty.xml)
	/// Za popisek se považuje objekt s nastaveným GuidProText (text předaný z XML souboru)
	/// </summary>
	public class Texty {
		//objekt pro přístup k souborům na serveru
		private static ReadServerFiles textyLocation;

		//cesta k lokalnímu souboru
		private static string fileName = Enviroment.GetAppPath() + "\\texty.xml";

		//xml doument se může načitat z locality nebo ze serveru
		private static XmlDocument textyXml;

		/// <summary>
		/// The master switch. While it is false, every reader returns empty or false and every
		/// writer does nothing.
		/// </summary>
		private static bool nacitatPopiskyZTextyXml = false;

		private Texty() {
			//private konstruktor	
		}

		/// <summary>
		/// popiskySloupcu must be at least as long as nazvySloupcu, because captions are written at
		/// the matching index. Example: names {"a","b"} with an element whose nazevSloupce="b" and
		/// popisek="X" set popiskySloupcu[1] to "X" and return true. Unmatched entries keep their
		/// value.
		/// </summary>
		public static bool VratPopiskySloupcu(string uidAgendy, string[] nazvySloupcu, string[] popiskySloupcu) {
			bool jeNaloadovano = false;
			try {
				if (nacitatPopiskyZTextyXml && Texty.textyXml != null) {
					if (Texty.textyXml.DocumentElement["popisky_sloupcu"] != null) {
						foreach (XmlNode xmlNode in Texty.textyXml.DocumentElement["popisky_sloupcu"].GetElementsByTagName(uidAgendy)) {
							if (xmlNode.Attributes["nazevSloupce"] != null && xmlNode.Attributes["popisek"] != null) {
								int i = 0;
								foreach (string nazevSloupce in nazvySloupcu) {
									if (xmlNode.Attributes["nazevSloupce"].Value == nazevSloupce) {
										popiskySloupcu[i] = xmlNode.Attributes["popisek"].Value;
										jeNaloadovano = true;
									}
									i++;
								}
							}
						}
					}
				}
			} catch (Exception) {
				throw;
			}
			return jeNaloadovano;
		}

		/// <summary>
		/// The file is reloaded first so the deletion applies to the current server copy.
		/// </summary>
		public static void SmazPopiskySloupcuProAgendu(string uidAgendy) {
			try {
				if (nacitatPopiskyZTextyXml) {
					DownLoadFile();
					if (Texty.textyXml != null) {
						if (Texty.textyXml.DocumentElement["popisky_sloupcu"] != null) {
							XmlNodeList sloupce = Texty.textyXml.DocumentElement["popisky_sloupcu"].GetElementsByTagName(uidAgendy);
							if (sloupce != null && sloupce.Count > 0) {
								// The list from GetElementsByTagName is live and shrinks with
								// every removal. Going from the end keeps the remaining indices
								// valid.
								for (int i = sloupce.Count - 1; i >= 0; i--) {
									Texty.textyXml.DocumentElement["popisky_sloupcu"].RemoveChild(sloupce[i]);
								}	
								// Saving and uploading happen only if at least one element was
								// removed.
								Texty.textyXml.Save(Texty.fileName);	// ulozit lokalni kopii
								Texty.textyLocation = new ReadServerFiles();
								Texty.textyLocation.SaveToServerDisk("texty.xml", "", ""); // Upload na server
							}
						}
					}
				}
			} catch (Exception) {
				throw;
			}
		}

		/// <summary>
		/// For each column name, the caption at the same index is written. An existing element for
		/// this agenda with that nazevSloupce is updated; otherwise a new element is appended. The
		/// missing section is created first.
		/// </summary>
		public static void SavePopiskySloupcu(string uidAgendy, string[] nazvySloupcu, string[] popiskySloupcu) {
			try {
				if (nacitatPopiskyZTextyXml) {
					DownLoadFile();
					if (Texty.textyXml != null) {
						if (Texty.textyXml.DocumentElement["popisky_sloupcu"] == null) {
							// popisky_sloupcu neexistuje
							XmlNode node = Texty.textyXml.CreateNode(XmlNodeType.Element, "popisky_sloupcu", "");
							Texty.textyXml.DocumentElement.AppendChild(node);
						}
						string popisek = "";
						int i = 0;
						foreach (string nazevSloupce in nazvySloupcu) {
						  popisek = popiskySloupcu[i];
							// uzel s agendou OR vytvorit ps s agendou
							if (Texty.textyXml.DocumentElement["popisky_sloupcu"].GetElementsByTagName(uidAgendy).Count == 0) {
								XmlNode node = Texty.textyXml.CreateNode(XmlNodeType.Element, uidAgendy, "");
								XmlNode attr = Texty.textyXml.CreateNode(XmlNodeType.Attribute, "nazevSloupce", "");
								attr.Value = nazevSloupce;
								node.Attributes.SetNamedItem(attr);
								attr = Texty.textyXml.CreateNode(XmlNodeType.Attribute, "popisek", "");
								attr.Value = popisek;
								node.Attributes.SetNamedItem(attr);
								Texty.textyXml.DocumentElement["popisky_sloupcu"].AppendChild(node);
							}
							else {
								// projit uzly jestli je tam sloupec, pokud ne, tak ho vytvorit s popiskem
								bool nalezenSloupec = false;
								foreach (XmlNode node in Texty.textyXml.DocumentElement["popisky_sloupcu"].GetElementsByTagName(uidAgendy)) {
									if (node.Attributes["nazevSloupce"] != null && node.Attributes["popisek"]  != null) {
										if (node.Attributes["nazevSloupce"].Value == nazevSloupce) {
											node.Attributes["popisek"].Value= popisek;
											nalezenSloupec = true;
											// Only the first element matching the column name is
											// updated.
											break;
										}
									}
								}
								if (!nalezenSloupec) {
									XmlNode node = Texty.textyXml.CreateNode(XmlNodeType.Element, uidAgendy, "");
									XmlNode attr = Texty.textyXml.CreateNode(XmlNodeType.Attribute, "nazevSloupce", "");
									attr.Value = nazevSloupce;
									node.Attributes.SetNamedItem(attr);
									attr = Texty.textyXml.CreateNode(XmlNodeType.Attribute, "popisek", "");
									attr.Value = popisek;
									node.Attributes.SetNamedItem(attr);
									Texty.textyXml.DocumentElement["popisky_sloupcu"].AppendChild(node);
								}
							}
							i++;
						}
						Texty.textyXml.Save(Texty.fileName);	// ulozit lokalni kopii
						Texty.textyLocation = new ReadServerFiles();
						Texty.textyLocation.SaveToServerDisk("texty.xml", "", ""); // Upload na server
					}
				}
			} catch (Exception) {
				throw;
			}
		}

		/// <summary>
		/// An Item is matched by UID among the root's direct children. A match has its Text
		/// replaced and popis reset to empty. Without a match, a new Item is appended. The document
		/// is then saved and uploaded.
		/// </summary>
		public static void SaveText(string uid, string sText) {
			if (nacitatPopiskyZTextyXml) {
				DownLoadFile();
				if (Texty.textyXml != null) {
					bool nenalezeno = true;
					XmlNodeList seznamNodu = Texty.textyXml.DocumentElement.ChildNodes;
					for (int i = 0; i < seznamNodu.Count; i++) {
						XmlElement ele = (XmlElement)seznamNodu[i];
						if (ele.GetAttribute("UID") == uid) {
							ele.SetAttribute("UID", uid);
							ele.SetAttribute("popis", "");
							ele.SetAttribute("Text", sText);
							nenalezeno = false;
							break;
						}
					}
					if(nenalezeno){
						XmlElement element = Texty.textyXml.CreateElement("Item");
						element.SetAttribute("UID", uid);
						element.SetAttribute("popis", "");
						element.SetAttribute("Text", sText);
						XmlElement root = Texty.textyXml.DocumentElement;
						root.AppendChild(element);
					}
					Texty.textyXml.Save(Texty.fileName);	// ulozit lokalni kopii
					Texty.textyLocation = new ReadServerFiles();
					Texty.textyLocation.SaveToServerDisk("texty.xml", "", ""); // Upload na server
				}
			}
		}

		/// <summary>
		/// The text comes from the already loaded document, with no reload. The loop does not stop
		/// at a match, so with duplicate UIDs the last one wins. Returns "" when disabled or not
		/// found.
		/// </summary>
		public static string VratText(string uid) {
			string textKVraceni =  "";

			if (nacitatPopiskyZTextyXml) {
				if (Texty.textyXml != null) {
					//cycle through childnodes of the element.
					foreach (System.Xml.XmlNode xmlNode in Texty.textyXml.DocumentElement.ChildNodes) {
						if (xmlNode.Name == "Item") {
							if (xmlNode.Attributes.GetNamedItem("UID").Value == uid) {
								try {
									textKVraceni = xmlNode.Attributes.GetNamedItem("Text").Value;
								} catch (Exception) {
								}
							}
						}
					} // end for cycle
				}    // end if
			}		// end if
			return textKVraceni;
		}

		/// <summary>
		/// A control whose GuidProText is null gets "".
		/// </summary>
		public static string VratText(IDynamicText control) {
			string textKVraceni= "";

			if (nacitatPopiskyZTextyXml) {
				string uid ="";
				if (control.GuidProText != null) {
					uid = control.GuidProText;
					textKVraceni = Texty.VratText(uid);
				}
			}
			return textKVraceni;
		}


		public static void UlozNacitaniPopZTextyXml() {
			AvClientAppConfigSingl.SetProperty("AppSettings\\NacitatPopiskyZTextyXml", Texty.nacitatPopiskyZTextyXml.ToString());
		}

		public static void InitNacitaniPopZTextyXml() {
			string hodnota = AvClientAppConfigSingl.GetProperty("AppSettings\\NacitatPopiskyZTextyXml", "false");
			bool nacist = false;
			// Only "true", in any letter case, turns loading on. Any other stored value leaves it
			// off.
			if (hodnota.ToLower() == "true") nacist = true;
			Texty.NacitatPopiskyZTextyXml = nacist;
		}

		/// <summary>
		/// Pokud je nastavena na true, načítají se popisky z XML souboru a ukládají se. POkud je nastavena na false, načítávají se  a ukládají se normálně.
		/// </summary>
		public static bool NacitatPopiskyZTextyXml {
			get{
				return nacitatPopiskyZTextyXml;
			}
			// Only an actual change has an effect. Switching on loads the file, and switching off
			// drops the document.
			set {
				if (Texty.nacitatPopiskyZTextyXml != value) {
					Texty.nacitatPopiskyZTextyXml = value;
					if(value)
						DownLoadFile();
					else
						Texty.textyXml = null;
				}
			}
		}

	  /// <summary>
	  /// The server fetch is attempted first. A WebException, meaning the file is not on the
	  /// server, is ignored. If no local file exists, one with an empty MAIN root is created, so
	  /// the Load that follows always has a file to read. Errors are reported rather than thrown.
	  /// </summary>
	  public static void DownLoadFile() {
			try {
				AvTrace.WriteToTrace("Begin Download texty.xml", "Texty.DownLoadFile()", Session.Current.ID.ToString());
				if (nacitatPopiskyZTextyXml) {
					try {
						ReadServerFiles fileServer = new ReadServerFiles();
						fileServer.ReturnLocation("texty.xml", "", "");
					}
					catch (WebException) {
						//soubor neexistuje na serveru
					}
					//soubor se nemusel načíst, nebo nebyl na serveru a jsou smazané appdatě
					catch (Exception ex) {
						CYVETOErrors.UserErrors(ex);
					}
					if (!System.IO.File.Exists(Texty.fileName)) {
						XmlDocument doc = new XmlDocument();
						doc.AppendChild(doc.CreateElement("MAIN"));
						doc.Save(Texty.fileName);
					}
					if (Texty.textyXml == null) Texty.textyXml = new XmlDocument();
					Texty.textyXml.XmlResolver = null;
					Texty.textyXml.Load(Texty.fileName);
				} else {
					Texty.textyXml = null;
				}
			} catch (Exception ex) {
				CYVETOErrors.UserErrors(ex);
			}
			AvTrace.WriteToTrace("End Download texty.xml", "Texty.DownLoadFile()", Session.Current.ID.ToString());
		}

		/// <summary>
		/// Shared across the recursion. It is set when a visited overlay textbox was disposed,
		/// which takes it out of its parent's Controls, so the parent's loop steps its index back
		/// once to visit the control that moved into that slot.
		/// </summary>
		private static  bool resetCount = false;
		private static  void SavePopisek(Control control, bool save, string kdyztomusibejt){
			if (nacitatPopiskyZTextyXml) {
				// Clears the "popisek" tag that ReadPopisek put on a label, so a later ReadPopisek
				// can overlay it again.
				if (control.GetType() == typeof (AvLabel)) {
					AvLabel label = (AvLabel) control;
					if (label.GuidProText != null && label.Tag!=null && !label.Ignore) {
						label.Tag = null;
					}  
				}
				if (control.GetType() == typeof (AvTextBox)) { //To je ten textbox, co zustal po kliknuti
					AvTextBox ctrl = (AvTextBox) control;
					if(ctrl.Tag !=null){
						if(ctrl.Tag.ToString().IndexOf("popisek") != -1){
							if(save){
								// The original label text is kept after "popisek|" in Tag.
								// Example: Tag "popisek|Jméno" with Text "Příjmení" saves
								// "Příjmení" under the textbox's UID, while unchanged text is not
								// saved.
								if(!ctrl.Text.Equals(ctrl.Tag.ToString().Replace("popisek|", ""))){
									string staraHodnota = Texty.VratText(ctrl.UID);
									Texty.SaveText(ctrl.UID, ctrl.Text);
								}
							}
							// The overlay is disposed even when save is false, so edits are
							// discarded in that case.
							ctrl.Dispose();
							ctrl = null;
							resetCount = true;
						}
						else
							resetCount=false;
					}
					else
						resetCount=false;
				}
				else
					resetCount=false;
				for (int i = 0; i < control.Controls.Count; i++) {
					if (resetCount) i--;
					SavePopisek(control.Controls[i], save);
				}
			}
		}

		public static void SavePopisek(Control control, bool save){
			SavePopisek(control, save, null);
		}

		private static  void ReadPopisek(Control control, string kdyztomusibejt){
			if (nacitatPopiskyZTextyXml) {
				if (control.GetType() == typeof (AvLabel)) {
					AvLabel label = (AvLabel) control;
					// Only labels with a text GUID that are not ignored and not yet tagged get an
					// overlay. The exact type is compared, so subclasses of AvLabel are skipped.
					if (label.GuidProText != null && label.Tag==null && !label.Ignore) {
						//Pritomnost tagu zabrani vytvareni novych panelu v agendach, ve kterych je
						//pouzito vice nez jednou RegisterAgendaChanged
						label.Tag="popisek";
						AvTextBox textbox = new AvTextBox();
						textbox.Location = label.Location;
						textbox.Size = label.Size;
						textbox.Text = label.Text;
						textbox.UID = label.GuidProText;
						textbox.Tag = "popisek|" + label.Text;
						textbox.BackColor = Color.LightYellow;
						textbox.AutoSize = true;
						textbox.BorderStyle = BorderStyle.None;
						// The textbox goes into the label's parent at the same position and size,
						// and BringToFront puts it in front of the label. The parent's loop later
						// reaches it, but as a non-label it is left alone.
						control.Parent.Controls.Add(textbox);
						textbox.BringToFront();
					}  
				}
				for (int i = 0; i < control.Controls.Count; i++) {
					ReadPopisek(control.Controls[i]);
				}
			}
		}

		public static void ReadPopisek(Control control){
			ReadPopisek(control, null);
		}

		/// <summary>
		/// Concatenates two arrays in order. Example: {"a"} and {"b","c"} give {"a","b","c"}.
		/// </summary>
		public static string[] VratVetsiPole(string[] stare, string[] pridat){
			string[] novePole = new string[stare.Length+pridat.Length]; 
			stare.CopyTo(novePole, 0);
			pridat.CopyTo(novePole, stare.Length);
			return novePole;
		}
	}
}
