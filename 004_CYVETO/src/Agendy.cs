/*
 * Keeps track of the agendas running in the current client session, and starts, switches between
 * and closes them. It also loads the agenda list XML on a background thread, and provides a
 * server-side singleton that reads the connection port, loads and saves parameters, and looks up a
 * fiscal year. The running agendas and the current agenda are both stored in
 * Session.Current.StaticStack, so each session has its own set. SpustAgendu checks rights and then
 * either switches to an agenda that is already running or builds a new one, directly or by
 * reflection, and hands it to zapojAgenduDoObehu. That method registers the agenda and hooks it
 * into the form. ZavriAgendu refuses to close while dependent windows or sub-agendas exist;
 * otherwise it saves options, disposes the agenda, removes it and picks the next current agenda.
 */
namespace CYVETO
{
	using System;
	using System.Collections;
	using System.IO;
	using CYVETO.Prizpusobeni;
	using CYVETO.CYVETOFramework;
	using CYVETO.Sys;
	using System.Windows.Forms;
	using CYVETO.WinControls.Interfaces;

	namespace Client
	{
		public class Agendy
		{
            /// <summary>
            /// Reset to zero at the start of every new launch. Whatever value it holds when the
            /// launch finishes is subtracted from the total launch time, so the timing message can
            /// report the time without the filter dialog.
            /// </summary>
            public static TimeSpan DobaZobrazeniFiltru = new TimeSpan(0);

			/// <summary>
			/// Map of running agendas keyed by agenda ID, stored in a Hashtable.
			/// </summary>
			public class SpusteneAgendyCollection
			{
				public SpusteneAgendyCollection()
				{
				}

				System.Collections.Hashtable table = new System.Collections.Hashtable();

				/// <summary>
				/// Get returns null for an unknown ID, because the Hashtable returns null for
				/// missing keys. Set replaces any existing entry, and assigning null removes the
				/// entry, which is how ZavriAgendu unregisters an agenda.
				/// </summary>
				public CYVETOFramework.PraAgenda this[string id]
				{
					get
					{
						return (CYVETOFramework.PraAgenda) table[id];
					}

					set
					{
						if (table.ContainsKey(id))
							table.Remove(id);

						if (value != null)
							table.Add(id,value);
					}
				}

				/// <summary>
				/// Walks the Hashtable enumerator and returns the value at the given position. That
				/// position follows the hash order, not the insertion order. A negative index or
				/// one at or beyond Count returns null.
				/// </summary>
				public CYVETOFramework.PraAgenda this[int index]
				{
					get
					{
						int position=0;
						PraAgenda Agenda=null;	

						IDictionaryEnumerator tablePrecteni=table.GetEnumerator();
						while(tablePrecteni.MoveNext())
						{
							if (position==index)
							{
								Agenda=(PraAgenda) tablePrecteni.Value;
								break;
							}
							position++;
						}

						return Agenda;
					}
				}


				public int Count
				{
					get
					{
						return table.Count;
					}
				}
			}

            /// <summary>
            /// Creates the collection on first access and keeps it in the session stack, so every
            /// later call in the same session gets the same instance.
            /// </summary>
            public static SpusteneAgendyCollection SpusteneAgendy
            {
                get
                {
                    SpusteneAgendyCollection spustene = null;

                    if (Session.Current.StaticStack["CYVETO.Client.SpusteneAgendy"] == null)
                        Session.Current.StaticStack["CYVETO.Client.SpusteneAgendy"] = new SpusteneAgendyCollection();

                    spustene = (SpusteneAgendyCollection)Session.Current.StaticStack["CYVETO.Client.SpusteneAgendy"];
                    return spustene;
                }
            }

            /// <summary>
            /// Returns null when nothing has been stored yet; assigning null clears the current
            /// agenda.
            /// </summary>
            public static PraAgenda AktualniAgenda
            {
                get
                {
                    PraAgenda aktualni = null;

                    if (Session.Current.StaticStack["CYVETO.Client.AktualniAgenda"] != null)
                        aktualni = (PraAgenda)Session.Current.StaticStack["CYVETO.Client.AktualniAgenda"];

                    return aktualni;
                }
                set
                {
                    Session.Current.StaticStack["CYVETO.Client.AktualniAgenda"] = value;
                }
            }

