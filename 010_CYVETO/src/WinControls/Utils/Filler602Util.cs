/*
 * Opens a form template in the external 602XML Filler, filled with given XML data. The public
 * SpustForm overloads go through spustForm. That method first writes the XML to a uniquely named
 * temp file, then resolves the form template through ReadServerFiles, and then starts
 * Filler602.exe with both paths. GetDataTemplate uses the same path lookup to load a template into
 * a DataSet.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Data;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Utils {
	/// <summary>
	/// Spouští 602XML Filler (formulářový tisk)
	/// </summary>
	public class Filler602Util {

		/// <summary>
		/// Spustí form na 602 Filleru
		/// </summary> 
		public static void SpustForm(string formular_nazev, string xml) {
			Filler602Util util = new Filler602Util();
			util.spustForm(formular_nazev, xml);
		}

		/// <summary>
		/// Spustí form na 602 Filleru
		/// </summary>
		public static void SpustForm(string formular_nazev, DataSet  data_xml) {
			// AcceptChanges commits pending edits in the caller's DataSet: rows marked deleted are
			// removed and row states are reset before GetXml serializes it.
			data_xml.AcceptChanges();
			Filler602Util util = new Filler602Util();
			util.spustForm(formular_nazev, data_xml.GetXml());
		}

		/// <summary>
		/// Vrátí datovou šablonu DataSet-u z XML data-formularu
		/// </summary>
		public static DataSet GetDataTemplate(string formular_data_template) {
			Filler602Util util = new Filler602Util();
			string formpath =  util.getFormPath(formular_data_template);
			DataSet ds = new DataSet();
			// ReadXml reads the template file found by getFormPath. If the file holds no inline
			// schema, the table structure is inferred from the XML.
			ds.ReadXml(formpath);
			return ds;
		}

		private void spustForm(string formular_nazev, string xml) {
			// The temp file is created before the form path is looked up. If the XML is invalid,
			// createXMLTempFile rethrows, and neither the lookup nor the Filler start happens.
			string temp_xml_file_path = this.createXMLTempFile(xml);
			string form_path = this.getFormPath(formular_nazev);
			this.callFiller(form_path, temp_xml_file_path);
		}

		private string createXMLTempFile(string xml) {
			// A new Guid per call gives each launch its own file, so concurrent launches do not
			// overwrite each other's data.
			string tempFileName = System.IO.Path.Combine(Enviroment.GetTempPath(), Guid.NewGuid().ToString()+".xml");
			try {
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the XML are not
				// fetched while it is parsed.
				doc.XmlResolver = null;
				doc.InnerXml = xml;
				doc.Save(tempFileName);
				return tempFileName;
			} catch (Exception e) {
				AvMessageBox.Show(
					"Nelze vytvořit dočasný soubor pro 602XML Filler \n" + e.Message.ToString(),
					"602XML Filler",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				// The error has already been shown to the user, but it is rethrown so the caller's
				// flow stops.
				throw;
			}
		}

		private void callFiller (string formular_cesta, string xml_cesta) {
			try {
				ProcessStartInfo psi = new ProcessStartInfo();
				psi.FileName = this.getFillerPath();
				// Both paths are wrapped in quotes so paths containing spaces stay single
				// arguments. "-s" is passed after them.
				psi.Arguments = "\"" + formular_cesta + "\" \"" + xml_cesta + "\" -s";
				Process proc = Process.Start(psi);
				proc.CloseMainWindow();
			} catch (Exception e) {
				AvMessageBox.Show(
					"Nelze spustit 602Filler \n" + e.Message.ToString(),
					"602XML Filler",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private string getFormPath(string formular_nazev) {
			string formPath = null;
			try {
				ReadServerFiles srvFile = new ReadServerFiles();
				formPath = srvFile.ReturnLocation(formular_nazev, "TempRPT", "SablonyRPT");
			} catch (Exception ex) {
				// A locked file is recognized by this text in the exception message, which lets it
				// get a more specific "already open" message. Every failure becomes an
				// OnlyMessageBoxException.
				if (ex.Message.IndexOf("used by another process") != -1) {
					throw new OnlyMessageBoxException(
						"Nelze otevřít formulář " + formular_nazev + "." + Environment.NewLine + 
						"Formulář je již otevřen.");
				} else {
					throw new OnlyMessageBoxException(
						"Nelze otevřít formulář " + formular_nazev + "\n" + ex.Message.ToString());
				}
			}
			return formPath;
		}

		private string getFillerPath() {
			// The path is built from the Program Files folder plus a fixed relative path to
			// Filler602.exe.
			return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)+"/Software602/602XML/Filler/Filler602.exe";
		}
	}
}
