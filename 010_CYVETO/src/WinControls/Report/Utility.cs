/*
 * Static helpers for report and banking screens: text-box input filters, printer checks for A3
 * paper and switching the Windows default printer, parsers that turn bank payment and statement
 * text files into DataTables, temporary report file handling, report formula fields, per-user
 * print settings, and export of a report DataSet to CSV or XML. Each reader decodes the file as
 * code page 1250, replaces CRLF with '|' and splits on '|', so one array element holds one record.
 * The parser then walks the records in order and keeps header values in locals, which it copies
 * into the rows for the records that follow. Parsing errors are caught and shown in a message box,
 * and the caller gets back whatever table had been built so far. WriteReportFile and
 * CopyReportFile lock on typeof(Utility) while they pick and take a free file name.
 */
using System;
using System.IO;
using System.Data;
using System.Globalization;
using System.Management;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Threading;
using System.Reflection;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls;
using CYVETO.WinControls.Report;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Utils;
using CYVETO.WinControls.Custom;
using System.Xml;

using CYVETO.Sestavy;
using DataTable = System.Data.DataTable;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CYVETO.WinControls.Report
{
	/// <summary>
	/// Shrnutí popisu pro Utility.
	/// </summary>
	public class Utility
	{
		/// <summary>
		/// Dialog filter with four entries, so FilterIndex runs 1 to 4. Two entries share *.GPC, so
		/// the extension alone cannot tell the ČNB/KB layout from the ČSOB layout;
		/// VytvorDataTableOpis needs typSouboru 4 to choose the ČSOB one.
		/// </summary>
		public const String FiltrProBankovniVypisy = "Formát FV3 a FV5 (*.VYP)|*.VYP|" +
			"Formát ČNB a KB (*.GPC)|*.GPC|Formát BEST (*.OKM)|*.OKM|Formát ČSOB (*.GPC)|*.GPC";

		/// <summary>
		/// The private constructor blocks instances; every member is static.
		/// </summary>
		private Utility()
		{
		}
		// ********************************************************************************

		public static void TextChanged_KeyFilter_Number (System.Object sender, System.EventArgs e)
		{
			// TextChanged handler that keeps only the digits of the sender's text and puts the
			// caret at the end, so "12a/3" becomes "123". The sender must be a TextBox, or the
			// cast throws InvalidCastException.
			string vstup = "0123456789";
			string vystup = "";
			string puvodniString;
			puvodniString = ((TextBox)sender).Text;

			while  ( puvodniString.IndexOf("//") > -1 )
			{
				// pokud jsou ve stringu dvě lomítka vedle sebe tak je nahradím jen jedním
				puvodniString = puvodniString.Replace("//","/");
			}
			// Copies one character at a time when it appears in vstup; characters not in the list
			// are dropped.
			for (int i =0 ; i < puvodniString.Length;i++)
			{
				if (vstup.IndexOf(puvodniString.Substring(i,1)) != -1)
				{
					vystup += puvodniString.Substring(i,1);
				}
			}
			((TextBox)sender).Text = vystup;
			((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
		}

		// ********************************************************************************
		/// <summary>;
		/// Zajíšťuje výstup podle typu dat do textboxu a date editu <para> </para>
		/// (0123456789//(11-15))          
		/// </summary>
		public static void TextChanged_TextChanged (System.Object sender, System.EventArgs e)
		{
			// Keeps digits and one slash, with at most two digits after the slash: "12/345" gives
			// "12/34", "1/2/3" gives "1/2", and "/12" gives an empty box.
			string vstup = "0123456789/";
			string vystup = "";
			int pocet = 0;
			int pozice=-3;
			string puvodniString;
			puvodniString = ((TextBox)sender).Text;

			// Collapsing runs of slashes matters here because the slash survives the filter:
			// "1//25" becomes "1/25" before any index is computed.
			while  ( puvodniString.IndexOf("//") > -1 )
			{
				// pokud jsou ve stringu dvě lomítka vedle sebe tak je nahradím jen jedním
				puvodniString = puvodniString.Replace("//","/");
			}
			for (int i =0 ; i < puvodniString.Length;i++)
			{
				if (vstup.IndexOf(puvodniString.Substring(i,1)) != -1)
				{
					// Digits and slashes get through the check above, and only the first slash is
					// kept. pozice is where the first '/' sits in the original text: when it is
					// at position 0 every digit is dropped, and otherwise digits more than two
					// characters after the slash are cut off.
					pozice = puvodniString.IndexOf("/");
					if (pozice==0)
					{
						// pokud je na první souřadnici "/" pak nepokračuji dále
						continue;
					}
					else if (puvodniString.Substring(i,1)== "/")
					{
						// pocet counts accepted slashes, so only the first one reaches vystup and
						// later ones are dropped.
						pocet++;
						if (pocet <2)  vystup += puvodniString.Substring(i,1);
					}
					else
					{
						if (pozice == -1)
						{
							// pokud nenajdu první lomítko tak se data zapisují do vystupu
							vystup += puvodniString.Substring(i,1);
						}
						else
						{
							if (!(pozice+2 < i))
								vystup += puvodniString.Substring(i,1);
						}
					}
				}
			}
			((TextBox)sender).Text = vystup;
			((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
		}

		// ********************************************************************************

		public static void KeyFilter_Number (System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// KeyPress filter: '/' through '9' (codes 47 to 57, because ':' is 58) and the listed
			// control keys pass through. Pasted text is not checked here; only a TextChanged
			// filter attached to the same box would clean it.
			if ((e.KeyChar >= '/') && (e.KeyChar < ':'))
				return;  // lomítko a číslice
			if (e.KeyChar == (char) 22)
				return;  // Ctrl-V
			if (e.KeyChar == (char) 3)
				return;  // Ctrl-C
			if (e.KeyChar == (char) 24)
				return;  // Ctrl-X
			if (e.KeyChar == (char) 1)
				return;  // Ctrl-A
			if (e.KeyChar == (char) 8)
				return;  // Backspace
			if (e.KeyChar == (char) 13)
				return;  // Enter
			if (e.KeyChar == (char) 27)
				return;  // Escape
			// Marking the event handled stops the TextBox from inserting any other key.
			e.Handled = true;
		}

		// ********************************************************************************

		public static void FillEmptyRow(ref System.Data.DataTable table)
		{
			// Appends one row whose fields hold each column's default value (DBNull unless
			// DefaultValue is set); the row's state is Added.
			table.Rows.Add(table.NewRow());
		}

		#region Fill DataTable and DataSet from TXT file

		/// <summary>
		/// A new PrintDocument points at the default printer, so this returns true when that
		/// printer lists at least one paper size of kind A3.
		/// </summary>
		public static bool SupportA3Format()
		{
			System.Drawing.Printing.PrintDocument pd = new PrintDocument();
			foreach (System.Drawing.Printing.PaperSize sizes in pd.PrinterSettings.PaperSizes)
			{
				if (sizes.Kind == PaperKind.A3)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Walks the installed printers and reuses one PrintDocument by changing PrinterName.
		/// Returns null rather than an empty array when no printer offers A3.
		/// </summary>
		public static String[] ListOfPrintersSupportA3Format()
		{
			System.Drawing.Printing.PrintDocument pd = new PrintDocument();
			ArrayList polePrinters = new ArrayList();
			String printerName;
			foreach (String sPrinters in PrinterSettings.InstalledPrinters)
			{
				printerName = (String)sPrinters;
				pd.PrinterSettings.PrinterName = printerName;

				// The inner loop has no break, so a printer that lists A3 more than once is added
				// once per listing.
				foreach (System.Drawing.Printing.PaperSize sizes in pd.PrinterSettings.PaperSizes)
					if (sizes.Kind == PaperKind.A3) 
						polePrinters.Add(printerName);
			}
			// Stays null when the list is empty; callers must check for null before using Length.
			String[] poleNazvuTiskaren = null;
			if (polePrinters.Count > 0)
			{
				poleNazvuTiskaren = new String[polePrinters.Count];
				int i = 0;
				foreach (String sPrinters in polePrinters.ToArray(typeof(string)))
				{
					printerName = (String)sPrinters;
					poleNazvuTiskaren[i] = printerName;
					i++;
				}
			}
			return poleNazvuTiskaren;
		}
		
		/// <summary>
		/// Reads a payment file and passes it to DataTablePruvodka with the visibility check on. On
		/// any failure it shows a message box and returns a table with no columns.
		/// </summary>
		public static DataTable vytvorDataTablePruvodka(string file)
		{
			DataTable dt = new DataTable();
			string s;
			// The file name is the last part after '\' or '/', e.g. "C:\data\x.txt" gives "x.txt".
			string[] pole = file.Split('\\', '/');
			string nazevSouboru = pole[pole.Length - 1];

			try
			{
				// Načte text ze souboru
				FileStream stream = File.OpenRead(file);
				byte[] a = new byte[stream.Length];
				stream.Read(a, 0, (int)stream.Length);
				stream.Close();
				// Code page 1250 decodes Czech characters; CRLF then becomes the '|' record
				// separator that the parser splits on.
				s = Encoding.GetEncoding(1250).GetString(a);
				s = s.Replace("\r\n", "|");
				dt = DataTablePruvodka(nazevSouboru, s, true);
			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:\r\n(" + ex.Message + ")",
								  "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return dt;
		}		
		
		/// <summary>
		/// Builds cover-sheet rows for a payment file with records "UH", "1 ", "2 ", "3 ", "5 " and
		/// item lines. Each group starting with a "1 " record yields two identical rows, the second
		/// with kopie "KOPIE". If any "2 " account fails the visibility check, an empty table
		/// without columns is returned instead.
		/// </summary>
		public static DataTable DataTablePruvodka(string soubor, string text, bool viditelnost)
		{
			DataTable dtPruvodka = new DataTable();
			DataTable dtVstup = new DataTable();
			string[] substring;
			string[] arr;
			string nazevFirmy = "", ucet = "";
			DateTime datum = new DateTime(112002);
			string ucetniSoubor = "";
			int pocetPol = 0, pocetZprav = 0;
			decimal castka = 0;
			bool prvni = true;
			Hashtable hashtable = new Hashtable();
			// Parameter set for the visibility query: the current session's centre id.
			hashtable.Add("cStredisko_id", Session.Current.CStredisko_id.ToString());

			// umazu posledni |
			text = text.TrimEnd('|');

			// defenice s jakym poli se budu pracovat
			arr = text.Split('|');
			// Every column except datum is a string, so counts and amounts are stored already
			// formatted.
			dtPruvodka.Columns.Add("nazevDatSouboru");
			dtPruvodka.Columns.Add("datum", typeof(System.DateTime));
			dtPruvodka.Columns.Add("zkrNazevOrg");
			dtPruvodka.Columns.Add("zaklCislUctu");
			dtPruvodka.Columns.Add("ucetniSoubor");
			dtPruvodka.Columns.Add("pocetPolozek");
			dtPruvodka.Columns.Add("pocetZprav");
			dtPruvodka.Columns.Add("castka");
			dtPruvodka.Columns.Add("kopie");
			DataRow row;
			try
			{

				// Example, records UH,1,2,item,item,3,1,2,item,3: the first group ends with
				// pocetZprav 005 and pocetPolozek 002, the last with 004 and 001. A record shorter
				// than two characters makes Substring throw; the catch keeps only the rows added
				// so far.
				for (int i = 0; i < arr.Length; i++)
				{
					// Every record counts as a message; UH and the "1 " that starts the next group
					// are taken back out below.
					pocetZprav++;
					if (arr[i].Substring(0, 2) == "UH")
					{
						pocetZprav--;
						// Header positions 4-9 hold DDMMYY; "150324" becomes "15.03.2024", parsed
						// with the current culture by Convert.ToDateTime.
						datum = Convert.ToDateTime(arr[i].Substring(4, 2) + "." + arr[i].Substring(6, 2) + ".20" + arr[i].Substring(8, 2));
						nazevFirmy = arr[i].Substring(10, 20);
						// předposledních deset pozic číslo účtu původce
						ucet = arr[i].Substring(arr[i].Length - 28, 10);
					}
					if (arr[i].Substring(0, 2) == "1 ")
					{
						// The first "1 " only records its file id; each later "1 " first writes
						// out the group that just ended.
						if (prvni)
						{
							// Splitting on single spaces means the file id must be the third
							// token; doubled spaces would create empty tokens and shift it.
							substring = arr[i].Split(' ');
							ucetniSoubor = substring[2];
							prvni = false;
						}
						else
						{
							// tady se neměnil soubor takže nepočítám zprávu
							pocetZprav--;
							// Flushes the finished group with the values gathered so far, before
							// they are reset for the new file id.
							string sCastka = castkaPruvodka(castka);
							row = dtPruvodka.NewRow();
							row["nazevDatSouboru"] = soubor;
							row["datum"] = datum;
							row["zkrNazevOrg"] = nazevFirmy;
							row["zaklCislUctu"] = ucet;
							row["ucetniSoubor"] = ucetniSoubor;
							// PadLeft gives three digits, 7 gives "007"; counts above 999 keep all
							// their digits.
							row["pocetPolozek"] = pocetPol.ToString().PadLeft(3, '0');
							row["pocetZprav"] = pocetZprav.ToString().PadLeft(3, '0');
							row["castka"] = sCastka;
							row["kopie"] = "";
							dtPruvodka.Rows.Add(row);

							row = dtPruvodka.NewRow();
							row["nazevDatSouboru"] = soubor;
							row["datum"] = datum;
							row["zkrNazevOrg"] = nazevFirmy;
							row["zaklCislUctu"] = ucet;
							row["ucetniSoubor"] = ucetniSoubor;
							row["pocetPolozek"] = pocetPol.ToString().PadLeft(3, '0');
							row["pocetZprav"] = pocetZprav.ToString().PadLeft(3, '0');
							row["castka"] = sCastka;
							row["kopie"] = "KOPIE";
							dtPruvodka.Rows.Add(row);

							// Starts the new group: its own "1 " record is already counted, so
							// pocetZprav restarts at 1.
							substring = arr[i].Split(' ');
							ucetniSoubor = substring[2];
							pocetPol = 0;
							pocetZprav = 1;
							castka = 0;
						}
					}

					// Trim drops trailing spaces so the third token is the amount in hundredths:
					// "12345" adds 123.45.
					if (arr[i].Substring(0, 2) == "2 ")
					{
						substring = arr[i].Trim().Split(' ');
						castka = castka + (Convert.ToDecimal(substring[2]) / 100);
						//Pokud soubor obsahuje Účet Operace Viditelnost true jinak false

						if (viditelnost)
						{
							// Runs the named SQL query once for each "2 " record with the account
							// token; no row returned means the account is not visible to the user,
							// and everything built so far is discarded.
							dtVstup = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcetCisloViditelnost", Session.Current.ID, substring[1], hashtable);
							if (dtVstup.Rows.Count == 0)
							{
								return new DataTable();
							}
						}

					}
					// An item is any record starting with a digit that is not one of the five
					// record types handled above.
					if ((arr[i].Substring(0, 2) != "UH") && (arr[i].Substring(0, 2) != "1 ") && (arr[i].Substring(0, 2) != "2 ") && (arr[i].Substring(0, 2) != "3 ") && (arr[i].Substring(0, 2) != "5 ") &&
						((arr[i].Substring(0, 1) == "0") || (arr[i].Substring(0, 1) == "1") || (arr[i].Substring(0, 1) == "2") || (arr[i].Substring(0, 1) == "3") || (arr[i].Substring(0, 1) == "4") || (arr[i].Substring(0, 1) == "5") || (arr[i].Substring(0, 1) == "6") || (arr[i].Substring(0, 1) == "7") || (arr[i].Substring(0, 1) == "8") || (arr[i].Substring(0, 1) == "9")))
						pocetPol ++;
				}
				// The last group is flushed after the loop; this also runs when no "1 " record
				// exists, producing two rows with an empty ucetniSoubor.
				string sCastka1 = castkaPruvodka(castka);
				row = dtPruvodka.NewRow();
				row["nazevDatSouboru"] = soubor;
				row["datum"] = datum;
				row["zkrNazevOrg"] = nazevFirmy;
				row["zaklCislUctu"] = ucet;
				row["ucetniSoubor"] = ucetniSoubor;
				row["pocetPolozek"] = pocetPol.ToString().PadLeft(3, '0');
				row["pocetZprav"] = pocetZprav.ToString().PadLeft(3, '0');
				row["castka"] = sCastka1;
				row["kopie"] = "";
				dtPruvodka.Rows.Add(row);

				row = dtPruvodka.NewRow();
				row["nazevDatSouboru"] = soubor;
				row["datum"] = datum;
				row["zkrNazevOrg"] = nazevFirmy;
				row["zaklCislUctu"] = ucet;
				row["ucetniSoubor"] = ucetniSoubor;
				row["pocetPolozek"] = pocetPol.ToString().PadLeft(3, '0');
				row["pocetZprav"] = pocetZprav.ToString().PadLeft(3, '0');
				row["castka"] = sCastka1;
				row["kopie"] = "KOPIE";
				dtPruvodka.Rows.Add(row);
			}
			catch (Exception e)
			{
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:\r\n(" + e.Message + ")",
								  "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return dtPruvodka;
		}

		public static string castkaPruvodka(decimal castka)
		{
			// The formatting expects decimal.ToString to use a comma as the separator, as in Czech
			// culture. Examples: 123.4 becomes "123,40", 123 becomes "123,00", 0 becomes "0,00".
			string sCastka = castka.ToString();
			int pozice = sCastka.IndexOf(',');
			if (pozice == -1)
			{
				sCastka += ",00";
			}
			else
			{
				// A single digit after the comma gets a trailing zero; two or more digits are left
				// as they are.
				if (pozice == sCastka.Length - 2)
				{
					sCastka += "0";
				}
			}

			//zaplním nulami na 19 znaků
			sCastka = sCastka.PadLeft(19, '0');

			return sCastka;
		}

		/// <summary>
		/// Chooses the parser: a path containing ".pla" anywhere (any case) goes to the FS5 parser
		/// when the text starts with "FS5", otherwise to FS2; every other file goes to
		/// DataTableTPruh. Text shorter than three characters throws in Substring and ends in the
		/// message box.
		/// </summary>
		public static DataTable vytvorDataTableTPruh(string file)
		{
			DataTable dt = new DataTable();
			string s;
			string[] pole = file.Split('\\', '/');
			string nazevSouboru = pole[pole.Length - 1];

			try
			{
				// Načte text ze souboru
				FileStream stream = File.OpenRead(file);
				byte[] a = new byte[stream.Length];
				stream.Read(a, 0, (int)stream.Length);
				stream.Close();
				s = Encoding.GetEncoding(1250).GetString(a);
				s = s.Replace("\r\n", "|");
				s = s.TrimEnd('|');
				// The file's trailing separators were already trimmed, so the parsers see no empty
				// last record.
				if (file.ToLower().IndexOf(".pla") > -1)
				{
					if (s.Substring(0, 3) == "FS5")
					{
						dt = Utility.DataTableTPruhFS5(nazevSouboru, s, true);
					}
					else
					{
						dt = Utility.DataTableTPruhFS2(nazevSouboru, s, true);
					}
				}
				else
				{
					dt = Utility.DataTableTPruh(nazevSouboru, s, true);
				}
			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:\r\n(" + ex.Message + ")",
								  "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return dt;
		}

		/// <summary>
		/// Lists every record of the UH/1/2/3/5 layout as one row. hlavicka names the record kind
		/// ("UCETNI", "HSK", "KSK", "KSO" or empty for items), and ccc numbers the rows from 0 in
		/// file order.
		/// </summary>
		public static DataTable DataTableTPruh(string soubor, string text, bool viditelnost)
		{
			DataSet ds = new DataSet();
			DataTable dt = new DataTable();
			DataTable dtVstup = new DataTable();
			// Server time is the date until a UH record supplies one.
			DateTime datum = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now;
			string nazevFirmy = "";
			string[] pole, arr;
			int i, poradi = 0, pocetPol = 0;
			decimal castka = 0;
			// Basic account number read once from the parameter table and copied into komitent.
			string sZaklCisloUctu = cParametr.DejHodnotu("OO", "SB", "ZaklCisloUctu", Session.Current.ID);
			Hashtable hashtable = new Hashtable();
			hashtable.Add("cStredisko_id", Session.Current.CStredisko_id.ToString());
			DataRow row;
			// defenice s jakym poli se budu pracovat
			dt.Columns.Add("dne", typeof(System.DateTime));
			dt.Columns.Add("komitent");
			dt.Columns.Add("nazev");
			dt.Columns.Add("ccc", typeof(int));
			dt.Columns.Add("hlavicka");
			dt.Columns.Add("prikazce");
			dt.Columns.Add("prijemce");
			dt.Columns.Add("castka", typeof(decimal));
			dt.Columns.Add("splatnost");
			dt.Columns.Add("vsy");
			dt.Columns.Add("ksy");
			dt.Columns.Add("ssy");
			// umazu posledni |
			text = text.TrimEnd('|');

			// Split on '|' gives one element per record; an empty text yields one empty element,
			// which throws in Substring and ends in the message box.
			pole = text.Split('|');
			try
			{

				for (i = 0; i < pole.Length; i++)
				{
					if (pole[i].Substring(0, 2) == "UH")
					{
						datum = Convert.ToDateTime(pole[i].Substring(4, 2) + "." + pole[i].Substring(6, 2) + ".20" + pole[i].Substring(8, 2));
						nazevFirmy = pole[i].Substring(10, 20);
					}
					// číslo finančního ústavu
					if (pole[i].Substring(0, 2) == "1 ")
					{
						arr = pole[i].Split(' ');
						row = dt.NewRow();
						row["dne"] = datum;
						row["komitent"] = sZaklCisloUctu;
						row["nazev"] = nazevFirmy;
						// Post-increment, so the first row gets ccc 0.
						row["ccc"] = poradi++;
						row["hlavicka"] = "UCETNI";
						// "1 " record: the second and third space-separated tokens go into the
						// labelled payer and payee texts.
						row["prikazce"] = "SSSPPB = " + arr[2];
						row["prijemce"] = "RMOO = " + arr[1];
						row["castka"] = 0;
						row["splatnost"] = "";
						row["vsy"] = "";
						row["ksy"] = "";
						row["ssy"] = "";
						dt.Rows.Add(row);
					}
					// účet odesílatele
					if (pole[i].Substring(0, 2) == "2 ")
					{

						// "2 " record tokens: 1 is the payer account, 2 the amount in hundredths,
						// 3 the due date DDMMYY, and an optional 4 goes to ksy.
						arr = pole[i].Split(' ');
						row = dt.NewRow();
						row["dne"] = datum;
						row["komitent"] = sZaklCisloUctu;
						row["nazev"] = nazevFirmy;
						row["ccc"] = poradi++;
						row["hlavicka"] = "HSK";
						row["prikazce"] = arr[1];
						//Pokud soubor obsahuje Účet Operace Viditelnost true jinak false
						if (viditelnost)
						{
							// No visible row for the payer account throws away the whole listing
							// and returns a table without columns.
							dtVstup = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcetCisloViditelnost", Session.Current.ID, arr[1], hashtable);
							if (dtVstup.Rows.Count == 0)
							{
								return new DataTable();
							}
						}
						row["prijemce"] = "PRIJEMCE";
						// "12345" is stored as 123.45 and also added to the running total shown by
						// the next "5 " row.
						row["castka"] = Convert.ToDecimal(arr[2]) / 100;
						castka = castka + (Convert.ToDecimal(arr[2]) / 100);
						// Due date "150324" becomes the text "15.03.2024"; splatnost is a string
						// column, so it is not parsed.
						row["splatnost"] = arr[3].Substring(0, 2) + "." + arr[3].Substring(2, 2) + ".20" + arr[3].Substring(4, 2);
						row["vsy"] = "";
						row["ksy"] = "";
						// ksy is taken only when the record has exactly five tokens.
						if (arr.Length == 5)
						{
							row["ksy"] = arr[4];
						}
						row["ssy"] = "";
						dt.Rows.Add(row);
					}

					if (pole[i].Substring(0, 2) == "3 ")
					{
						row = dt.NewRow();
						row["dne"] = datum;
						row["komitent"] = sZaklCisloUctu;
						row["nazev"] = nazevFirmy;
						row["ccc"] = poradi++;
						row["hlavicka"] = "KSK";
						row["prikazce"] = "";
						row["prijemce"] = "";
						row["castka"] = 0;
						row["splatnost"] = "";
						row["vsy"] = "";
						row["ksy"] = "";
						row["ssy"] = "";
						dt.Rows.Add(row);
					}

					// volitelné pole - celkový počet zpráv a celková částka
					if (pole[i].Substring(0, 2) == "5 ")
					{
						// Totals row: the number of items and the sum of "2 " amounts since the
						// previous "5 " record; komitent is left DBNull here.
						row = dt.NewRow();
						row["dne"] = datum;
						row["nazev"] = nazevFirmy;
						row["ccc"] = poradi++;
						row["hlavicka"] = "KSO";
						row["prikazce"] = "POLOŽEK = " + pocetPol.ToString();
						row["prijemce"] = "ČÁSTKA = ";
						row["castka"] = castka;
						row["splatnost"] = "";
						row["vsy"] = "";
						row["ksy"] = "";
						row["ssy"] = "";
						dt.Rows.Add(row);

						// Resetting here lets each "5 " record total only its own block.
						castka = 0;
						pocetPol = 0;
					}

					// Item tokens: 0 payee account, 1 amount in hundredths, 2 variable symbol,
					// optional 3 constant and 4 specific symbol. Fewer than three tokens throws
					// and keeps only the rows added earlier.
					if ((pole[i].Substring(0, 2) != "UH") && (pole[i].Substring(0, 2) != "1 ") && (pole[i].Substring(0, 2) != "2 ") && (pole[i].Substring(0, 2) != "3 ") && (pole[i].Substring(0, 2) != "5 ") &&
						((pole[i].Substring(0, 1) == "0") || (pole[i].Substring(0, 1) == "1") || (pole[i].Substring(0, 1) == "2") || (pole[i].Substring(0, 1) == "3") || (pole[i].Substring(0, 1) == "4") || (pole[i].Substring(0, 1) == "5") || (pole[i].Substring(0, 1) == "6") || (pole[i].Substring(0, 1) == "7") || (pole[i].Substring(0, 1) == "8") || (pole[i].Substring(0, 1) == "9")))
					{
						pocetPol++;
						arr = pole[i].Split(' ');
						row = dt.NewRow();
						row["dne"] = datum;
						row["nazev"] = nazevFirmy;
						row["ccc"] = poradi++;
						row["hlavicka"] = "";
						row["prikazce"] = "";
						row["prijemce"] = arr[0];
						row["castka"] = Convert.ToDecimal(arr[1]) / 100;
						row["splatnost"] = "";
						row["vsy"] = arr[2];
						row["ksy"] = ""; ;
						if (arr.Length > 3)
						{
							row["ksy"] = arr[3];
						}
						row["ssy"] = "";
						if (arr.Length > 4)
						{
							row["ssy"] = arr[4];
						}
						dt.Rows.Add(row);
					}
				}
			}
			catch (Exception e)
			{
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:\r\n(" + e.Message + ")",
								  "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return dt;
		}

		/// <summary>
		/// Parses '~'-separated records keyed by their first field: "FS2" sets the date, "HSO" adds
		/// a header row, "POL" item rows, and "KSO" a totals row whose count and amount are copied
		/// from the file rather than recomputed. pocetPol numbers every emitted row, not only
		/// items.
		/// </summary>
		public static DataTable DataTableTPruhFS2(string soubor, string text, bool viditelnost)
		{
			DataSet ds = new DataSet();
			DataTable dt = new DataTable();
			DataTable dtVstup = new DataTable();
			DateTime datum = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now;
			string nazevFirmy = "";
			string[] pole, arr;
			int i, pocetPol = 0;
			string sZaklCisloUctu = cParametr.DejHodnotu("OO", "SB", "ZaklCisloUctu", Session.Current.ID);
			Hashtable hashtable = new Hashtable();
			hashtable.Add("cStredisko_id", Session.Current.CStredisko_id.ToString());

			DataRow row;
			// defenice s jakym poli se budu pracovat
			dt.Columns.Add("dne", typeof(System.DateTime));
			dt.Columns.Add("komitent");
			dt.Columns.Add("nazev");
			dt.Columns.Add("ccc", typeof(int));
			dt.Columns.Add("hlavicka");
			dt.Columns.Add("prikazce");
			dt.Columns.Add("prijemce");
			dt.Columns.Add("castka", typeof(decimal));
			dt.Columns.Add("splatnost");
			dt.Columns.Add("vsy");
			dt.Columns.Add("ksy");
			dt.Columns.Add("ssy");

			// umazu posledni |
			text = text.TrimEnd('|');

			pole = text.Split('|');

			try
			{
				for (i = 0; i < pole.Length; i++)
				{
					// ToUpper makes the record keys case-insensitive; unknown keys are skipped.
					arr = pole[i].Split('~');
					if (arr[0].ToUpper() == "FS2")
					{
						// Field 2 of the FS2 record holds DDMMYY; "150324" becomes "15.03.2024"
						// under the current culture.
						datum = Convert.ToDateTime(arr[2].Substring(0, 2) + "." + arr[2].Substring(2, 2) + ".20" + arr[2].Substring(4, 2));
						nazevFirmy = "";
					}
					if (arr[0].ToUpper() == "HSO")
					{
						row = dt.NewRow();
						row["dne"] = datum;
						row["komitent"] = sZaklCisloUctu;
						row["nazev"] = nazevFirmy;
						// Post-increment, so the first emitted row gets ccc 0.
						row["ccc"] = pocetPol++;
						row["hlavicka"] = "HSO";
						row["prikazce"] = "SSS = " + arr[1];
						row["prijemce"] = "RO = " + arr[2] + arr[3];
						row["castka"] = 0;
						row["splatnost"] = "";
						row["vsy"] = "";
						row["ksy"] = "";
						row["ssy"] = "";
						dt.Rows.Add(row);
					}
					// POL fields: 1 payer account (checked for visibility), 2 payee, 4 amount in
					// hundredths, 6 due date DDMMYY, and optional 7 to 9 for vsy, ksy and ssy.
					if (arr[0].ToUpper() == "POL")
					{
						row = dt.NewRow();
						row["dne"] = datum;
						row["komitent"] = sZaklCisloUctu;
						row["nazev"] = nazevFirmy;
						row["ccc"] = pocetPol++;
						row["hlavicka"] = "POL";
						row["prikazce"] = arr[1];
						//Pokud soubor obsahuje Účet Operace Viditelnost true jinak false
						if (viditelnost)
						{
							dtVstup = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcetCisloViditelnost", Session.Current.ID, arr[1], hashtable);
							if (dtVstup.Rows.Count == 0)
							{
								return new DataTable();
							}
						}
						row["prijemce"] = arr[2];
						row["castka"] = Convert.ToDecimal(arr[4]) / 100;
						row["splatnost"] = arr[6].Substring(0, 2) + "." + arr[6].Substring(2, 2) + ".20" + arr[6].Substring(4, 2);
						// Missing optional fields leave these columns DBNull, unlike
						// DataTableTPruh, which writes "".
						if (arr.Length > 7) row["vsy"] = arr[7];
						if (arr.Length > 8) row["ksy"] = arr[8];
						if (arr.Length > 9) row["ssy"] = arr[9];
						dt.Rows.Add(row);
					}

					if (arr[0].ToUpper() == "KSO")
					{
						row = dt.NewRow();
						row["dne"] = datum;
						row["nazev"] = nazevFirmy;
						row["ccc"] = pocetPol++;
						row["hlavicka"] = "KSO";
						row["prikazce"] = "POLOŽEK = " + arr[1];
						row["prijemce"] = "ČÁSTKA = ";
						// KSO fields: 1 is the item count shown as text, 2 the total in
						// hundredths.
						row["castka"] = Convert.ToDecimal(arr[2]) / 100;
						row["splatnost"] = "";
						row["vsy"] = "";
						row["ksy"] = "";
						row["ssy"] = "";
						dt.Rows.Add(row);
					}
				}
			}
			catch (Exception e)
			{
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:\r\n(" + e.Message + ")",
								  "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return dt;
		}

		/// <summary>
		/// Parses ';'-separated records: "FS5" adds a header row and sets the date from field 2,
		/// "PRE" adds payments, and "KON" adds totals taken from the file. Amounts here are whole
		/// values parsed with the current culture, not hundredths.
		/// </summary>
		public static DataTable DataTableTPruhFS5(string soubor, string text, bool viditelnost)
		{
			DataSet ds = new DataSet();
			DataTable dt = new DataTable();
			DataTable dtVstup = new DataTable();
			DateTime datum = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now;
			string nazevFirmy = "";
			string[] pole, arr;
			int i, pocetPol = 0;
			string sZaklCisloUctu = cParametr.DejHodnotu("OO", "SB", "ZaklCisloUctu", Session.Current.ID);
			Hashtable hashtable = new Hashtable();
			hashtable.Add("cStredisko_id", Session.Current.CStredisko_id.ToString());

			DataRow row;
			// defenice s jakym poli se budu pracovat
			dt.Columns.Add("dne", typeof(System.DateTime));
			dt.Columns.Add("komitent");
			dt.Columns.Add("nazev");
			dt.Columns.Add("ccc", typeof(int));
			dt.Columns.Add("hlavicka");
			dt.Columns.Add("prikazce");
			dt.Columns.Add("prijemce");
			dt.Columns.Add("castka", typeof(decimal));
			dt.Columns.Add("splatnost");
			dt.Columns.Add("vsy");
			dt.Columns.Add("ksy");
			dt.Columns.Add("ssy");

			// umazu posledni |
			text = text.TrimEnd('|');

			pole = text.Split('|');

			try
			{
				for (i = 0; i < pole.Length; i++)
				{
					arr = pole[i].Split(';');
					// Keys are compared in upper case, and the stored hlavicka is the upper-cased
					// key as well.
					if (arr[0].ToUpper() == "FS5")
					{
						datum = Convert.ToDateTime(arr[2].Substring(0, 2) + "." + arr[2].Substring(2, 2) + ".20" + arr[2].Substring(4, 2));
						row = dt.NewRow();
						row["dne"] = datum;
						row["komitent"] = sZaklCisloUctu;
						row["nazev"] = nazevFirmy;
						row["ccc"] = pocetPol++;
						row["hlavicka"] = arr[0].ToUpper();
						row["prikazce"] = "";
						row["prijemce"] = "";
						row["castka"] = 0;
						row["splatnost"] = "";
						row["vsy"] = "";
						row["ksy"] = "";
						row["ssy"] = "";
						dt.Rows.Add(row);
					}
					// PRE fields: 3 payer account (checked for visibility), 5 payee, 11 amount, 12
					// due date DDMMYY, and optional 13 variable symbol; ksy and ssy stay DBNull.
					if (arr[0].ToUpper() == "PRE")
					{
						row = dt.NewRow();
						row["dne"] = datum;
						row["komitent"] = sZaklCisloUctu;
						row["nazev"] = nazevFirmy;
						row["ccc"] = pocetPol++;
						row["hlavicka"] = arr[0].ToUpper();
						row["prikazce"] = arr[3];
						//Pokud soubor obsahuje Účet Operace Viditelnost true jinak false
						if (viditelnost)
						{
							dtVstup = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcetCisloViditelnost", Session.Current.ID, arr[3], hashtable);
							if (dtVstup.Rows.Count == 0)
							{
								return new DataTable();
							}
						}
						row["prijemce"] = arr[5];
						// No division by 100: "1234,50" parses as 1234.50 under a Czech culture.
						row["castka"] = Convert.ToDecimal(arr[11]);
						row["splatnost"] = arr[12].Substring(0, 2) + "." + arr[12].Substring(2, 2) + ".20" + arr[12].Substring(4, 2);
						if (arr.Length > 13) row["vsy"] = arr[13];
						dt.Rows.Add(row);
					}

					// KON fields: 1 is the item count, 2 the total amount.
					if (arr[0].ToUpper() == "KON")
					{
						row = dt.NewRow();
						row["dne"] = datum;
						row["nazev"] = nazevFirmy;
						row["ccc"] = pocetPol++;
						row["hlavicka"] = arr[0].ToUpper();
						row["prikazce"] = "POLOŽEK = " + arr[1];
						row["prijemce"] = "ČÁSTKA = ";
						row["castka"] = Convert.ToDecimal(arr[2]);
						row["splatnost"] = "";
						row["vsy"] = "";
						row["ksy"] = "";
						row["ssy"] = "";
						dt.Rows.Add(row);
					}
				}
			}
			catch (Exception e)
			{
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:\r\n(" + e.Message + ")",
								  "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return dt;
		}

		#endregion Fill DataTable and DataSet from TXT file

		#region Soubory bankovních výpisů

		/// <summary>		
		/// Převede vnitřní tvar bankovního účtu na formát editovaný uživatelem
		/// </summary>		
		public static string EdicniFormat(string vnitrniFormat)
		{
			// Rearranges the 16-character internal account: characters 10-15, a dash, then
			// characters 4-8, 3, 9, 1-2 and 0. "ABCDEFGHIJKLMNOP" gives "KLMNOP-EFGHIDJBCA".
			// Leading zeros are kept, and shorter input throws.
			return vnitrniFormat.Substring(10, 6) + "-" + vnitrniFormat.Substring(4, 5) + vnitrniFormat.Substring(3, 1) + 
				vnitrniFormat.Substring(9, 1) + vnitrniFormat.Substring(1, 2) + vnitrniFormat.Substring(0, 1);
		}

		/// <summary>
		/// Vytvoří datovou tabulku obsahující info o bankovních výpisech.
		/// </summary>
		/// <param name="soubor">Jméno souboru bankovních výpisů</param>
		/// <param name="typSouboru">Typ souboru (0 = VYP, 1 = GPC, 2 = OKM, 3 = Best a 4 = ČSOB)</param>
		/// <returns>Datová tabulka obsahující info o bankovních výpisech.</returns>
		public static DataTable VytvorDataTableOpis(string soubor, int typSouboru)
		{
			// Builds one row per statement transaction, copying the most recent header record's
			// values into every row. The extension picks the layout: .gpc, .vyp (FV3 or FV5 by the
			// first record) or .okm. Any other extension throws "Špatný typ souboru.", which the
			// catch shows, returning the columns with no rows.
			DataTable dt = new DataTable();

			//0=VYP, 1=GPC, 2=OKM, 3=Best, 4=ČSOB
			try
			{
				string text = "";	// vstup
				string cisloVypisu, cisloUctuPrijemce, datumVytvoreni, nazev, datumStZustatku;
				decimal stZustatek, noZustatek, obratDebet, obratKredit, castka;
				cisloVypisu = cisloUctuPrijemce = datumVytvoreni = nazev = datumStZustatku = "";
				stZustatek = noZustatek = obratDebet = obratKredit = castka = 0;
				DataRow row;
				// defenice pole dat
				dt.Columns.Add("soubor");
				dt.Columns.Add("cisloVypisu");
				dt.Columns.Add("cisloUctuPrijemce");
				dt.Columns.Add("datumVytvoreni", typeof(System.DateTime));
				dt.Columns.Add("nazev");
				dt.Columns.Add("datumStZustatku", typeof(System.DateTime));
				dt.Columns.Add("stZustatek", typeof(System.Decimal));
				dt.Columns.Add("noZustatek", typeof(System.Decimal));
				dt.Columns.Add("obratDebet", typeof(System.Decimal));
				dt.Columns.Add("obratKredit", typeof(System.Decimal));
				dt.Columns.Add("cislouctu");
				dt.Columns.Add("nazevPartnera");
				dt.Columns.Add("konstantni");
				dt.Columns.Add("variabilni");
				dt.Columns.Add("specificky");
				dt.Columns.Add("castka", typeof(System.Decimal));
				dt.Columns.Add("valuta");
				dt.Columns.Add("cisloDokladu");
				dt.Columns.Add("datumSplatnosti", typeof(System.DateTime));
				dt.Columns.Add("operace");
				dt.Columns.Add("poleAV");
				dt.Columns.Add("poleDIKI");

				// Only the last path part is stored in the soubor column.
				string[] pole = soubor.Split('\\', '/');
				string nazevSouboru = pole[pole.Length - 1];

				// Načte text ze souboru
				FileStream stream = File.OpenRead(soubor);
				byte[] a = new byte[stream.Length];
				stream.Read(a, 0, (int)stream.Length);
				stream.Close();
				// The same decoding and record splitting as the other readers: code page 1250,
				// CRLF to '|', trailing separators trimmed.
				text = Encoding.GetEncoding(1250).GetString(a);
				text = text.Replace("\r\n", "|");
				// umazu posledni |
				text = text.TrimEnd('|');
				
				string[] arr = text.Split('|');

				#region *.GPC
				// The extension test looks for ".gpc" anywhere in the lower-cased path.
				if (soubor.ToLower().IndexOf(".gpc") > -1)
				{
					//Otestování, zda se jedná o fromát ČSOB
					bool csob = false;
					// typSouboru is checked only for 4 here; other values give the standard GPC
					// layout.
					if (typSouboru == 4)
						csob = true;

					// Records other than "074" and "075" are skipped; a record shorter than three
					// characters throws and ends the import.
					for (int i = 0; i < arr.Length; i++)
					{
						// zpracování 74 souboru
						if (arr[i].Substring(0, 3) == "074")
						{ //Pokud to není soubor ČSOB, tak se zpracuje standardně
							// "074" header with fixed positions: statement number at 105-107,
							// account at 3-18, name at 19-38, and dates as DDMMYY at 39-44 and
							// 108-113.
							cisloVypisu = arr[i].Substring(105, 3);
							// ČSOB accounts are split as six prefix characters, a dash and ten
							// account characters; other banks' accounts go through EdicniFormat.
							if (csob)
								cisloUctuPrijemce = arr[i].Substring(3, 6) + "-" + arr[i].Substring(9, 10);
							else
								cisloUctuPrijemce = EdicniFormat(arr[i].Substring(3, 16));
							// The two-digit year is kept, "150324" becomes "15.03.24", and the
							// DateTime column parses it when the row is filled.
							datumVytvoreni = arr[i].Substring(108, 2) + "." + arr[i].Substring(110, 2) + "." + arr[i].Substring(112, 2);
							nazev = arr[i].Substring(19, 20);
							datumStZustatku = arr[i].Substring(39, 2) + "." + arr[i].Substring(41, 2) + "." + arr[i].Substring(43, 2);
							// Balances and turnovers are 14 digits in hundredths followed by a
							// sign character; "00000001234567" followed by "-" gives -12345.67.
							stZustatek = Convert.ToDecimal(arr[i].Substring(45, 14)) / 100;
							if (arr[i].Substring(59, 1) == "-") stZustatek = -1 * (stZustatek);
							noZustatek = Convert.ToDecimal(arr[i].Substring(60, 14)) / 100;
							if (arr[i].Substring(74, 1) == "-") noZustatek = -1 * (noZustatek);
							obratDebet = Convert.ToDecimal(arr[i].Substring(75, 14)) / 100;
							if (arr[i].Substring(89, 1) == "-") obratDebet = -1 * (obratDebet);
							obratKredit = Convert.ToDecimal(arr[i].Substring(90, 14)) / 100;
							if (arr[i].Substring(104, 1) == "-") obratKredit = -1 * (obratKredit);
						}
						// zpracování transakcí
						else if (arr[i].Substring(0, 3) == "075")
						{
							// "075" transaction: copies the current header values, then reads the
							// counter-account and symbols from fixed positions.
							row = dt.NewRow();
							row["soubor"] = nazevSouboru;
							row["cisloVypisu"] = cisloVypisu;
							row["cisloUctuPrijemce"] = cisloUctuPrijemce;
							row["datumVytvoreni"] = datumVytvoreni;
							row["nazev"] = nazev;
							row["datumStZustatku"] = datumStZustatku;
							row["stZustatek"] = stZustatek;
							row["noZustatek"] = noZustatek;
							row["obratDebet"] = obratDebet;
							row["obratKredit"] = obratKredit;
							//Pokud to není soubor ČSOB, tak se zpracuje standardně
							if (csob)
								row["cislouctu"] = arr[i].Substring(19, 6) + "-" + arr[i].Substring(25, 10) + " " + arr[i].Substring(73, 4);
							else
								row["cislouctu"] = EdicniFormat(arr[i].Substring(19, 16)) + " " + arr[i].Substring(73, 4);
							row["nazevPartnera"] = arr[i].Substring(97, 20);
							row["konstantni"] = arr[i].Substring(77, 4);
							row["variabilni"] = arr[i].Substring(61, 10);
							row["specificky"] = arr[i].Substring(81, 10);
							// The amount is 12 digits in hundredths at 48-59, and a "1" at
							// position 60 makes it negative: "000000012345" with "1" gives
							// -123.45.
							row["castka"] =	Convert.ToDecimal(arr[i].Substring(48, 12)) / 100;
							if (arr[i].Substring(60, 1) == "1") row["castka"] = -1 * (Convert.ToDecimal(row["castka"]));
							row["valuta"] = arr[i].Substring(91, 6);
							// Document number built from characters 37-38, 35-36, 39-41 and 42-47,
							// with spaces between the last three parts.
							row["cisloDokladu"] = arr[i].Substring(37, 2) + arr[i].Substring(35, 2) + " " + arr[i].Substring(39, 3) + " " +
												  arr[i].Substring(42, 6);
							// The due date is taken from the record's last six characters as
							// DDMMYY, whatever the record length.
							row["datumSplatnosti"] = arr[i].Substring(arr[i].Length - 6, 2) + "." +
								                     arr[i].Substring(arr[i].Length - 4, 2) + "." +	
													 arr[i].Substring(arr[i].Length - 2, 2);
							dt.Rows.Add(row);
						}
					}
				}
				#endregion
				#region *.VYP
				else if (soubor.ToLower().IndexOf(".vyp") > -1)
				{
					// The first record's first three characters, upper-cased, choose FV3 or FV5;
					// any other value adds no rows and raises no error.
					string typ = arr[0].Substring(0, 3).ToUpper();
					switch (typ)
					{
						#region FV3
						case "FV3":
							// procházej celý textový výpis
							for (int i = 0; i < arr.Length; i++)
							{
								// rozděl na jednotlivé oddíly
								string[] arr2 = arr[i].Split('~');
								// The inner keys are compared as written, so a lower-case "hvy"
								// record is ignored.
								switch (arr2[0])
								{
									#region FV3
									case "FV3":
										break;
									#endregion
									#region HVY
									case "HVY":
										// FV3 HVY fields: 2 account, 3 name, 4 opening balance
										// date (DDMMYY or empty), 5 to 8 balances and turnovers in
										// hundredths, 9 statement number, 10 creation date.
										cisloVypisu = arr2[9];
										cisloUctuPrijemce = arr2[2];
										datumVytvoreni = arr2[10].Substring(0, 2) + "." + 
														 arr2[10].Substring(2, 2) + "." +
														 arr2[10].Substring(4, 2);
										nazev = arr2[3];
										if (arr2[4].Length == 6)
											datumStZustatku = arr2[4].Substring(0, 2) + "." + 
															  arr2[4].Substring(2, 2) + "." +
															  arr2[4].Substring(4, 2);
										else
											datumStZustatku = "";
										// FV3 amounts carry no sign field; "12345" gives 123.45.
										stZustatek = Convert.ToDecimal(arr2[5]) / 100;
										noZustatek = Convert.ToDecimal(arr2[6]) / 100;
										obratDebet = Convert.ToDecimal(arr2[7]) / 100;
										obratKredit = Convert.ToDecimal(arr2[8]) / 100;
										break;
									#endregion
									#region PVY
									case "PVY":
										row = dt.NewRow();
										row["soubor"] = nazevSouboru;
										row["cisloVypisu"] = cisloVypisu;
										row["cisloUctuPrijemce"] = cisloUctuPrijemce;
										row["datumVytvoreni"] = datumVytvoreni;
										row["nazev"] = nazev;
										// An empty balance date leaves the DateTime cell DBNull,
										// since "" cannot be parsed.
										if (datumStZustatku.Trim() != "")
											row["datumStZustatku"] = datumStZustatku;
										row["stZustatek"] = stZustatek;
										row["noZustatek"] = noZustatek;
										row["obratDebet"] = obratDebet;
										row["obratKredit"] = obratKredit;
										row["cislouctu"] = arr2[2] + " " + arr2[3];
										row["nazevPartnera"] = arr2[4];
										// The constant symbol is brought to four characters:
										// "0000308" keeps its last four, "0308", and "8" is padded
										// to "0008".
										if ((arr2[8] != null) && (arr2[8].Length > 4))
											row["konstantni"] = arr2[8].Substring((arr2[8].Length)-4, 4);
										if ((arr2[8] != null) && (arr2[8].Length == 4))
											row["konstantni"] = arr2[8];
										if ((arr2[8] != null) && (arr2[8].Length < 4))
											row["konstantni"] = arr2[8].PadLeft(4,'0');
										row["variabilni"] = arr2[7];
										row["specificky"] = arr2[9];
										row["castka"] = Convert.ToDecimal(arr2[6]) / 100;
										row["valuta"] = arr2[10];
										row["cisloDokladu"] = arr2[1];
										row["datumSplatnosti"] = arr2[11].Substring(0, 2) + "." +
																 arr2[11].Substring(2, 2) + "." +
																 arr2[11].Substring(4, 2);
										row["operace"] = arr2[5];
										// Optional trailing fields depend on the exact count: 13
										// fields set poleAV, 14 set both; any other count sets
										// neither.
										if (arr2.Length.Equals(13))
											row["poleAV"] = arr2[12];
										if (arr2.Length.Equals(14))
										{
											row["poleAV"] = arr2[12];
											row["poleDIKI"] = arr2[13];
										}
										dt.Rows.Add(row);
										break;
										#endregion
								}
							}
							break;
						#endregion
						#region FV5
						case "FV5":
							// procházej celý textový výpis
							for (int i = 0; i < arr.Length; i++)
							{
								// rozděl na jednotlivé oddíly
								string[] arr2 = arr[i].Split(';');
								switch (arr2[0])
								{
									#region FV5
									case "FV5":
										break;
									#endregion
									#region HVY
									case "HVY":
										// FV5 HVY fields: 2 account, 7 name, 11 balance date, 12
										// and 13 balances, 17 and 18 turnovers, 20 statement
										// number, 21 creation date.
										cisloVypisu = arr2[20];
										cisloUctuPrijemce = OtrimujUcet(arr2[2]);
										// DDMMYY is turned into a DateTime in the 2000s and then
										// into short-date text in the current culture, which the
										// column parses again; a day or month out of range throws.
										datumVytvoreni = new DateTime(2000 + Convert.ToInt16(arr2[21].Substring(4, 2)),
																	  Convert.ToInt16(arr2[21].Substring(2, 2)),
																	  Convert.ToInt16(arr2[21].Substring(0, 2))).
																	  ToShortDateString();
										nazev = arr2[7];										
										if (arr2[11].Length == 6)
											datumStZustatku = new DateTime(2000 + Convert.ToInt16(arr2[11].Substring(4, 2)),
																		   Convert.ToInt16(arr2[11].Substring(2, 2)),
																		   Convert.ToInt16(arr2[11].Substring(0, 2))).
																		   ToShortDateString();
										else
											datumStZustatku = "";
										// FV5 amounts are decimal text with a comma or a dot, not
										// hundredths.
										stZustatek = PrevedStringNaDecimal(arr2[12]);
										noZustatek = PrevedStringNaDecimal(arr2[13]);
										obratDebet = PrevedStringNaDecimal(arr2[17]);
										obratKredit = PrevedStringNaDecimal(arr2[18]);
										break;
									#endregion
									#region PVY
									case "PVY":
										row = dt.NewRow();
										row["soubor"] = nazevSouboru;
										row["cisloVypisu"] = cisloVypisu;
										row["cisloUctuPrijemce"] = cisloUctuPrijemce;
										row["datumVytvoreni"] = datumVytvoreni;
										row["nazev"] = nazev;
										if (datumStZustatku.Trim() != "")
											row["datumStZustatku"] = datumStZustatku;
										row["stZustatek"] = stZustatek;
										row["noZustatek"] = noZustatek;
										row["obratDebet"] = obratDebet;
										row["obratKredit"] = obratKredit;
										string operator2 = arr2[5].ToUpper();
										string nums2 = string.Empty;
										// Field 5 chooses the counter-account form: "D" gives the
										// trimmed account plus "/" plus field 7, "Z" the trimmed
										// account, "I" field 6 as written, and any other value an
										// empty string.
										switch (operator2)
										{
											case "D":
												nums2 += OtrimujUcet(arr2[6]) + "/" + arr2[7];
												break;
											case "Z":
												nums2 += OtrimujUcet(arr2[6]);
												break;
											case "I":
												nums2 += arr2[6];
												break;
										}
										row["cislouctu"] = nums2;
										row["nazevPartnera"] = arr2[8];
										// The same four-character rule for the constant symbol as
										// in FV3, here from field 13.
										if ((arr2[13] != null) && (arr2[13].Length > 4))
											row["konstantni"] = arr2[13].Substring((arr2[13].Length) - 4, 4);
										if ((arr2[13] != null) && (arr2[13].Length == 4))
											row["konstantni"] = arr2[13];
										if ((arr2[13] != null) && (arr2[13].Length < 4))
											row["konstantni"] = arr2[13].PadLeft(4, '0');
										row["variabilni"] = arr2[12];
										row["specificky"] = arr2[14];
										row["castka"] = PrevedStringNaDecimal(arr2[11]);										
										// Kvůli kompatibilitě před importem FV5 souboru
										if (arr2.Length > 16)
										{
											// Currency, poleAV and poleDIKI are read only when the
											// record is long enough, so shorter records still
											// import.
											row["valuta"] = arr2[16];
										}
										// The due date comes from field 15 as DDMMYY, converted
										// the same way as the header dates.
										row["datumSplatnosti"] = new DateTime(2000 + Convert.ToInt16(arr2[15].Substring(4, 2)),
									    						              Convert.ToInt16(arr2[15].Substring(2, 2)),
																              Convert.ToInt16(arr2[15].Substring(0, 2))).ToShortDateString();
										row["operace"] = arr2[10];
										// Kvůli kompatibilitě před importem FV5 souboru
										if (arr2.Length > 19)
										{											
											row["poleAV"] = arr2[19];
										}
										// Kvůli kompatibilitě před importem FV5 souboru
										if (arr2.Length > 20)
										{
											row["poleDIKI"] = arr2[20];
										}
										dt.Rows.Add(row);
										break;
										#endregion
								}
							}
							break;
						#endregion
					}
				}
				#endregion
				#region *.OKM
				else if (soubor.ToLower().IndexOf(".okm") > -1)
				{
					// procházej celý textový výpis
					for (int i = 0; i < arr.Length; i++)
					{
						// This test is on the record count, not on one record, so files with one
						// or two records add no rows at all.
						if (arr.Length > 2)
						{
							#region Hlavička výpisu
							if (arr[i].Substring(0, 2) == "51")
							{
								// "51" header dates are YYYYMMDD, reordered to day.month.year:
								// "20240315" becomes "15.03.2024".
								datumVytvoreni = arr[i].Substring(24, 2) + "." + arr[i].Substring(22, 2) + "." + arr[i].Substring(18, 4);
								cisloVypisu = arr[i].Substring(26, 3);
								cisloUctuPrijemce = arr[i].Substring(2, 6) + "-" + arr[i].Substring(8, 10);
								nazev = arr[i].Substring(106, 30);
								datumStZustatku = arr[i].Substring(35, 2) + "." + arr[i].Substring(33, 2) + "." + arr[i].Substring(29, 4);
								// Balances and turnovers are 15 digits in hundredths, each
								// followed by a sign character where "-" negates.
								stZustatek = Convert.ToDecimal(arr[i].Substring(42, 15)) / 100;
								if (arr[i].Substring(57, 1) == "-") stZustatek = -1 * (stZustatek);
								noZustatek = Convert.ToDecimal(arr[i].Substring(58, 15)) / 100;
								if (arr[i].Substring(73, 1) == "-") noZustatek = -1 * (noZustatek);
								obratDebet = Convert.ToDecimal(arr[i].Substring(74, 15)) / 100;
								if (arr[i].Substring(89, 1) == "-") obratDebet = -1 * (obratDebet);
								obratKredit = Convert.ToDecimal(arr[i].Substring(90, 15)) / 100;
								if (arr[i].Substring(105, 1) == "-") obratKredit = -1 * (obratKredit);
							}
							#endregion
							#region Transakce
							else if (arr[i].Substring(0, 2) == "52")
							{
								row = dt.NewRow();
								row["soubor"] = nazevSouboru;
								row["cisloVypisu"] = cisloVypisu;
								row["cisloUctuPrijemce"] = cisloUctuPrijemce;
								row["datumVytvoreni"] = datumVytvoreni;
								row["nazev"] = nazev;
								row["datumStZustatku"] = datumStZustatku;
								row["stZustatek"] = stZustatek;
								row["noZustatek"] = noZustatek;
								row["obratDebet"] = obratDebet;
								row["obratKredit"] = obratKredit;
								row["cislouctu"] = arr[i].Substring(23, 16) + " " + arr[i].Substring(39, 7);
								row["nazevPartnera"] = arr[i].Substring(439, 30);
								row["konstantni"] = arr[i].Substring(137, 10);
								row["variabilni"] = arr[i].Substring(117, 10);
								row["specificky"] = arr[i].Substring(147, 10);
								// The amount is 15 digits in hundredths at 50-64; its sign comes
								// from the code at position 46.
								castka = Convert.ToDecimal(arr[i].Substring(50, 15)) / 100;								
								string znamenkoKred = arr[i].Substring(46, 1);
								if (znamenkoKred == "")
								{
									znamenkoKred = arr[i].Substring(204, 1);
								}
								// Codes "0" and "3" make the amount negative; any other code keeps
								// it positive.
								if (znamenkoKred == "0" || znamenkoKred == "3")
								{
									castka = castka * (-1);
								}
								row["castka"] = castka;
								// Currency is three characters at 47; the due date at 191-198 is
								// YYYYMMDD, reordered below.
								row["valuta"] = arr[i].Substring(47, 3);
								row["cisloDokladu"] = "";
								row["datumSplatnosti"] = arr[i].Substring(197, 2) + "." +
														 arr[i].Substring(195, 2) + "." +
														 arr[i].Substring(191, 4);
								dt.Rows.Add(row);
							}
							#endregion
						}
					}
				}
				#endregion
				else
				{
					// Reached for unknown extensions; the catch below turns it into the error
					// message box.
					throw new Exception("Špatný typ souboru.");
				}
			}
			catch (Exception e)
			{
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:\r\n(" + e.Message + ")",
								  "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return dt;
		}

		#region Pomocné metody
		/// <summary>
		/// Folder for temporary report files under the application directory.
		/// </summary>
		public static string GetTempPathProSestavy()
		{
			return Enviroment.GetAppPath() + "\\TempRpt\\TemporaryReports";
		}

		public static void DisposeReportDocument(object reportObject)
		{
			// Only a ReportDocument is disposed; other objects and null are left as they are.
			if (reportObject != null)
			{
				if (reportObject is ReportDocument)
					((ReportDocument)reportObject).Dispose();
				else
					reportObject = null;
			}
		}

		public static string ReturnUniqueFileName(string path, string fileName)
		{
			// Creates the target directory when it is missing, so callers can write there right
			// away.
			DirectoryInfo di = new DirectoryInfo(path);
			if (!di.Exists) di.Create();

			string newFileName = fileName;
			int i = 0;
			// If "a.rpt" exists, "a_0.rpt" is tried, then "a_1.rpt", and so on. The name is free
			// only at the time of the check; WriteReportFile and CopyReportFile take it while they
			// hold the lock.
			while (File.Exists(System.IO.Path.Combine(path, newFileName)))
			{
				newFileName = System.IO.Path.GetFileNameWithoutExtension(fileName) + "_" + i.ToString() +
					System.IO.Path.GetExtension(fileName);
				i++;
			}
			return System.IO.Path.Combine(path, newFileName);
		}

		public static void DeleteReportFile(string reportFileName)
		{
			// A null name or a missing file returns without doing anything.
			if (reportFileName == null) return;
			bool ok = false;
			int pokusu = 0; // Pokud se soubor nesmaže ani po 50 pokusech, asi stejně nepůjde
			FileInfo fi = new FileInfo(reportFileName);
			// Up to 50 delete attempts. After an IOException, such as the file still being open,
			// it waits 100 ms and pumps window messages before trying again; other exceptions
			// retry at once.
			if (fi.Exists)
			{
				while (ok == false)
				{
					try
					{
						pokusu++;
						Console.WriteLine("fi.Delete() pokus c." + pokusu.ToString());
						// The check comes before Delete, so Delete is called at most 50 times;
						// after that the method returns with no error.
						if (pokusu > 50) { break; }
						fi.Delete();
						ok = true;
					}
					catch (Exception ex)
					{
						if (ex is IOException)
						{
							Thread.Sleep(100);
							Utils.Utils.AvApplicationDoEvents();
						}
					}
				}
			}
		}

		public static string WriteReportFile(System.IO.MemoryStream reportObject, string path, string fileName)
		{
			// Takes a free name and creates the file while holding the lock, then writes the
			// stream's bytes outside the lock. It returns the full path, or null when the write
			// fails.
			FileStream fs = null;
			string fileNameToFree = null;
			// The lock serializes name selection in this process; the file is created before the
			// lock is released, so the next caller's ReturnUniqueFileName already sees the name as
			// taken.
			lock (typeof(Utility))
			{
				bool noSuccessYet = false;
				int numOfAttempts = 0; // Pokud se soubor nevytvoří ani po 100 pokusech, je cosi špatně
				while (noSuccessYet == false)
				{
					try
					{
						numOfAttempts++;
						// After 100 failed tries fs stays null; the write then fails and null is
						// returned.
						if (numOfAttempts > 100) { break; }
						fileNameToFree = ReturnUniqueFileName(path, fileName);
						// FileMode.Create makes the name exist on disk at once, which reserves it;
						// any failure is swallowed and a new name is tried.
						fs = new FileStream(fileNameToFree, FileMode.Create, FileAccess.Write);
						fs.Flush();
						noSuccessYet = true;
					}
					catch {}
				}
			}
			try
			{
				// Reads from the stream's current Position into a buffer of the full stream Length
				// and writes that buffer.
				byte [] reportByteArr = new byte[reportObject.Length];
				reportObject.Read (reportByteArr, 0, reportByteArr.Length);
				fs.Write(reportByteArr, 0, reportByteArr.Length);
			}
			catch (Exception exception)
			{
				// A failed write is logged with the session user, and null is returned; the
				// created file is closed but left on disk.
				CYVETOErrors.UserErrors(exception, Session.Current.ID, Session.Current.LoginName);
				fileNameToFree = null;
			}
			finally
			{
				if (fs != null) fs.Close();
			}
			return fileNameToFree;
		}

		public static string CopyReportFile(string path, String fileName)
		{
			// Copies path\fileName to a free name in the same folder. Because the source itself
			// exists, the copy becomes e.g. "Faktura_0.rpt" or the next free number.
			string fileNameToFree = null;
			lock (typeof(Utility))
			{
				bool noSuccessYet = false;
				int numOfAttempts = 0; // Pokud se soubor nezkopíruje ani po 100 pokusech, je cosi špatně
				FileInfo fi;
				while (noSuccessYet == false)
				{
					try
					{
						numOfAttempts++;
						if (numOfAttempts > 100) { break; }
						// Kopíruje report templated to temporary file
						fi = new FileInfo(System.IO.Path.Combine(path, fileName));
						fileNameToFree = ReturnUniqueFileName(path, fileName);
						// overwrite false makes CopyTo fail if the chosen name appeared in the
						// meantime, and the loop then picks another one.
						fi.CopyTo(fileNameToFree, false);
						noSuccessYet = true;
					}
					catch{}
				}
			}
			// After 100 failed attempts this still returns the last name tried, even though no
			// copy was made there.
			return fileNameToFree;
		}

		public static void PrepareFormulaFields(IfrmReportsSeVsemaVlastnostma frmFilter, ref CYVETO.Sestavy.DefiniceSestavy definiceSestavy)
		{
			// The overload without sorting writes "Třídění sestavy: žádné".
			PrepareFormulaFields(frmFilter, ref definiceSestavy, null);
		}

		public static void PrepareFormulaFields(IfrmReportsSeVsemaVlastnostma frmFilter, ref CYVETO.Sestavy.DefiniceSestavy definiceSestavy, string sortDefinition)
		{
			// The definition's own Hashtable is changed in place; the new Hashtable is replaced at
			// once.
			Hashtable ht = new Hashtable();
			// Předání formulových polí
			ht = definiceSestavy.FormulaFields;
			// Sort and filter texts are trimmed, and a whitespace-only value counts as none.
			if (sortDefinition != null && sortDefinition.Trim().Length > 0)
				AddFormulaField(ref ht, "sort_k", "Třídění sestavy: " + sortDefinition.Trim());
			else
				AddFormulaField(ref ht, "sort_k", "Třídění sestavy: žádné");
			if (frmFilter.FiltrKriteriaCzech != null && frmFilter.FiltrKriteriaCzech.Trim().Length > 0)
				AddFormulaField(ref ht, "filter_k", "Filtr sestavy: " + frmFilter.FiltrKriteriaCzech.Trim());
			else
				AddFormulaField(ref ht, "filter_k", "Filtr sestavy: žádný");
			AddFormulaField(ref ht, "Vypracoval", frmFilter.Vypracoval);
			AddFormulaField(ref ht, "Schvalil", frmFilter.Schvalil);
			AddFormulaField(ref ht, "Sestavil", frmFilter.Sestavil);
			AddFormulaField(ref ht, "ProsekInfo", Enviroment.JsemNaProseku() ? "1" : "0");
			// Crystal formula text that prints the record count, or null when the filter form does
			// not ask for the item count.
			AddFormulaField(ref ht, "pocetPolozek", (frmFilter.ShowItemCount) ? "\"Počet položek:   \" + toText(Count({General.0}),0)" : null);
			AddFormulaField(ref ht, "SporivejTisk", (frmFilter.SporivejTisk) ? "toNumber(1)" : "toNumber(0)");
			if (frmFilter.Polozky != null)
			{
				string[,] polozky = frmFilter.Polozky;
				// Polozky is a 2×n array: row 0 holds keys and row 1 values, so column pol gives
				// one extra formula field.
				for (int pol = 0; pol < polozky.GetLength(1); pol++)
					AddFormulaField(ref ht, polozky[0,pol].ToString(), polozky[1,pol].ToString());
			}
			definiceSestavy.FormulaFields = ht;
		}

		public static void AddFormulaField(ref Hashtable formulaFields, string key, string sValue)
		{
			// All formula field writes go through UtilsReport.AddFormulaField.
			UtilsReport.AddFormulaField(ref formulaFields, key, sValue);
		}

		/// <summary>
		/// Uloží nastavení tisku do XML.
		/// </summary>
		public static void SaveOptionToXML(PraAgenda agenda, string uid, string node, string hodnota)
		{
			// The agenda's IDForXML, if present, is added to uid, so each agenda keeps separate
			// settings: uid "Faktury", id "12", node "Tiskarna" gives
			// "AvSestavySettings\Faktury_12\Tiskarna".
			if(agenda != null) 
			{
				if (agenda.IDForXML != null) uid += "_" + agenda.IDForXML;
			}

			String key = "AvSestavySettings\\" + uid;
			AvClientUserConfigSingl.SetProperty(key + "\\" + node, hodnota);
		}

		public static string ReadOptionFromXML(PraAgenda agenda, string uid, string node)
		{
			// Builds the same key as SaveOptionToXML, so both must get the same agenda and uid; a
			// missing value returns null.
			if(agenda != null) 
			{
				if (agenda.IDForXML != null) uid += "_" + agenda.IDForXML;
			}
			string key = "AvSestavySettings\\" + uid;
			string result = AvClientUserConfigSingl.GetProperty(key + "\\" + node, null); 
			if (result != null) return result;
			else return null;
		}


		private static Hashtable A3supportPrinters()
		{
			// Map of printer names that list an A3 paper size, name used as both key and value.
			Hashtable htPrinters = new Hashtable();
			foreach (String sPrinters in PrinterSettings.InstalledPrinters)
			{
				PrintDocument pd = new PrintDocument();
				pd.PrinterSettings.PrinterName = sPrinters;

				foreach (System.Drawing.Printing.PaperSize sizes in pd.PrinterSettings.PaperSizes)
				{
					if (sizes.Kind == PaperKind.A3) 
					{
						htPrinters.Add(sPrinters, sPrinters);
						// break adds each printer once; a second Add with the same key would
						// throw.
						break;
					}
				}
			}
			return htPrinters;
		}

		public static bool SetA3Printers()
		{
			// Returns true only when A3 printers exist, the user says Yes and the printer dialog
			// ends with OK. Any exception is logged and gives false.
			bool vratitTrue = false;
			try
			{
				Hashtable htPrinters = Utility.A3supportPrinters();
				// With no A3 printer the user gets a warning and the method returns false.
				if (htPrinters.Count>0)
				{
					if (AvMessageBox.Show("Výchozí tiskárna nepodporuje tisk ve formátu A3.\nChcete nastavit jinou výchozí tiskárnu ?", "Tiskárna",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.No)) return vratitTrue;

					frmA3printers frm = new frmA3printers();
					frm.SetPrinters(htPrinters);
					if(frm.ShowAsDialog().Equals(DialogResult.OK)) vratitTrue = true;
				}
				else
					AvMessageBox.Show("Sestavu nelze zobrazit neboť žádná z nainstalovaných tiskáren nepodporuje tisk ve formátu A3.", "Tiskárna",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (Exception e)
			{
				CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
			}
			return vratitTrue;
		}

		public static void SetDefaultPrinter(string PrinterID) 
		{ 
			 // Selects the printer through WMI as Win32_Printer with the given DeviceID and calls
			 // its SetDefaultPrinter method; the returned result is not checked.
			 ManagementPath path = new ManagementPath(); 
			 ManagementBaseObject inParams = null; 
			 ManagementBaseObject outParams = null; 
			 string printerDevice = String.Format(
					"Win32_Printer.DeviceID='{0}'", PrinterID); 
			 path.RelativePath=printerDevice;
			 ManagementObject printer = new ManagementObject(path); 
			 outParams = printer.InvokeMethod("SetDefaultPrinter", inParams,null); 
		}

		/// <summary>
		/// Metoda vrací definici filtru a 
		/// </summary>
		/// <param name="SeznamSCudly">Seznam s filtrem</param>
		/// <returns>Filtr z agendy a ze seznamu</returns>
		public static string GetAgendaAndGridFilter(ISeznamSCudlySeVsemaVlastnostma SeznamSCudly)
		{
			// Joins the agenda's filter text with the grid filter in Czech wording; when both are
			// missing the result is an empty string, because null concatenates as "".
			string filterPoleNacteneAgendou = null;
			string filterZeSeznamu = null;
			string vratitFiltr = null;

			// Načtení filtru agendou
			filterPoleNacteneAgendou = SeznamSCudly.SqlPanelText;
			if(filterPoleNacteneAgendou != null && filterPoleNacteneAgendou.Length > 0)
			{	// try split
				// Keeps the text after the first ">>", or the whole text if there is none: "Agenda
				// >> stav = 1" gives " stav = 1", leading space included.
				int pos = filterPoleNacteneAgendou.IndexOf(">>");
				if(pos < 0) pos ++; else pos += 2;
				filterPoleNacteneAgendou = filterPoleNacteneAgendou.Substring(pos, filterPoleNacteneAgendou.Length - pos);
			}
			// Filtr ze seznamu
			filterZeSeznamu = ReportUtility.vratCSSynataxi(SeznamSCudly.GetFilter().Trim());
			// An empty converted grid filter counts as missing.
			if(filterZeSeznamu != null && filterZeSeznamu.Length == 0)
				filterZeSeznamu = null;

			// Sjednocení filtrů
			string sAND = "";
			// The joining words appear only when both parts are non-null; an empty agenda text
			// still counts as present.
			if(filterPoleNacteneAgendou != null && filterZeSeznamu != null)
				sAND = " a zároveň ";
			vratitFiltr = filterPoleNacteneAgendou + sAND + filterZeSeznamu;
				
			return vratitFiltr;
		}

		/// <summary>
		/// Nastaví požadovanou hodnotu času pro poskytnuté datum.
		/// </summary>
		public static string SetTimeForDateTime (String replacedTime, String dateTime)
		{			
			// Replaces the time part of "date time" text: ("23:59:59", "15.03.2024 0:00:00") gives
			// "15.03.2024 23:59:59".
			String retValTime = dateTime;
			String [] arr = dateTime.Split (Convert.ToChar (" "));
			// Only exactly two space-separated parts are changed; a date alone or a time with an
			// AM/PM suffix is returned unchanged.
			if (arr.Length.Equals (2))
				retValTime = arr [0] + " " + replacedTime;
			return retValTime;
		}

		public static String ExportReportDataSource(System.Data.DataSet dsSource)
		{
			// Returns "null" for no data, "cancel" when the dialog is closed, "false" on an export
			// error, and otherwise the target path (for CSV, the list of written files).
			if (dsSource == null)
				return "null";
			else
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Title = "Export datového zdroje sestavy do zvoleného formátu";
				sfd.Filter = "CSV (*.csv)|*csv|Xml Format (*.xml)|*.xml";										
				sfd.FilterIndex = 0;
				sfd.ValidateNames = true;
				sfd.AddExtension = true;
				sfd.RestoreDirectory = true;
				if (sfd.ShowDialog() != DialogResult.OK)
					return "cancel";
				else
				{
                    String targetFile = sfd.FileName;
					bool bJeExt = true;
					// Path.GetExtension returns "" when there is no extension; the matching
					// extension is then added below.
					if (Path.GetExtension(targetFile) == null || Path.GetExtension(targetFile).Length == 0)
						bJeExt = false;
					string futureKill = null;
					try
					{
						// FilterIndex counts from 1: "1" is CSV and "2" is XML; any other value
						// writes nothing but still returns the path.
						switch (sfd.FilterIndex.ToString())
						{
                            case "1": // CSV
								{
									if (!bJeExt) targetFile += ".csv";

									targetFile = WriteToCSV(dsSource, targetFile);		
									break;
								}
							
							case "2": // Xml
								{
									if (!bJeExt) targetFile += ".xml";

									// The waiting window is shown only for XML export and is
									// closed in finally, even when WriteXml throws.
									futureKill = CekaciOkno.NahodOkno(String.Format("Probíhá export datového zdroje sestavy do souboru {0} ...", Path.GetFileName(targetFile)));
									foreach (DataTable dt in dsSource.Tables)
									{
										// Writes every column as an attribute of its row element;
										// this changes the passed DataSet's column mappings for
										// good.
										foreach (DataColumn dc in dt.Columns)
											dc.ColumnMapping = MappingType.Attribute;
									}

									dsSource.WriteXml(targetFile);
									break;
								}
						}
					}
					catch
					{
						// Any export exception is reported to the caller only as "false".
						return "false";
					}
					finally
					{
						if (futureKill != null) CekaciOkno.ShodOkno(futureKill);
					}
					return targetFile;
				}
			}
		}

		private static String WriteToCSV(System.Data.DataSet dsSource, String fileToExport)
		{
			// One file per table: a header of bracketed upper-case column names, then one line per
			// row, separated by ';'. Values are not quoted; only CRLF inside a value becomes a
			// space.
			String delimiter = ";";
			String retFile = null;
			foreach (DataTable dt in dsSource.Tables)
			{
				StringBuilder sb = new StringBuilder();
				String sColNames = null;
				foreach (DataColumn dc in dt.Columns)
				{
					// Jestli to je poslední název sloupu, nepřáva za ním zbytečný středník
					if (!dc.ColumnName.Equals(dt.Columns[dt.Columns.Count-1].ColumnName))
						sColNames += "["+dc.ColumnName.ToUpper()+"]"  + delimiter;
					else
						sColNames += "["+dc.ColumnName.ToUpper()+"]"; 
				}
				// Header and rows end with Environment.NewLine.
				sb.Append(sColNames);
				sb.Append(Environment.NewLine);

				foreach (DataRow dr in dt.Rows)
				{
					sColNames = null;
					foreach (DataColumn dc in dt.Columns)
					{
						// Jestli to je poslední název sloupu, nepřáva za ním zbytečný středník
						if (!dc.ColumnName.Equals(dt.Columns[dt.Columns.Count-1].ColumnName))
							// Eliminuj escapování v tom csv
							sColNames += dr[dc].ToString().Replace("\r\n", " ")  + delimiter;
						else
							sColNames += dr[dc].ToString().Replace("\r\n", " ") ; 
					}
					sb.Append(sColNames);
					sb.Append(Environment.NewLine);
				}
				// Both ReturnUniqueFileName calls give the same name because the file is created
				// only after the second call. The first table takes "data.csv" if it is free and
				// later tables take "data_0.csv" and so on; an existing "data.csv" is not
				// overwritten.
				retFile += Environment.NewLine + ReturnUniqueFileName(Path.GetDirectoryName(fileToExport), 
					                                                  Path.GetFileName(fileToExport));
				FileStream fs = new FileStream(ReturnUniqueFileName(Path.GetDirectoryName(fileToExport), 
													 Path.GetFileName(fileToExport)), 
                                               FileMode.Create, FileAccess.Write);

				BinaryWriter bw = new BinaryWriter(fs);
				// Encoding.Default is the system ANSI code page, so the CSV is written in that
				// encoding without a byte order mark.
				bw.Write(Encoding.GetEncoding(Encoding.Default.CodePage).GetBytes(sb.ToString()));
				bw.Close();
				fs.Close();
				sb = null;
			}
			// Jsou víc než jedna tabulky, vrátím seznam exportovnýho
			return retFile;
		}

		public static System.Drawing.Printing.PaperSize ReportPaperSize(PrintDocument pd, ReportDocument rd)
		{
			// Returns the printer's first paper size that matches the report's paper: A3 to A3, A5
			// to A5, and A4, Letter or the default size to A4. Any other report size, or no match,
			// gives null.
			System.Drawing.Printing.PaperSize psOut = null;
			int psIndex=0;
			foreach (System.Drawing.Printing.PaperSize ps in pd.PrinterSettings.PaperSizes)
			{
				// Zjisti papír v tiskárně dle formátu papíru určeného v sestavě.
				if (rd.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperA3 && ps.Kind == PaperKind.A3)
				{
					psOut = pd.PrinterSettings.PaperSizes[psIndex];
					break;
				}
				else if ((rd.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperA4
					    || rd.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperLetter
						|| rd.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.DefaultPaperSize) && ps.Kind == PaperKind.A4)
				{
					psOut = pd.PrinterSettings.PaperSizes[psIndex];
					break;
				}
				else if (rd.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperA5 && ps.Kind == PaperKind.A5)
				{
					psOut = pd.PrinterSettings.PaperSizes[psIndex];
					break;
				}
				// psIndex follows the loop position, so the indexed entry is the current ps.
				psIndex++;
			}
			return psOut;
		}

		/// <summary>
		/// Zajišťuje výstup řetězce na typ decimal
		/// </summary>
		public static decimal PrevedStringNaDecimal(string cislo)
		{
			// Turns commas into dots and parses with the invariant culture: "1234,56" gives
			// 1234.56 and "-12.5" gives -12.5; "1.234,56" becomes "1.234.56" and throws
			// FormatException.
			decimal vysledek = 0;
			cislo = cislo.Replace(',', '.');
			vysledek = Decimal.Parse(cislo, CultureInfo.InvariantCulture);
			return vysledek;
		}

		/// <summary>
		/// Odstraní počáteční nuly z předčíslí a z čísla účtu a spojí je pomlčkou, 
		/// tj. z 0001230000059222 vytvoří "123-59222"
		/// </summary>
		public static string OtrimujUcet(string cisloUctu)
		{
			string vysledek = "";
			// Padding to 16 first lets short input work: "59222" becomes "0000000000059222", whose
			// empty prefix gives just "59222".
			cisloUctu = cisloUctu.PadLeft(16,'0');
			string cp;
			string ucet;
			// The first six characters are the prefix and the rest is the account; input longer
			// than 16 puts all extra characters in the account part.
			cp = cisloUctu.Substring(0,6).TrimStart('0');
			ucet = cisloUctu.Substring(6).TrimStart('0');
			// Without a prefix there is no dash; an account part of all zeros trims to empty, so
			// "0001230000000000" gives "123-".
			if (cp == string.Empty)
			{
				vysledek = ucet; 
			}
			else
			{
				vysledek = cp + "-" + ucet; 
			}
			return vysledek;
		}
		#endregion Pomocné metody

		#endregion Soubory bankovních výpisů

	}

}