            /// <summary>
            /// When true, SpustAgendu reports how long a launch took and, if it is known, the
            /// record count.
            /// </summary>
            public static bool ZobrazovatCasSpusteniAgendy = false;

			/// <summary>
			/// Cache and loading flag shared between the caller's thread and the thread started by
			/// NactiXMLSeznamAgendVeVlakne; GetAgendyXMLFileZCache reads both.
			/// </summary>
			static System.Xml.XmlDocument nactenySeznamAgend = null;
			static bool probihaNacitani = false;      

            public static bool JeSpustenaAgenda(IDefiniceAgendy agenda)
            {
                bool jeJiz = false;
                // Looks up the exact ID without stripping the _NODEL suffix, unlike SpustAgendu.
                if (Agendy.SpusteneAgendy[agenda.ID] != null) jeJiz = true;
                return jeJiz;
            }
            public static void SpustAgendu(IDefiniceAgendy agenda, WinControls.Interfaces.IFormProAgendu thisform)
            {
                SpustAgendu(agenda, thisform, null);
            }
			public static void SpustAgendu(IDefiniceAgendy agenda,WinControls.Interfaces.IFormProAgendu thisform,WinControls.Custom.DefiniceParametruProAgendu parametryProAgendu)
			{
                // The rights check runs first, so a denied agenda is never looked up or created.
                if (Session.Current.Rights.IsAccessDeny(agenda.ID)==true)
                {
                    CYVETOAplication.MessageBox.Show("Na spuštění této agendy nemáte přidělena dostatečná práva.","Error", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Error);
                    return;
                }
				string agendaID=agenda.ID;

                int record = -1;

                // Strips the six-character suffix, so "FAK_NODEL" becomes "FAK". The checks below
                // then look for both "FAK" and "FAK_NODEL".
                if (agendaID.EndsWith("_NODEL"))
					agendaID=agendaID.Remove(agendaID.Length-6,6);

				byte IsJiz=0;

				if (SpusteneAgendy[agendaID]!=null) //bezna
					IsJiz=1;

				// This check runs second, so if both variants are running, case 2 wins.
				if (SpusteneAgendy[agendaID+"_NODEL"]!=null)
					IsJiz=2;

				switch(IsJiz)
				{
					case 0://jeste neni spustena
						// The wait window is identified by the returned GUID. The finally block
						// closes it on every path, so the catch blocks that also close it make a
						// second call for the same GUID.
						string guidNovehoOkna=CYVETO.Prizpusobeni.CYVETOAplication.CekaciOkno.NahodOkno("Otevírá se agenda "+agenda.Label+".");
                        DobaZobrazeniFiltru = new TimeSpan(0);
                        TimeSpan dobaSpusteniProceduryAgendy;
                        DateTime zacatekSpusteni = DateTime.Now;
						PraAgenda ag=null;

						try
						{
							if (agenda!=null)
								agenda.GuidProFrmWorking=guidNovehoOkna;

							// A definition that is already a PraAgenda is used as the agenda
							// itself. If it has a parent ID, it is also registered as a sub-agenda
							// of its parent.
							if (agenda is PraAgenda)
							{
								ag=(PraAgenda) agenda;

								if (agenda.IDNadrizenaAgenda!=null)
								{
									ag.NadAgenda.AddPodAgendu(ag);
								}								
							}
							else
							{
								string nameClassInAssembly;
								System.Type t;

								// The web service interface resolves the type from the
								// assembly-qualified name "Class, Assembly". The other interfaces
								// load the assembly through nactiAssemblyAgendy. In both cases the
								// constructor gets either (agenda) or (agenda, parameters).
								if (CYVETOAplication.Instance.CYVETORozhrani==CYVETOAplication.CYVETOTypRozhrani.WebServiceCYVETOApl)
								{  
									nameClassInAssembly=agenda.ClassName+", "+agenda.AssemblyName; 
									t=System.Type.GetType(nameClassInAssembly);

									if (parametryProAgendu!=null)
										ag=(PraAgenda) System.Activator.CreateInstance(t,new Object[]{agenda,parametryProAgendu});
									else
										ag=(PraAgenda) System.Activator.CreateInstance(t,new Object[]{agenda});
								}
								else
								{                                
									// CreateInstance is called with ignoreCase false, so ClassName
									// must match the type name exactly.
									System.Reflection.BindingFlags FLAGS=System.Reflection.BindingFlags.CreateInstance;
													
									if (parametryProAgendu!=null)
										ag=(PraAgenda) nactiAssemblyAgendy(agenda.AssemblyName).CreateInstance(agenda.ClassName,false,FLAGS,null,new Object[]{agenda,parametryProAgendu},null,null);
									else
										ag=(PraAgenda) nactiAssemblyAgendy(agenda.AssemblyName).CreateInstance(agenda.ClassName,false,FLAGS,null,new Object[]{agenda},null,null);
								}
							}

							if (ag!=null)
							{
								// Synchronisation events of the grid are switched off before the
								// agenda is hooked in; zapojAgenduDoObehu ends by calling
								// FirstSynchronize on the same grid.
								if (ag.Seznam!=null && ag.Seznam is IDataGridProAgendu)
									((IDataGridProAgendu) ag.Seznam).NevyvolavejSynchroEventy=true;

								ag.GuidProFrmWorking=guidNovehoOkna;

								zapojAgenduDoObehu(ag,thisform);
                                
                                // The record count is read only for the timing message. A failure
                                // while counting is reported only when Enviroment.JsemNaProseku()
                                // is true; otherwise it is ignored.
                                if (ZobrazovatCasSpusteniAgendy && !ag.OdstranSiObjektyVolano)
                                    try { if (ag.Seznam is ICount) record = ((ICount)ag.Seznam).Count; }
                                    catch (Exception ex) { if (Enviroment.JsemNaProseku())CYVETOAplication.CYVETOErrors.UserErrors(ex,Session.Current.ID,Session.Current.LoginName); }
							}
						}
						catch (CYVETOFramework.Exceptions.ExModulUzBezi)
						{
                            // Thrown while the agenda is being built, when its module is already
                            // running. The existing registration under agenda.ID becomes current
                            // and the form switches to it.
                            CYVETOAplication.CekaciOkno.ShodOkno(guidNovehoOkna);
							AktualniAgenda=Agendy.SpusteneAgendy[agenda.ID];
							if (thisform!=null)
								thisform.SwitchTo(agenda.ID);
						}
						catch (Exception ex) //lide obecna
						{
                            CYVETOAplication.CekaciOkno.ShodOkno(guidNovehoOkna);					
                            CYVETOAplication.CYVETOErrors.UserErrors(ex,Session.Current.ID,Session.Current.LoginName); 
						}
						finally
						{
                            // Example: a total of 5.40 s with 2.00 s spent in the filter dialog
                            // gives dobaSpusteni = 3.40 s, which is reported as "[bez filtru]".
                            dobaSpusteniProceduryAgendy = DateTime.Now - zacatekSpusteni;
                            TimeSpan dobaSpusteni = dobaSpusteniProceduryAgendy - DobaZobrazeniFiltru;
                            CYVETOAplication.CekaciOkno.ShodOkno(guidNovehoOkna);

							// The message is skipped when construction failed (ag is null) or when
							// the agenda disposed its objects during start-up.
							if (ZobrazovatCasSpusteniAgendy && ag != null && !ag.OdstranSiObjektyVolano)
							{
                                string kratkaZprava = "";
                                string podrobnaZprava = "";
                                // A nonzero filter time selects the long format, which lists the
                                // launch time without the filter, the filter time and the total.
                                // Otherwise only the launch time is shown.
                                if (DobaZobrazeniFiltru > new TimeSpan(0))
                                {
                                    kratkaZprava = "Spuštění agendy " + agenda.Label + " [bez filtru]: " + dobaSpusteni.TotalSeconds.ToString("F2") + " [s].";
                                    podrobnaZprava = "\r\n Agenda: " + agenda.Label;
                                    if (record != -1) podrobnaZprava += "\r\n\r\n Počet záznamů: " + record.ToString();
                                    podrobnaZprava += "\r\n\r\n Spuštění agendy [bez filtru]: " + dobaSpusteni.TotalSeconds.ToString("F2");
                                    podrobnaZprava += " [s]\r\n\r\n Filter zobrazen: " + DobaZobrazeniFiltru.TotalSeconds.ToString("F2");
                                    podrobnaZprava += " [s]\r\n\r\n Celková doba spuštění: " + dobaSpusteniProceduryAgendy.TotalSeconds.ToString("F2") + " [s]";
                                }
                                else
                                {
                                    kratkaZprava = "Spuštění agendy " + agenda.Label + ": " + dobaSpusteni.TotalSeconds.ToString("F2") + " [s].";
                                    podrobnaZprava = "\r\n Agenda: " + agenda.Label;
                                    if (record != -1) podrobnaZprava += "\r\n\r\n Počet záznamů: " + record.ToString();
                                    podrobnaZprava += "\r\n\r\n Spuštění agendy: " + dobaSpusteni.TotalSeconds.ToString("F2") + " [s].";
                                }
							    CYVETOAplication.InfoWindow.UserInfo(kratkaZprava,podrobnaZprava,Session.Current.ID);
							}
						}

						break;

					case 1://stejna uz je spustena
						// Only the plain variant is made current; in case 2 the form is switched
						// but AktualniAgenda is left as it is.
						AktualniAgenda=Agendy.SpusteneAgendy[agendaID];

						if (thisform!=null)
							thisform.SwitchTo(agendaID);

						break;

					case 2://spustem bez filtru		
						if (thisform!=null)
							thisform.SwitchTo(agendaID+"_NODEL");
						break;
				}
			}

