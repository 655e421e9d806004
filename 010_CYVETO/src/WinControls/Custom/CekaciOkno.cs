using System;
using CYVETO.CYVETOFramework;
using System.Collections;
using System.IO.Compression;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using CYVETO.WinControls.Utils;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Basic;
using CYVETO.Sys;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// CekaciOkno je PATTERN pro okno, kterè slouží pro informování uživatele, že se
	/// na serveru provádí operace, na výsledek kterèho se musí uøivatel chvíli poèkat.
	/// </summary>
	public class CekaciOkno
	{
		#region Aktivace okna
		private static bool			zobrazovatFrmWorking = false;
		private static frmWorking	SFrmWorking = new frmWorking();
		private static Hashtable	polePopisku1 = new Hashtable();
		private static bool			uzBylPozadavekNaZobrazeni = false;
		public static void ShowAllWorkingWindow(Hashtable states)
		{
			showHideAllWorkingWindow(true, states);
		}

		public static Hashtable HideAllWorkingWindow()
		{
			return showHideAllWorkingWindow(false, null);
		}

		private static Hashtable showHideAllWorkingWindow(bool show, Hashtable states)
		{
			try
			{
				if (!show && states != null) states.Clear();

				if (show)
				{
					if (states != null)
					{
						if (states.ContainsKey(SFrmWorking.Handle)) SFrmWorking.IsHidden = (bool)states[SFrmWorking.Handle];
					}
				}
				else
				{
					// Hide builds the table from window handle to previous IsHidden. Show restores
					// only handles present in the table, so windows opened later are left alone.
					if (states == null) states = new Hashtable();
					// Hashtable.Add throws on a duplicate handle. The exception is caught below
					// and reported only when JsemNaProseku is true.
					states.Add(SFrmWorking.Handle, SFrmWorking.IsHidden);
					SFrmWorking.IsHidden = true;
				}

				if (Application.OpenForms != null && Application.OpenForms.Count > 0)
				{
					foreach(Form ww in Application.OpenForms)
						if (ww is CekaciOknoProgress)
						{
							bool? origState = null;
							bool? newState = null;

							if (show)
							{
								if (states != null)
								{
									if (states.ContainsKey(ww.Handle)) newState = (bool)states[ww.Handle];
								}
							}
							else
							{
								// When hiding, every CekaciOknoProgress window is forced to hidden
								// and its earlier state recorded.
								newState = !show;
							}

							if (newState != null)
							{
								if (ww is CekaciOknoProgress)
								{
									origState = ((CekaciOknoProgress)ww).IsHidden;
									((CekaciOknoProgress)ww).IsHidden = (bool)newState;								
								}
							}

							if (!show && origState != null)
							{
								if (states == null) states = new Hashtable();
								states.Add(ww.Handle, origState);
							}
						}
				}
			}
			catch (Exception exc)
			{			
				if (Enviroment.JsemNaProseku()) CYVETOError.UserErrors(exc);
			}

			return states;
		}

		/// <summary>
		/// Metoda, která nám øíká, zda se zobrazuje ceakci okno pøi spouštení naší aplikace.
		/// Pokud je nastavena na false, tak se nezobrazuje, pokud na true, tak se zobrazuje.
		/// Výchozí hodnota je false.
		/// </summary>
		public static bool ZobrazovatFrmWorking
		{
			get 
			{
				return zobrazovatFrmWorking;
			}
			set 
			{
				zobrazovatFrmWorking = value;
			}
		}
		#endregion

		#region Vraceni hodnoty a vyvolávání eventù
		public static bool IsHidden
		{
			get { return SFrmWorking.IsHidden;}
			set 
			{ 
				if (SFrmWorking.IsHidden != value)
				{
					SFrmWorking.IsHidden = value;
					// The status bar is cleared while the window is hidden or no message is
					// registered.
					if (value || polePopisku1.Count == 0) nastavTextOstatnimPrvkum(""); else nastavTextOstatnimPrvkum(SFrmWorking.lblInfo.Text);
					vyvolejEvent();
				}
			}
		}
		static EventHandler		fw;
		public static event EventHandler ZmenaCursoruCekaciOknoEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				fw += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				fw -= value;
			}
		}
		private static void vyvolejEvent()
		{
			// The cursor is reset when hidden or idle. Subscribers receive the current cursor as
			// the sender.
			if (SFrmWorking.IsHidden  || polePopisku1.Count == 0)
				Cursor.Current = Cursors.Default;
			if (fw != null) fw(Cursor.Current, new EventArgs());
		}
		#endregion

		#region  Ovládání pro StatusBar
		public static StatusBarPanel StatusBarPanelWorkingText;
		public static void ZmenText(string text)
		{
			if (SFrmWorking.lblInfo.Text != text)
			{
				SFrmWorking.lblInfo.Text=text;
				nastavTextOstatnimPrvkum(text);
				SFrmWorking.Refresh();
			}
		}

		internal static void nastavTextOstatnimPrvkum(string text)
		{
			try
			{
				if (StatusBarPanelWorkingText != null)
				{
					// Marshalled through the panel's grandparent, which must be an AvForm; a
					// failed cast is only logged.
					if (StatusBarPanelWorkingText.Parent.IsHandleCreated)
						((AvForm)StatusBarPanelWorkingText.Parent.Parent).AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.StringDelegate(vyvolejStatusBarPanelWorkingText), new object[]{text});
				}

			}
			catch (Exception exc)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(exc);
			}
		}
		private static void vyvolejStatusBarPanelWorkingText(string txt)
		{
			StatusBarPanelWorkingText.Text = txt;
		}
		#endregion
		/// <summary>
		/// Nahzodí toto okno. Je nutné vždy zavolat a se požadavkem i toto okno! Jinak nebudeme vìdìt co to má udìlat...
		/// </summary>
		/// <param name="Text"></param>
		/// <returns></returns>
		public static string NahodOkno(string Text)
		{
			return NahodOkno(Text, (DBBool)(string)null);
		}

		/// <summary>
		/// Pozadavek na nahození okna s textem Text
		/// </summary>
		/// <param name="Text"></param>
		/// <returns></returns>
		public static string NahodOkno(string Text, DBBool zobrazOkno)
		{
			// A guid is returned even under the web interface and for empty text. Such guids are
			// never registered, so ShodOkno ignores them.
			string guid = System.Guid.NewGuid().ToString();

			if (!HlavniTrida.Instance.BezimSWebovymRozhranim)
			{
				try
				{
					#region Zkontroluji, zda by se toto okno nemelo zobrazit
					// Only an explicit false leaves a hidden window hidden. Null or true clears
					// IsHidden.
					if (!zobrazOkno.IsFalse) //Pokud to není explivitne zakázáno...
					{
						uzBylPozadavekNaZobrazeni = true;//P¯íznak, který se používá v metodì ZobrazOknoPoSchovaniSpashe
						if (IsHidden) IsHidden = false; //Mìl bych se pokoušet zobrazova toto okno? Pokud nemìl, pak se zruší jeho viditlenost...
					}
					#endregion
					Cursor.Current = Cursors.WaitCursor;
					vyvolejEvent();

					if (Text != null && Text.Length > 0)
					{		
						polePopisku1.Add(guid, Text);
						SFrmWorking.lblInfo.Text=Text;
						nastavTextOstatnimPrvkum(Text);
						AvTrace.WriteToTrace("frmWorking:Predan text:" + Text + ", Guid:" + guid.ToString(), null,  Session.Current.ID.ToString());
					}

					// Shown when zobrazOkno is true, or null with ZobrazovatFrmWorking set, and
					// never while the splash is up. It fades in after 1000 ms.
					if ((zobrazOkno.IsNull && ZobrazovatFrmWorking || zobrazOkno.IsTrue)
						&& !SplashScreen.IsShowed) //Pokud mám zobrazovat CekaciOkno a mám pùvodni požadavek (ovìøuju v parametru zobrazOkno) a náhodou ještì nejede Splash (ten mi umožnuje provádìt operace pøed startem aplikace AvApOpenning) tak to zobraz...
					{
						if (!SFrmWorking.Nahozeno) SFrmWorking.ShowSe(1000);
					}
					Utils.Utils.AvApplicationDoEvents();
					Cursor.Current = Cursors.WaitCursor;
				}
				catch (Exception exc)
				{
					if (Enviroment.JsemNaProseku()) CYVETOErrors.UserErrors(exc);
				}
			}

			return guid;
		}

		/// <summary>
		/// Diky tomuto se nebude zobrazovat cekaci okno v dobe kdy se jede s AvApOpening. Pokud bych si zde vystane, pak se tam stane nasledujici: Jede splash. V nem nejake cekaci okno se zobrazuje a nejede v nem AvApOpening. Pokud po dobu jejiho zobrazovani prijde pozadavek na zobrazeni cekaciho okna, tak se jiz v mezidobi zobrazi. A vznikne tak jakoby nekonecna recese. Proto jsem zavedl toto okno, ktere pocka, zda je zobrazeni splashe dokonceno.
		/// </summary>
		public static void ZobrazOknoPoSchovaniSpashe()
		{
			// Catches up a display request that the splash suppressed, with a short 20 ms delay,
			// only while messages are still registered.
			if (!SFrmWorking.Nahozeno && polePopisku1.Count > 0 && uzBylPozadavekNaZobrazeni)
				SFrmWorking.ShowSe(20);
		}

		/// <summary>
		/// Shodí okno
		/// </summary>
		public static void ShodOkno(string guid)
		{
			if (!HlavniTrida.Instance.BezimSWebovymRozhranim)
			{
				try
				{
					// An unknown or already removed guid does nothing, so calling twice is
					// harmless.
					if (guid == null || !polePopisku1.ContainsKey(guid)) return;

					AvTrace.WriteToTrace("frmWorking:Pozadavek na shozeni " + guid + ",Pocet v poli pred remove=" + polePopisku1.Count.ToString(), null,  Session.Current.ID.ToString());

					polePopisku1.Remove(guid);		
					string txt = "";
			
					if (polePopisku1.Count == 0)
					{
						Cursor.Current = Cursors.Default;
						vyvolejEvent();
						// Checked again because event handlers run in vyvolejEvent could register
						// a new message.
						if (polePopisku1.Count == 0)
						{
							SFrmWorking.lblInfo.Text="";
							SFrmWorking.HideSe();
						}
					}
					else
					{
						// Hashtable order is unspecified, so the text shown is the last one
						// enumerated, not necessarily the newest.
						IDictionaryEnumerator enumerator = polePopisku1.GetEnumerator();
						while (enumerator.MoveNext())
						{
							txt = (string)enumerator.Value;
						}
						// With an empty result, the label keeps its current text.
						if (txt.Length > 0) SFrmWorking.lblInfo.Text = txt;

					}
					nastavTextOstatnimPrvkum(txt);

					Utils.Utils.AvApplicationDoEvents();
				}
				catch (Exception exc)
				{
					if (Enviroment.JsemNaProseku()) CYVETOErrors.UserErrors(exc);
				}
			}
		}

		/// <summary>
		/// Shodí validne celý Formulář pøi chybì
		/// </summary>
		public static void ShodOknoZaKazdouCenu()
		{
			if (!HlavniTrida.Instance.BezimSWebovymRozhranim)
			{
				try
				{
					Cursor.Current = Cursors.Default;
					// Drops every registered guid, so later ShodOkno calls for them return early.
					polePopisku1.Clear();
					SFrmWorking.HideSe();
					nastavTextOstatnimPrvkum("");

					vyvolejEvent();
					Utils.Utils.AvApplicationDoEvents();
				}
				catch (Exception exc)
				{
					if (Enviroment.JsemNaProseku()) CYVETOErrors.UserErrors(exc);
				}
			}
		}
		#region constructor
		public CekaciOkno()
		{
		}
		#endregion

	}
}
