/*
 * Turns exceptions into user-facing error windows and error-log records, with separate handling
 * for particular exception types and SQL Server error numbers. UserErrors is the central routine:
 * it collects context (server time, database alias, session, SQL command text), parses the stack
 * trace into the shared static Stack array, fills a frmShowError window, and then runs a chain of
 * type checks in which the first match sets bZpracováno and blocks the rest. ErrorLog writes a
 * cErrorLog record, reading Stack, spid and sqlcmd as UserErrors left them, so it should follow
 * UserErrors' stack parsing. cServerGuid_Proxy gives the server ID that ErrorLog compares against
 * the session's.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Web;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Collections;
using System.DirectoryServices;

using System.Xml;
using System.Reflection;
using System.Globalization;
using System.Threading;


using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ComponentModel;
using System.Security.Cryptography;

using System.Drawing;
using System.Xml.Serialization;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Sys;



namespace CYVETO.CYVETOFramework
{
	[Serializable]
	public class CYVETOError
	{
		/// <summary>
		/// Parsed stack trace as a 3-by-N table shared by every static method here: row 0 holds the
		/// method text, row 1 the file path, row 2 the line number ("-" when absent), one column
		/// per frame. It is rebuilt on each UserErrors call, and ErrorLog reads whatever the last
		/// parse left.
		/// </summary>
		private static string[,] Stack;
		/// <summary>
		/// Set to null at the start of each UserErrors call and filled from the form only for
		/// SqlException; ErrorLog stores it whenever it gets a non-null SQL procedure name.
		/// </summary>
		private static DBInt spid;
		/// <summary>
		/// Time stamp of the error being handled: server time when that can be read, otherwise
		/// local time.
		/// </summary>
		private static DateTime dateOffError;
		/// <summary>
		/// Stored SQL command used in place of the form's own command when a SqlException is shown
		/// as part of a multi-error run; cleared on the single-error path.
		/// </summary>
		public static DBString LastExec = null;

		private void InitializeComponent()
		{
		}
		private CYVETOError()
		{
		}

		/// <summary>
		/// Last-resort logger for errors from background threads: it writes to the console, the
		/// trace and threadsError.log, and swallows any failure so it can never throw.
		/// </summary>
		public static void ZalogujExceptionANikdyNespadni(Exception ex)
		{
			try
			{
				Console.WriteLine(ex.ToString());

				AvTrace.WriteToTrace("Chyba z vlakna " + ex.ToString());

				// File.CreateText overwrites an existing file, so the log only ever holds the most
				// recent error.
				StreamWriter sw = File.CreateText(Enviroment.GetAppPath() + "\\threadsError.log");
				try
				{
					sw.Write(DateTime.Now.ToString() + ex.ToString() + "\r\n");
				}
				finally
				{
					sw.Close();
				}
			}
			catch
			{
			}
		}


		/// <summary>
		/// Shows a whole collection of exceptions in one modal window; does nothing once
		/// application shutdown has begun.
		/// </summary>
		public static void UserErrors(ExceptionCollection exCollection, DBGuid session, DBString loginName, PraAgenda Agenda)
		{
			if (Enviroment.ZaviraniAplikaceZahajenoB)
				return;
			frmShowMultiError frm = new frmShowMultiError(exCollection, Agenda, session, loginName);
			frm.ShowDialog();
		}


		/// <summary>
		/// For developer users only. It calls the nine-parameter overload with developerOnly set,
		/// and that overload passes zmenPopisek as false.
		/// </summary>
		public static void UserErrorsDeveloperOnly(Exception ex)
		{
			if (AvTrace.UserType == AvTrace.UserTypeEnum.Developer)
				UserErrors(ex, Session.Current.ID, Session.Current.LoginName, null, true, 0, true, false, true);
		}
		/// <summary>
		/// The short overloads below fill in defaults: modal window, LifeTime 0, logging on, no
		/// multi-error and no developerOnly or zmenPopisek. The session and login come from
		/// Session.Current when not given.
		/// </summary>
		public static void UserErrors(Exception ex)
		{
			UserErrors(ex, Session.Current.ID, Session.Current.LoginName, null, true, 0, true, false, false, false);
		}
		public static void UserErrors(Exception ex, DBGuid session, DBString loginName)
		{
			UserErrors(ex, session, loginName, null, true, 0, true, false, false, false);
		}
		public static void UserErrors(Exception ex, DBGuid session, DBString loginName, int LifeTime)
		{
			UserErrors(ex, session, loginName, null, true, LifeTime, true, false, false, false);
		}
		public static void UserErrors(Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda)
		{
			UserErrors(ex, session, loginName, Agenda, true, 0, true, false, false, false);
		}
		public static void UserErrors(Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda, int LifeTime)
		{
			UserErrors(ex, session, loginName, Agenda, true, LifeTime, true, false, false, false);
		}
		public static void UserErrors(Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda, bool Modalni)
		{
			UserErrors(ex, session, loginName, Agenda, Modalni, 0, true, false, false, false);
		}
		public static void UserErrors(Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda, bool Modalni, int LifeTime, bool Logovat, bool IsMultiError,
						bool developerOnly)
		{
			UserErrors(ex, session, loginName, Agenda, Modalni, LifeTime, Logovat, IsMultiError, developerOnly, false);
		}
		/// <summary>
		/// SQL command text for the error now being handled; shown in the SQL tab and read by
		/// ErrorLog.
		/// </summary>
		static DBString sqlcmd = null;
		/// <summary>
		/// Main handler. After collecting shared context it tries the exception against a fixed
		/// sequence of categories, and the first match handles it. Most branches either show frm
		/// through ZobrazSe, show a plain message box, or show nothing at all. A few call
		/// themselves recursively on an inner exception.
		/// </summary>
		public static void UserErrors(Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda, bool Modalni, int LifeTime, bool Logovat, bool IsMultiError,
						bool developerOnly, bool zmenPopisek)
		{
			//pokud probiha ukonceni aplikace nevypisuji se chybove hlasky
			if (Enviroment.ZaviraniAplikaceZahajenoB)
				return;
            
			//Pokud je zvoleny automat, hlaski se hází rovnou do trace bez vyskakovacího okýnka se zobrazenou chybou
            if (AvTrace.UserType == AvTrace.UserTypeEnum.Automat && AvTrace.Automat.PotlacitVeskereChyby == true)
            {
                // Automat mode with errors suppressed: the message is only traced, prefixed by the
                // agenda label when there is one, and no window is created.
                string msg = "";
                if (Agenda != null)
                    msg = Agenda.Label + " ";
                msg += "(chyba potlacena automatem) " + ex.Message;
                CYVETO.Sys.AvTrace.WriteToTrace(msg, null, AvTrace.TraceType.Error, session.ToString());
                return;
            }

			//spolecne promenne
			try
			{
				// If the server time cannot be read, local time is used instead.
				dateOffError = Enviroment.ServerInfo.Now;
			}
			catch
			{
				dateOffError = DateTime.Now;
			}
			// Copies of the flags used by the display calls; IsMultiError_EM is also passed on in
			// the recursive call.
			bool IsMultiError_EM = IsMultiError;
			bool bZpracováno = false;
			bool Modalni_EM = Modalni;

			//ziskat udaje
			string PraProcedura = "";
			DBInt SqlKod = DBInt.Null;

			//ziskat typ
			Type TChyba = ex.GetType();
			// TChyba and ErrorText are taken before the OnlyInformationException unwrap below.
			// Later branches therefore still match on the wrapper type while ex may already be the
			// wrapped HlavniChyba.
			string ErrorText = ex.Message;

			//OnlyInformationException
			if (TChyba == typeof(OnlyInformationException))
				if (((OnlyInformationException)ex).HlavniChyba != null)
					ex = ((OnlyInformationException)ex).HlavniChyba;


			// Cleared here so an SPID from an earlier SQL error cannot reach ErrorLog for a
			// non-SQL error.
			spid = null;

			// The form is created for every exception, even for branches that end up showing a
			// message box or nothing.
			frmShowError frm = new frmShowError(ex, session);
			sqlcmd = null;

			//ziskat udaje o pripojeni k databazi
			if (TChyba == typeof(SqlException))
			{
				// A single SQL error takes its command text from the form. In multi-error mode the
				// stored LastExec is used.
				if (!IsMultiError)
				{
					sqlcmd = frm.SQLCMD;
					LastExec = null;
				}
				else
					sqlcmd = LastExec;

				//ziskat udaje
				PraProcedura = ((SqlException)ex).Procedure;
				SqlKod = ((SqlException)ex).Number;
			}

			string bdOsobySession = "";
			string serverUrl = "";

			DBString databaseVUrl;
			DBString databaseAlias;
			try
			{
				// Database lookup is skipped for TargetInvocationException because that branch
				// handles the inner exception recursively, and the recursive call does the lookup
				// itself.
				if (TChyba != typeof(System.Reflection.TargetInvocationException))
				{
					databaseVUrl = null;
					databaseAlias = null;
					CYVETO.CYVETOFramework.Enviroment.ServerInfo.GetUserDbInfo(session, ref databaseVUrl, ref databaseAlias);
					Hashtable collection = CYVETO.CYVETOFramework.Enviroment.ServerInfo.GetDbCollection();
					// Finds the collection entry whose list's first element equals the session's
					// alias, ignoring case. For example, alias "ABC" and an entry with key "Main"
					// and list[0] "abc" give "Main".
					foreach (DictionaryEntry entry in collection)
					{
						ArrayList list = (ArrayList)entry.Value;
						if (databaseAlias.ToString().ToLower().Equals(list[0].ToString().ToLower()))
						{
							bdOsobySession = entry.Key.ToString();
							break;
						}
					}

					// With no matching entry, the value becomes "url/alias".
					if (bdOsobySession == null || bdOsobySession.Length == 0)
						bdOsobySession = databaseVUrl.ToString() + "/" + databaseAlias.ToString();
				}
				serverUrl = UserFunction.GetApplicationPort();
			}
			catch
			{
			}


			// CrystalReportException carries its own trace text in NewStackTrace, which replaces
			// the exception's StackTrace.
			if (ex is CrystalReportException)
				makeStackArray(((CrystalReportException)ex).NewStackTrace);
			else
				makeStackArray(ex);
			string popisekAgenda = "";
			if (Agenda != null)
				popisekAgenda = Agenda.NadpisNadAgendou;
			else
				popisekAgenda = "";
			//trida s radkem
			string PraTrida = Stack[1, Stack.GetLength(1) - 1].ToString();
			// Keeps only the text after the last backslash: "C:\src\Foo.cs" becomes "Foo.cs". With
			// no backslash, LastIndexOf gives -1 and the whole string is kept.
			PraTrida = PraTrida.Substring(PraTrida.LastIndexOf("\\") + 1, PraTrida.Length - PraTrida.LastIndexOf("\\") - 1);
			string Radek = Stack[2, Stack.GetLength(1) - 1].ToString();
			string metoda = Stack[0, Stack.GetLength(1) - 1].ToString();

			frm.SetTimer(2000);
			if (frm.icTraficRed != null)
				frm.picTrafic.Image = frm.icTraficRed;


			//Specialni chyby napr Crystal Report
			if (ex is CrystalReportException)
				frm.FillExceptionData(dateOffError, ((CrystalReportException)ex).TypeException.ToString(), popisekAgenda,
						 PraTrida, Radek, metoda, loginName, bdOsobySession);
			else
				frm.FillExceptionData(dateOffError, TChyba.ToString(), popisekAgenda,
						 PraTrida, Radek, metoda, loginName, bdOsobySession);

			//naplnit stack
			frm.FillStack(Stack, vratExceptionDataArray(ex));

			CYVETO.Sys.AvTrace.WriteToTrace(ex.Message, "CYVETOError", AvTrace.TraceType.Error, session.ToString());


			//uprava fyzicke chyby serveru pri obecne chybe (send network error) - radeji obecna chyba
			if (ex.Message.IndexOf("General network error.") > -1)
			{
				frm.NastavErrorVsInfo(false);
				frm.TextProHlavicku = "Obecná chyba sítě.";
				frm.AddToTab(new uExceptionSQL(PraTrida, Radek, metoda, popisekAgenda, PraProcedura, SqlKod.ToString(),
							ex.Message, bdOsobySession, TChyba.ToString(), session.ToString(),
							frm.SPID, sqlcmd, serverUrl));
				frm.ZobrazSe(Modalni_EM);
				bZpracováno = true;
			}

			// speciální typ chyb
			if (!bZpracováno)
			{
				//standardni chyba SQL
				if (TChyba == typeof(SqlException))
				{
					// Fills the SQL details, after which the form's SPID is copied into the static
					// field for ErrorLog.
					frm.FillSqlExceptionData(PraProcedura, SqlKod.ToString(), bdOsobySession, session);
					spid = frm.SPID;

					// Dispatch on the SQL Server error number as text. Only case 515 and the
					// default case write to the error log.
					switch (SqlKod.ToString())
					{
						// Error number 50000 is the SQL Server number for user-raised errors. It
						// is shown as information, with a fixed header for the row-changed
						// message, or the message minus the trigger-abort sentence otherwise.
						case "50000":
							frm.NastavErrorVsInfo(false); //je to info, tak to nogujme
							bool zobrazit = true;

							if (ex.Message.ToLower().IndexOf("row changed between retrieve and update.") > -1)
							{
								// An automat gets no window for the row-changed case.
								if (AvTrace.UserType != AvTrace.UserTypeEnum.Automat)
									frm.TextProHlavicku = "Záznam byl změněn jiným uživatelem.\nOperace byla zrušena.";
								else
									zobrazit = false;
							}
							else
							{
								frm.TextProHlavicku = ex.Message.ToString().Replace("The transaction ended in the trigger. The batch has been aborted.", "") + "\nOperace byla zrušena.";
							}

							if (zobrazit)
							{
								frm.AddToTab(new uExceptionSQL(PraTrida, Radek, metoda, popisekAgenda, PraProcedura, SqlKod.ToString(),
										ex.Message, bdOsobySession, TChyba.ToString(), session.ToString(),
										frm.SPID, sqlcmd, serverUrl));
								frm.ZobrazSe(Modalni_EM);
							}
							break;

						// The header is replaced only when the caller passed zmenPopisek.
						case "105":
							//Unclosed quotation mark after the character string 'PERENOS'.
							if (zmenPopisek)
								frm.TextProHlavicku = "Pravděpodobně jste vybrali příliš mnoho výběrových kritérií ve výčtu.";

							frm.AddToTab(new uExceptionSQL(PraTrida, Radek, metoda, popisekAgenda, PraProcedura, SqlKod.ToString(),
								ex.Message, bdOsobySession, TChyba.ToString(), session.ToString(),
								frm.SPID, sqlcmd, serverUrl));
							frm.ZobrazSe(Modalni_EM);
							break;

						case "515":
							if (Logovat)
								ErrorLog(ex, Agenda, dateOffError, PraTrida, Radek, metoda, TChyba.ToString(), ex.Message.ToString(), SqlKod,
									bdOsobySession, PraProcedura, session, loginName, serverUrl);

							frm.AddToTab(new uExceptionSQL(PraTrida, Radek, metoda, popisekAgenda, PraProcedura, SqlKod.ToString(),
								ex.Message, bdOsobySession, TChyba.ToString(), session.ToString(),
								frm.SPID, sqlcmd, serverUrl));
							frm.ZobrazSe(Modalni_EM);
							break;

						// A DELETE conflict is reported through InfoWindows.UserInfo alone, and
						// frm is never shown. Other 547 errors get the form with a header.
						case "547":
							//Chybove relace DELETE konfliktuje s referencni omezenim REFERENCE v tabulce
							if (ex.Message.ToLower().IndexOf("delete statement conflicted") > -1)
							{
								InfoWindows.UserInfo("Záznam nebo některý ze závislých záznamů nelze smazat, neboť je již použit.\nOperace byla zrušena",
									ex.Message, session);
								Logovat = false;
							}
							else
							{
								if (ex.Message.IndexOf("CK_cBankovniUcet_insert") > -1)
									frm.TextProHlavicku = "Nelze vložit duplicitní záznam bankovního účtu.";
								else
									frm.TextProHlavicku = "Operaci se nepodařilo dokončit.\n" + ex.Message;


								frm.NastavErrorVsInfo(false);
								frm.AddToTab(new uExceptionSQL(PraTrida, Radek, metoda, popisekAgenda, PraProcedura, SqlKod.ToString(),
								  ex.Message, bdOsobySession, TChyba.ToString(), session.ToString(),
								  frm.SPID, sqlcmd, serverUrl));
								frm.ZobrazSe(Modalni_EM);
							}
							break;

						// 2601 and 2627 are the SQL Server duplicate-key errors; both get the same
						// "already exists" header.
						case "2601":
						case "2627":
							frm.NastavErrorVsInfo(false); //je to info, tak to nogujme
							frm.TextProHlavicku = "Zadaný kód již existuje.\nOperace byla zrušena";

							frm.AddToTab(new uExceptionSQL(PraTrida, Radek, metoda, popisekAgenda, PraProcedura, SqlKod.ToString(),
									ex.Message, bdOsobySession, TChyba.ToString(), session.ToString(),
									frm.SPID, sqlcmd, serverUrl));
							frm.ZobrazSe(Modalni_EM);
							break;

						default:
							if (Logovat)
							{
								// Messages that mention dsp_cErrorLogChyba_select are not passed
								// to ErrorLog.
								if (ex.Message.IndexOf("dsp_cErrorLogChyba_select") == -1)
									ErrorLog(ex, Agenda, dateOffError, PraTrida, Radek, metoda, TChyba.ToString(), ex.Message.ToString(), SqlKod,
												bdOsobySession, PraProcedura, session, loginName, serverUrl);

								if (!bLogSuccess)
									frm.Text += " - chybu nelze zalogovat.";
							}

							// Transport-level errors get no window: the form is disposed and
							// dropped.
							if (ex.Message.IndexOf("A transport-level error has occurred when sending the request to the server") > -1)
							{
								frm.Dispose();
								frm = null;
							}
							else
							{
								frm.AddToTab(new uExceptionSQL(PraTrida, Radek, metoda, popisekAgenda, PraProcedura, SqlKod.ToString(),
										ex.Message.ToString(), bdOsobySession, TChyba.ToString(), session.ToString(),
										frm.SPID, sqlcmd, serverUrl));

								frm.ZobrazSe(Modalni_EM);
							}

							break;
					}
					bZpracováno = true;
				}
			}


			//standardni chyba Invoke
			if (!bZpracováno)
			{
				// Wrapper exceptions (reflection invocation, HttpException mentioning CDO.Message,
				// and XmlSerializer deserialization failures) are unwrapped to the innermost
				// InnerException, and that one is handled instead.
				if (TChyba == typeof(TargetInvocationException) || 
					(TChyba == typeof(HttpException) && ex.Message.IndexOf("CDO.Message") > 1) ||
					(TChyba == typeof(InvalidOperationException) && ex.StackTrace.Length > 0 && ex.StackTrace.IndexOf("System.Xml.Serialization.XmlSerializer.Deserialize")>-1))
				{
					if (ex.InnerException != null)
					{
						Exception inner = ex.InnerException;
						while (inner.InnerException != null)
							inner = inner.InnerException;

						// The recursive call uses the nine-parameter overload, so zmenPopisek
						// becomes false and developerOnly is reset; the form built in this call is
						// not shown.
						UserErrors(inner, session, loginName, Agenda, Modalni, LifeTime, Logovat, IsMultiError_EM, false);
					}
					else
					{
						if (Logovat)
							ErrorLog(ex, Agenda, dateOffError, PraTrida, Radek, metoda, TChyba.ToString(), ex.Message.ToString(), SqlKod,
										bdOsobySession, PraProcedura, session, loginName, serverUrl);

						frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ex.Message.ToString(),
											TChyba.ToString(), session.ToString(), serverUrl));

						frm.ZobrazSe(Modalni_EM);
					}

					bZpracováno = true;
				}
			}


			//standardni exception

			if (!bZpracováno)
			{
				// This is an exact type comparison, so subclasses of Exception do not match here.
				// They fall through to the later checks or to the final default branch.
				if (TChyba == typeof(Exception))
				{
					if (Logovat)
					{
						ErrorLog(ex, Agenda, dateOffError, PraTrida, Radek, metoda, TChyba.ToString(), ex.Message.ToString(), SqlKod,
									bdOsobySession, PraProcedura, session, loginName, serverUrl);

						if (!bLogSuccess)
							frm.Text += " - chybu nelze zalogovat.";
					}

					frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ex.Message.ToString(),
										TChyba.ToString(), session.ToString(), serverUrl));

					frm.ZobrazSe(Modalni_EM);
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//CYVETO only log
				if (TChyba == typeof(OnlyErrorLogException))
				{
					// The form is disposed only when logging is on; either way nothing is
					// displayed for this type.
					if (Logovat)
					{
						ErrorLog(ex, Agenda, dateOffError, PraTrida, Radek, metoda, TChyba.ToString(), ex.Message.ToString(), SqlKod,
									bdOsobySession, PraProcedura, session, loginName, serverUrl);

						if (!bLogSuccess)
							frm.Text += " - chybu nelze zalogovat.";

						frm.Dispose();
						frm = null;
					}
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//InvisibleException
				if (TChyba == typeof(InvisibleException) || TChyba == typeof(ThreadAbortException))
				{
					// Invisible and thread-abort exceptions produce no window and no log entry,
					// only the ResetAbort call.
					CYVETO.Sys.SharedFramework.ResetAbort();

					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//standardni chyba CrystalReport
				if (TChyba == typeof(CrystalReportException))
				{
					if (Logovat)
						ErrorLog(ex, Agenda, dateOffError, PraTrida, Radek, metoda, ((CrystalReportException)ex).TypeException.ToString(),
						  ((CrystalReportException)ex).NewMessage.ToString(), SqlKod, bdOsobySession, PraProcedura, session, loginName, serverUrl);


					frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ((CrystalReportException)ex).NewMessage.ToString(),
										((CrystalReportException)ex).TypeException.ToString(), session.ToString(), serverUrl));

					frm.ZobrazSe(Modalni_EM);
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//standardni chyba NeukoncenaTransakceException
				if (TChyba == typeof(NeukoncenaTransakceException))
				{
					frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ex.Message.ToString(),
										TChyba.ToString(), session.ToString(), serverUrl));

					// Optional raw transaction bytes. When present they are written to
					// Transaction.<session>.bin in the temp folder and attached to the form, which
					// is told to delete the file on close. If writing fails, the attachment is
					// cleared.
					byte[] v = ((NeukoncenaTransakceException)ex).InnerXmlOfTransaction;
					if (v != null && v.Length > 0)
					{
						try
						{
							var path = Enviroment.GetTempPath() + "Transaction." + session.ToString() + ".bin";
							// The false argument overwrites any earlier file for the same session.
							// The bytes go straight to BaseStream, so no text encoding is applied.
							var s = new StreamWriter(path, false);
							s.BaseStream.Write(v, 0, v.Length);
							s.Flush();
							s.Close();
							frm.CestakSouboruPrilohy = path;
							frm.PoZavreniOknaVymazatSoubPrilohy = true;
						}
						catch
						{
							frm.CestakSouboruPrilohy = null;
						}
					}

					frm.ZobrazSe(Modalni_EM, 232);
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//standardni chyba AccessDeniedException
				if (TChyba == typeof(AccessDeniedException))
				{
					frm.NastavErrorVsInfo(false); //je to info, tak to nogujme
					frm.TextProHlavicku = ex.Message.ToString() + "\nOperace byla zrušena";

					frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ex.Message.ToString(),
										TChyba.ToString(), session.ToString(), serverUrl));

					frm.ZobrazSe(Modalni_EM);
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//standardni chyba COMException
				if (TChyba == typeof(COMException))
				{
					frm.NastavErrorVsInfo(false); //je to info, takze to nelogujme a popis chyby neposilame
					frm.TextProHlavicku = ex.Message.ToString();

					frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ex.Message.ToString(),
										TChyba.ToString(), session.ToString(), serverUrl));

					frm.ZobrazSe(Modalni_EM);
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//CYVETO OnlyMessageBoxException (i jeji potomci, hlasky EDS)
				if (ex is OnlyMessageBoxException)
				{
					if (AvTrace.UserType != AvTrace.UserTypeEnum.Automat)
						frm.ShowErrorInMessageBox("Upozornění", ex.Message.ToString(), MessageBoxIcon.Asterisk);
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//standardni chyba OnlyInformationException
				if (TChyba == typeof(OnlyInformationException))
				{
					// ex is now the unwrapped HlavniChyba (when one existed), so the tab shows the
					// inner type. The header keeps the wrapper's own message from ErrorText.
					TChyba = ex.GetType();

					frm.NastavErrorVsInfo(false);
					frm.TextProHlavicku = ErrorText;

					frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ex.Message.ToString(),
														TChyba.ToString(), session.ToString(), serverUrl));

					frm.ZobrazSe(Modalni_EM);
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//standardni chyba POUzivateleNelzeOdlogovatException
				if (TChyba == typeof(POUzivateleNelzeOdlogovatException))
				{
					frm.ShowErrorInMessageBox("Upozornění", ex.Message.ToString(), MessageBoxIcon.Asterisk);
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//standardni chyba POUzivatelNeprihlasenException
				if (TChyba == typeof(POUzivatelNeprihlasenException))
				{
					frm.ShowErrorInMessageBox("Upozornění", ex.Message.ToString(), MessageBoxIcon.Asterisk);
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//standardni chyba FileNotFoundException
				if (TChyba == typeof(Exceptions.FileNotFoundException))
				{
					if (Logovat)
					{
						ErrorLog(ex, Agenda, dateOffError, PraTrida, Radek, metoda, TChyba.ToString(), ex.Message.ToString(), SqlKod,
								bdOsobySession, PraProcedura, session, loginName, serverUrl);

						if (!bLogSuccess)
							frm.Text += " - chybu nelze zalogovat.";
					}

					frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ex.Message,
										TChyba.ToString(), session.ToString(), serverUrl));
					frm.ZobrazSe(Modalni_EM);
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//standardni chyba NeexistujiciParametrException
				if (TChyba == typeof(NeexistujiciParametrException))
				{
					string NazevParametru = "";
					if (((NeexistujiciParametrException)ex).NazevParametru != null)
					{
						NazevParametru = "\nParametr [" + ((NeexistujiciParametrException)ex).NazevParametru.ToString() + "] není inicializován v tabulce.";
					}

					frm.NastavErrorVsInfo(false); //je to info, tak to nogujme
					frm.TextProHlavicku = "Během načítání parametrů došlo k chybě.\r\nUjistěte se, že výchozí hodnoty v databázi jsou správně vyplněny." + NazevParametru;

					frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ex.Message.ToString(),
										TChyba.ToString(), session.ToString(), serverUrl));

					frm.ZobrazSe(Modalni_EM);
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//standardni chyba StornoPohybException
				if (TChyba == typeof(StornoPohybException))
				{
					frm.NastavErrorVsInfo(false); //je to info, tak to nogujme
					frm.TextProHlavicku = ex.Message.ToString() + "\nOperace byla zrušena";

					frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ex.Message.ToString(),
										TChyba.ToString(), session.ToString(), serverUrl));

					frm.ZobrazSe(Modalni_EM);
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//standardni chyba DuplicitaHlavicky
				if (TChyba == typeof(DuplicitaHlavickyException))
				{
					if (AvTrace.UserType != AvTrace.UserTypeEnum.Automat)
					{
						frm.NastavErrorVsInfo(false); //je to info, tak to nogujme
						frm.TextProHlavicku = ex.Message.ToString() + "\nOperace byla zrušena";

						frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ex.Message.ToString(),
										TChyba.ToString(), session.ToString(), serverUrl));

						frm.ZobrazSe(Modalni_EM);
					}
					bZpracováno = true;
				}
			}

			if (!bZpracováno)
			{
				//ArgumentException: Controls created on one thread cannot be parented to a control on a different thread.
				if (TChyba == typeof(ArgumentException))
				{
					// The header is replaced only for the cross-thread control message; any other
					// ArgumentException shows its own message.
					if (ex.Message.IndexOf("Controls created on one thread cannot be parented to a control on a different thread") > -1)
						frm.TextProHlavicku = "Události v aplikaci doběhly v jiném pořadí než obvykle.\n"
							+ "Kontrolka z hlavního vlákna  se snaží upravit kontrolku z vlákna jiného.\n"
							+ "Zopakujte akci, prosím.";
					else
						frm.TextProHlavicku = ex.Message;

					if (Logovat)
					{
						ErrorLog(ex, Agenda, dateOffError, PraTrida, Radek, metoda, TChyba.ToString(), ex.Message.ToString(), SqlKod,
									bdOsobySession, PraProcedura, session, loginName, serverUrl);

						if (!bLogSuccess)
							frm.Text += " - chybu nelze zalogovat.";
					}

					frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ex.Message,
										TChyba.ToString(), session.ToString(), serverUrl));

					frm.ZobrazSe(Modalni_EM);
					bZpracováno = true;
				}
			}

			//standardni chyba
			if (!bZpracováno)
			{
				// Default for every type not matched above: log it when asked, then show a general
				// tab.
				if (Logovat)
				{
					ErrorLog(ex, Agenda, dateOffError, PraTrida, Radek, metoda, TChyba.ToString(), ex.Message.ToString(), SqlKod,
									bdOsobySession, PraProcedura, session, loginName, serverUrl);
					if (!bLogSuccess)
						frm.Text += " - chybu nelze zalogovat.";
				}

				frm.AddToTab(new uExceptionGeneral(PraTrida, Radek, metoda, popisekAgenda, ex.Message.ToString(),
										TChyba.ToString(), session.ToString(), serverUrl));

				// Nastaveni modality
				frm.ZobrazSe(Modalni_EM);
			}

			// Cleared so the next error's trace is not prefixed with this one's proxy trace. The
			// early returns at the top skip this.
			PomocnaXBAP.StackTraceFromProxy = null;
		}

		/// <summary>
		/// Gives the same user text that UserErrors puts in the header for the main SQL error
		/// numbers 50000, 547, 2601 and 2627. Other SQL numbers and non-SQL exceptions return
		/// Message unchanged.
		/// </summary>
		public static string GetExceptionMessageCYVETOPopis(Exception e)
		{
			string message = e.Message;
			//standardni chyba SQL
			if (e is SqlException)
			{
				SqlException sqex = (SqlException)e;
				switch (sqex.Number)
				{
					case 50000:
						if (sqex.Message.ToLower().IndexOf("row changed between retrieve and update.") > -1)
							message = "Záznam byl změněn jiným uživatelem.\nOperace byla zrušena";
						else
							message = sqex.Message.ToString() + "\nOperace byla zrušena";
						break;
					case 547:
						//Chybove relace DELETE konfliktuje s referencni omezenim REFERENCE v tabulce
						if (sqex.Message.ToLower().IndexOf("delete statement conflicted") > -1)
							message = "Záznam nebo některý ze závislých záznamů nelze smazat, neboť je již použit.\nOperace byla zrušena";
						else if (sqex.Message.IndexOf("ck_cBankovniUcet_insert") > -1)
							message = "Nelze vložit duplicitní záznam.\n";
						else
							message = "Operaci se nepodařilo dokončit.\n" + sqex.Message;
						break;

					case 2601:
						message = "Zadaný kód již existuje.\nOperace byla zrušena";
						break;

					case 2627:
						message = "Zadaný kód již existuje.\nOperace byla zrušena";
						break;
				}
			}
			return message;
		}

		/// <summary>
		/// A null or empty trace yields the one-column empty table.
		/// </summary>
		private static string[,] makeStackArray(string StackTrace)
		{
			bool ok = false;

			if (StackTrace != null)
				if (StackTrace.Length > 0)
					ok = true;

			return vratStackArray(StackTrace, ok);
		}

		private static string[,] vratStackArray(string stackTrace, bool bExistsStackTrace)
		{
			//odesilani stack trace
			if (bExistsStackTrace)
			{
				//pokud je stack se slozkou profxy, dam na zacatek stack z klienta
				if (stackTrace.IndexOf("CYVETO.CYVETOFramework.CallProcedure.Invoke") > -1)
				{
					// Only traces through CallProcedure.Invoke get the client-side trace from the
					// proxy placed in front. The "~~~" separator splits into empty columns, which
					// ErrorLog skips.
					if (PomocnaXBAP.StackTraceFromProxy != null && PomocnaXBAP.StackTraceFromProxy != string.Empty)
					{
						stackTrace = PomocnaXBAP.StackTraceFromProxy + "~~~" + stackTrace;
					}
				}
				
				stackTrace = stackTrace.Replace(" at ", "~");
				stackTrace = stackTrace.Replace(" in ", "#");
				stackTrace = stackTrace.Replace(":line ", "#");

				string[] Tmp, StackMini;
				Tmp = stackTrace.Split(Convert.ToChar("~"));

				Stack = new string[3, Tmp.Length];
				for (int i = 0; i < Tmp.Length; i++)
				{
					string S = (string)Tmp.GetValue(i);
					StackMini = S.Split(Convert.ToChar("#"));

					// A segment with no "#" has only method text; one "#" adds the file; two add
					// the line number as well.
					if (StackMini.Length == 1)
					{
						Stack.SetValue(StackMini.GetValue(0).ToString().Trim(), 0, i);
						Stack.SetValue("", 1, i);
						Stack.SetValue("-", 2, i);
					}

					if (StackMini.Length == 2)
					{
						Stack.SetValue(StackMini.GetValue(0).ToString().Trim(), 0, i);
						Stack.SetValue(StackMini.GetValue(1).ToString().Trim(), 1, i);
						Stack.SetValue("-", 2, i);
					}

					if (StackMini.Length == 3)
					{
						Stack.SetValue(StackMini.GetValue(0).ToString().Trim(), 0, i);
						Stack.SetValue(StackMini.GetValue(1).ToString().Trim(), 1, i);
						Stack.SetValue(StackMini.GetValue(2).ToString().Trim(), 2, i);
					}

				}
				return Stack;
			}
			else
			{
				//nastavit prazdny stack
				Stack = new string[3, 1];
				// The empty table still has one column, so callers that index the last column
				// always find one.
				Stack.SetValue("", 0, 0);
				Stack.SetValue("", 1, 0);
				Stack.SetValue("", 2, 0);

				return Stack;
			}

		}

		/// <summary>
		/// A null exception or an empty StackTrace selects the empty table.
		/// </summary>
		private static string[,] makeStackArray(Exception ex)
		{
			bool ok = true;
			if (ex == null)
				ok = false;
			else
			{
				if (ex.StackTrace == null)
					ok = false;
				else
				{
					if (ex.StackTrace.Length == 0)
						ok = false;
				}
			}
			return vratStackArray(ex.StackTrace, ok);
		}

		/// <summary>
		/// Result of the last ErrorLog call; UserErrors reads it right after logging to add a
		/// suffix to the form title.
		/// </summary>
		private static bool bLogSuccess = true;

		/// <summary>
		/// Builds and saves one cErrorLog record. Single quotes in text fields are doubled, except
		/// in the SQL command, where they become '^'. Any failure is swallowed and recorded only as
		/// bLogSuccess false. Stack, spid and sqlcmd come from the static fields, so a direct call
		/// reuses values from the last UserErrors run.
		/// </summary>
		public static void ErrorLog(Exception exOld, PraAgenda agenda, DateTime datum, string className, string line, string procedure,
							string errorType, string errorMessage, DBInt sqlMessageNumber, string sqlServer,
							string sqlProcName, DBGuid session, DBString loginName, string port)
		{
			try
			{
				// Header

				cErrorLog error = new cErrorLog(session);
				error.ErrorDateTime = datum;
				error.PCName = Environment.MachineName.Replace("'", "''");
				error.OsVersion = Environment.OSVersion.ToString() + " " + CultureInfo.CurrentCulture.DisplayName.ToString();

				if (!loginName.IsNull)
					error.UserName = loginName.Replace("'", "''");
				else
					error.UserName = "";

				if (agenda != null)
					error.Agenda = agenda.NadpisNadAgendou;
				else
					error.Agenda = "";

				error.ClassName = className.Replace("'", "''");

				if (procedure != null && procedure != "")
					error.ProcName = procedure.Replace("'", "''");
				else
					error.ProcName = " ";

				// An empty or missing line number is stored as -1.
				if (line != null && line != "")
					error.Line = line;
				else
					error.Line = -1;

				//provnani a logovani aktivniho session_ID
				string logActualServerGuid = cServerGuid_Proxy.GetCurrentID();
				// A fresh random GUID is the fallback when the session's server ID cannot be read.
				// It cannot equal the current ID, so the restart note is then added.
				string logBeforeServerGuid = Guid.NewGuid().ToString();
				try
				{
					logBeforeServerGuid = CYVETO.CYVETOFramework.Session.Current.ServerID.ToString();
				}
				catch { }

				// When the current server ID differs from the one stored in the session, a restart
				// note is added to the message, unless the procedure is ExecSablonaGS.
				if (!logActualServerGuid.Equals(logBeforeServerGuid) && procedure != "ExecSablonaGS")
					errorMessage += " (Server byl pravděpodobně restartován)";


				//doplnit dalsi udaje o exception
				if (Enviroment.ZaviraniAplikaceZahajeno < DateTime.Now)
					errorMessage = errorMessage + " [aplikace se ukončuje, čas požadavku na ukončení: " + Enviroment.ZaviraniAplikaceZahajeno.ToString() + "]";


				error.ErrorType = errorType.Replace("'", "''");
				error.ErrorMessage = errorMessage.Replace("'", "''");

				//stack

				DBString stackTable = " ";

				// Parses the exception's own trace only when no table exists yet; otherwise the
				// table from the last parse is used.
				if (Stack == null)
					makeStackArray(exOld);

				// Each non-empty frame becomes one line in the form "line method file"; columns
				// with an empty method are skipped.
				for (int i = 0; i < Stack.GetLength(1); i++)
				{
					if (Stack[0, i].ToString() != null)
						if (Stack[0, i].ToString().Length != 0)
							stackTable += Stack[2, i] + " " + Stack[0, i]
								+ " " + Stack[1, i] + "\n";
				}

				error.CallStack = stackTable.Replace("'", "''");
				//Logovani vyjimky systemu, pripadne crystal reporty
				error.CallStack += "\nException data:\n" + vratExceptionData(exOld);

				error.SqlMessageNumber = sqlMessageNumber;
				error.SqlServer = sqlServer.Replace("'", "''");
				error.Port = port;
				error.SqlProcName = sqlProcName.Replace("'", "''");
				error.Session_ID = session;

				// SPID and the SQL command are stored only when a procedure name was passed; a
				// null name would already have failed on the Replace above.
				if (sqlProcName != null)
				{
					error.SPID = spid;

					//Chceme v tehle pripade zalogovat i chybovej SQL dotaz, ale dotaz musi napred projit
					//Security check
					if (!sqlcmd.IsNull)
						error.SqlCommand = sqlcmd.ToString().Replace("'", "^");
				}

				error.ClientSave();

				bLogSuccess = true;
			}
			catch
			{
				bLogSuccess = false;
			}

		}

		/// <summary>
		/// Formats Exception.Data as one "[key]=value" line per entry. For example, {Id: 5} gives
		/// "[Id]=5\n". An empty Data gives "".
		/// </summary>
		private static string vratExceptionData(Exception ex)
		{
			string s = "";
			if (ex.Data.Keys.Count > 0)
			{
				foreach (DictionaryEntry entry2 in ex.Data)
				{
					s = s + "[" + entry2.Key.ToString() + "]=" + entry2.Value.ToString() + "\n";
				}
			}
			return s;
		}
		/// <summary>
		/// Same format without newlines, one array element per entry; returns null when Data is
		/// empty.
		/// </summary>
		private static string[] vratExceptionDataArray(Exception ex)
		{
			string[] s = null;
			if (ex.Data.Keys.Count > 0)
			{
				s = new string[ex.Data.Keys.Count];
				int i = 0;
				foreach (DictionaryEntry entry2 in ex.Data)
				{
					s[i] = "[" + entry2.Key + "]=" + entry2.Value;
					i++;
				}
			}
			return s;
		}
	}

	/// <summary>
	/// Returns the current server ID.
	/// </summary>
	public class cServerGuid_Proxy
	{
		/// <summary>
		/// GetCurrentID Proxy
		/// </summary>
		/// <returns>Vraci aktualni ID Serveru jako string.</returns>
		public static string GetCurrentID()
		{
			// With OnlyOneProxy the call goes through CallProcedure.Invoke. Otherwise a local
			// cServerGuid instance answers directly.
			if (AvTrace.OnlyOneProxy)
			{
				return (String)CallProcedure.Invoke(typeof(cServerGuid), "GetCurrentID", new object[] { });
			}
			else
			{
				cServerGuid server = new cServerGuid();
				return server.GetCurrentID();
			}
		}
	}
}