			public static void ZavriAgendu(IDefiniceAgendy agenda,WinControls.Interfaces.IFormProAgendu thisform)
			{
                // The wait window is closed in the finally block whatever happens. The header
                // refresh at the end also runs after any error.
                string GuidZavirani = CYVETOAplication.CekaciOkno.NahodOkno("Ukládám nastavení agendy: "+agenda.Label);
				try 
				{
					// Both lookups assume the agenda is registered under agenda.ID. A non-null
					// dependency control or sub-agenda blocks closing and leads to the warning
					// branch.
					Control controlDependency=SpusteneAgendy[agenda.ID].ExistDependency();
					PraAgenda podagenda=SpusteneAgendy[agenda.ID].ExistPodAgendy();

					if (controlDependency==null && podagenda==null)
					{
						//je mozne vypnout agendu 
						if (((PraAgenda)agenda).SpustKontrolyPredUkoncenim())
						{
							// Reached only when SpustKontrolyPredUkoncenim returned true; if it
							// returns false, the agenda stays open and nothing else happens here.
							if (agenda.IDNadrizenaAgenda!=null)
							{
								PraAgenda nadAg=(PraAgenda) agenda;
		                        
								nadAg.NadAgenda.RemovePodAgendu(nadAg);
							}

                            // The agenda saves its own options only under the socket interface,
                            // while the form saves its options for this agenda whenever a form is
                            // given.
                            if (CYVETOAplication.Instance.CYVETORozhrani == CYVETOAplication.CYVETOTypRozhrani.SocketCYVETOApl)
                                SpusteneAgendy[agenda.ID].SaveOptionToXML();

							if (thisform!=null)
								thisform.SaveOptionToXML(agenda.ID);

							// The agenda disposes its objects before the form closes its view, and
							// only then is the entry removed from SpusteneAgendy by assigning
							// null.
							PraAgenda t=SpusteneAgendy[agenda.ID];
							t.OdstranSiObjekty();
							t=null;

							if (thisform!=null)
								thisform.ZavriAgendu(agenda.ID);
							SpusteneAgendy[agenda.ID]=null;	

							// The next current agenda is the parent, if the closed one had a
							// parent ID; otherwise it is the entry at position 0 in hash order. A
							// parent ID that is not registered makes AktualniAgenda null.
							if (SpusteneAgendy.Count>0)
							{
								if (agenda.IDNadrizenaAgenda!=null && agenda.IDNadrizenaAgenda.Length>0 )
								{
									AktualniAgenda=SpusteneAgendy[agenda.IDNadrizenaAgenda];
									if (thisform!=null && thisform is WinControls.Interfaces.IMainMdiContainer)  thisform.SwitchTo(agenda.IDNadrizenaAgenda);
								}
								else
								{									
									AktualniAgenda=Agendy.SpusteneAgendy[Agendy.SpusteneAgendy[0].ID];
									if (thisform!=null && thisform is WinControls.Interfaces.IMainMdiContainer) thisform.SwitchTo(Agendy.SpusteneAgendy[0].ID);
								}
							}
							else
							{
								//posledni agenda se zavrela
								AktualniAgenda=null;
							}
						}
					}
					else
					{
						// If there are both a sub-agenda and a dependent window, the window text
						// replaces the sub-agenda text.
						string moduleInfo="";
						if (podagenda!=null)
							moduleInfo="\r\n(spuštěné podagendy "+podagenda.NadpisNadAgendou+")";

						if (controlDependency!=null)
							if (controlDependency is WinControls.Interfaces.IFormBasedOnUserControl)
								moduleInfo="\r\n(spuštěná okna "+((WinControls.Interfaces.IFormBasedOnUserControl) controlDependency).NadpisNadForm+")";

                        // The robot user type gets no warning dialog. Instead, its dependent form
                        // is brought to the front and told to close itself automatically.
                        if (AvTrace.UserType != AvTrace.UserTypeEnum.RobotneUcetnictviFakturace)
                        {
                            CYVETO.Prizpusobeni.CYVETOAplication.MessageBox.Show("Agendu " + agenda.Label + " nelze ukončit, protože nebyly dokončeny všechny závislé akce." + moduleInfo, "Upozornění", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Warning);
                        }

						if (controlDependency!=null)
						{
							if (controlDependency is WinControls.Interfaces.IFormBasedOnUserControl)
							{
								((WinControls.Interfaces.IFormBasedOnUserControl) controlDependency).HodSeDoPopredi();
                                if (AvTrace.UserType == AvTrace.UserTypeEnum.RobotneUcetnictviFakturace)
                                    ((WinControls.Interfaces.IFormBasedOnUserControl)controlDependency).UkonciSeZAutomat();
							}
							else
								controlDependency.Focus();
						}
					}
				}
				catch (Exception ex)
				{
					// Any failure, including a missing registration or a definition that is not a
					// PraAgenda, is only reported here.
					CYVETOAplication.CYVETOErrors.UserErrors(ex);
				}
				finally
				{					                    
					CYVETO.Prizpusobeni.CYVETOAplication.CekaciOkno.ShodOkno(GuidZavirani);					
				}

				if (thisform!=null)
					thisform.RefreshniZahlaviAplikacePriZavPoslAg();
			}



			/// <summary>
			/// Only starts the background load; the result is available later through
			/// GetAgendyXMLFileZCache.
			/// </summary>
			public static void NactiSeznamAgend()
			{
				NactiXMLSeznamAgendVeVlakne();
			}

			/// <summary>
			/// Polls once a second while a load is in progress. It returns null if no load has
			/// finished successfully since the last ClearSeznamAgend.
			/// </summary>
			public static System.Xml.XmlDocument GetAgendyXMLFileZCache()
			{
				while (probihaNacitani==true)
				{
					//pockat na konec nacitani
                    System.Threading.Thread.Sleep(1000);
				}

				return nactenySeznamAgend;
			}

			public static void NactiXMLSeznamAgendVeVlakne()
			{
				// A thread is started only while the cache is empty; once a list is loaded,
				// further calls do nothing until ClearSeznamAgend.
				if (nactenySeznamAgend==null)
				{
					System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(nactiSeznamAgendVeVlakne)); 
					t.Start();
				}
			}
			/// <summary>
			/// Empties the cache so that the next NactiXMLSeznamAgendVeVlakne loads the list again.
			/// </summary>
			public static void ClearSeznamAgend()
			{
				nactenySeznamAgend=null;
			}
            /// <summary>
            /// Wraps the XML fragment returned for this application identifier in a ROOT element.
            /// The cache is assigned only after the whole document has been built, so a failure
            /// leaves the previous value in place. The loading flag is cleared in finally, so
            /// waiting readers are released even on error.
            /// </summary>
            private static void nactiSeznamAgendVeVlakne()
            {
                try
                {
                    probihaNacitani = true;

                    System.Xml.XmlDocument seznam = new System.Xml.XmlDocument();
                    seznam.AppendChild(seznam.CreateElement("ROOT"));
                    seznam.DocumentElement.InnerXml = AgendyXMLFile_Proxy.SeznamAgend(CYVETOAplication.Instance.ApplicationIdentifier.ToString());

                    nactenySeznamAgend = seznam;
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // A thread abort is cancelled here, so the thread ends normally through
                    // finally.
                    Sys.SharedFramework.ResetAbort();
                }
                catch (Exception ex)
                {
                    // Errors are not reported once the application has begun closing.
                    if (Enviroment.ZaviraniAplikaceZahajenoB==false)
                        CYVETO.Prizpusobeni.CYVETOAplication.CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                }
                finally
                {
                    probihaNacitani = false;                  
                }
            }

            /// <summary>
            /// Sestava modulu agendy: už načtená sestava toho jména (agendy přeložené v programu), jinak &lt;jméno&gt;.dll.
            /// </summary>
            private static System.Reflection.Assembly nactiAssemblyAgendy(string jmeno)
            {
                // Compares simple assembly names ignoring case, and the first match wins. Only
                // when nothing matches is the file loaded from disk.
                foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    if (string.Equals(a.GetName().Name, jmeno, StringComparison.OrdinalIgnoreCase)) return a;
                return System.Reflection.Assembly.LoadFrom(jmeno + ".dll");
            }

            private static void zapojAgenduDoObehu(PraAgenda pra, WinControls.Interfaces.IFormProAgendu thisform)
            {
                try
                {
                    // Each step below checks OdstranSiObjektyVolano again, so once the agenda has
                    // disposed its objects, the remaining steps are skipped. The order is: read
                    // options, register, make current, hook into the form, read the form options,
                    // switch, focus the grid, then raise the after-load event.
                    if (!pra.OdstranSiObjektyVolano)
                    {
                        pra.ReadOptionFromXML();
                        SpusteneAgendy[pra.ID] = pra;
                        AktualniAgenda = pra;

                        if (thisform != null)
                        {
                            if (!pra.OdstranSiObjektyVolano)
                                thisform.ZapojAgenduDoObehu(pra);

                            if (!pra.OdstranSiObjektyVolano)
                                thisform.ReadOptionFromXML(pra.ID);

                            if (!pra.OdstranSiObjektyVolano)
                                thisform.SwitchTo(pra.ID);
                        }

                        if (pra != null && !pra.OdstranSiObjektyVolano)
                            if (pra.Seznam != null && pra.Seznam is Control)
                                ((Control)pra.Seznam).Focus();

                        if (!pra.OdstranSiObjektyVolano)
                            pra.ZavolejAfterLoadEvent();

                        AvTrace.WriteToTrace("Agenda: End zapojovani do obehu",pra,Session.Current.ID.ToString());
                    }
                }
                finally
                {
                    //je jedno co se stane , ale tohle dam do finally aby tohle neovlivnilo OdstranSiObjekty() atp.
                    // A po skonceni spusteni Zobrazeni agendy se spusti synchronizace 
                    // Jako poucka pokud bude nasledovat odchod tak bude agenda OdstranSiObjektyVolano

                    if (pra != null)
                    {
                        // This runs even if a step above threw; the exception still propagates
                        // afterwards to the catch in SpustAgendu.
                        pra.AgendaJeHotovaSestavena = true;

                        if (pra.Seznam != null && pra.Seznam is IDataGridProAgendu)
                            ((IDataGridProAgendu)pra.Seznam).FirstSynchronize();
                    }
                }
            }
		}
	}

    namespace CYVETOFramework
    {
        /// <summary>
        /// Server-side singleton whose methods work on the server with a session ID passed by the
        /// caller.
        /// </summary>
        [CYVETOFramework.Attribute.ServerSide(CYVETOFramework.Attribute.ServerMode.Singleton)]
        internal class UserFunctionSingl : cBaseForSingl
        {
            public UserFunctionSingl()
            { }




            [MethodSingl]
            public string GetConnectionPort()
            {
                string port = null;

                if (System.IO.File.Exists(Enviroment.ServerInfo.GetServerPath + "\\server.config") == true)
                {
                    System.Xml.XmlDataDocument xmlCFG = new System.Xml.XmlDataDocument();
                    xmlCFG.Load(Enviroment.ServerInfo.GetServerPath + "\\server.config");

                    if (xmlCFG.GetElementsByTagName("channel").Count > 0)
                    {
                        System.Xml.XmlNodeList nodes = xmlCFG.GetElementsByTagName("channel");
                        if (nodes[0].Attributes["port"] != null)
                            port = nodes[0].Attributes["port"].Value;
                    }
                }

                return port;
            }

            /// <summary>
            /// Overwrites each value with the stored parameter value as a string and returns the
            /// same Hashtable instance. The keys are copied into an ArrayList first, because
            /// changing a Hashtable while enumerating its Keys throws InvalidOperationException.
            /// </summary>
            [MethodSingl]
            public System.Collections.Hashtable LoadParameters(System.Collections.Hashtable parametrs,CYVETO.CYVETOFramework.DBGuid Session_ID)
            {
                //hashovani se tady chova jinak v pripade pouziti parametru databaze parametru a v pripade default value
                //pro jistotu predpokladam ze tobe nacitane parametry jsou vzdy typu string
                System.Collections.ArrayList keys = new System.Collections.ArrayList(parametrs.Keys);
                cParametr p = null;

                foreach (string key in keys)
                {
                    p = new cParametr(Session_ID);
                    p.ServerLoad(key);
                    parametrs[key]= p.Hodnota.ToString();

                    p.Reset();
                    p = null;
                }

                return parametrs;
            }


            [MethodSingl]
            public void SaveParameters(System.Collections.Hashtable parametrs,CYVETO.CYVETOFramework.DBGuid Session_ID)
            {
                cParametr p = null;

                // This loop only reads the entries, so it can enumerate the Hashtable directly.
                // Each parameter is loaded by its key, given its new value and saved on its own.
                foreach (System.Collections.DictionaryEntry parametr in parametrs)
                {
                    p = new cParametr(Session_ID);
                    p.ServerLoad(parametr.Key.ToString());
                    // A null value is stored as a null string instead of calling ToString on null.
                    if (parametr.Value != null)
                        p.Hodnota = parametr.Value.ToString();
                    else
                        p.Hodnota = (string)null;

                    p.ClientSave();

                    p.Reset();
                    p = null;
                }
            }

            [MethodSingl]
            public int GetYearFromUcetniRok(CYVETO.CYVETOFramework.DBGuid _cUcetniRok_id,CYVETO.CYVETOFramework.DBGuid _Session_ID)
            {
                // The initial 2000 is always overwritten by the year of the fiscal year's PlatiOd
                // once ServerLoad has filled the record.
                int i = 2000;
                cUcetniRok ucetniRok = new cUcetniRok(_Session_ID);

                ucetniRok.ServerLoad(_cUcetniRok_id.ToString());
                i = ucetniRok.PlatiOd.ToDateTime().Year;

                return i;
            }
        }
    }
}
