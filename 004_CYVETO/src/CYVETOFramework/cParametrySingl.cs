namespace CYVETO.CYVETOFramework {
	using System;
	using System.Data;
	using System.Security.Cryptography;

	using CYVETO.CYVETOFramework.Attribute;
	using CYVETO.CYVETOFramework.Exceptions;
	using CYVETO.CYVETOFramework.Security;

	/// <summary>
	/// Trida <see cref="cParametrySingl"/> je singlton serveroveho objektu, ktery slouzi pro ukladani a nacitani parametru prostredi.
	/// Parametry jsou definovany v DB a je mozne rozlisit globalni parametry a uzivatelske.
	/// </summary>
	[ServerSide(ServerMode.Singlethon)]
	internal class cParametrySingl : cBaseForSingl {
		#region konstruktor

		/// <summary>
		/// Konstruktor
		/// </summary>
		public cParametrySingl() {
		}

		#endregion konstruktor

		#region metody

		/// <summary>
		/// Slouzi pro nalezeni subparametru
		/// </summary>
		/// <param name="Klic">Klic parametru, ktery se ma nastavit</param>
		/// <param name="sId">cislo session</param>
		/// <param name="parentParameter">parent ID</param>
		/// <param name="typ">Typ subparametru</param>
		/// <param name="idStrediska">id strediska, pokud je null pouzije se aktualni stredisko</param>
		/// <returns>id subparametru nebo null, pokud neexistuje</returns>
		private string GetSubParametrZParametru(string Klic, DBGuid sId, string parentParameter, string typ, string idStrediska) {
			// The switch only recognises the types S, Z and U; any other value leaves the filter
			// null and the lookup runs with no condition.
			string where = null;
			DBGuid idObjektu;

			// najdu objekt, ke kteremu se hodnota parametru vaze
			switch (typ) {
				// Branch-bound value: the object is the given branch, or the session's current
				// branch when idStrediska is null.
				case "S":
					if (idStrediska == null) {
						idObjektu = ServerSession.GetUserStrediskoID(sId);
					} else {
						idObjektu = idStrediska;
					}
					where = String.Format(" cParametry_id='{0}' AND cObject_id='{1} ' ", sqlText(parentParameter), sqlText(idObjektu));
					break;

				case "Z":
					idObjektu = ServerSession.GetUserID(sId);
					where = String.Format(" cParametry_id='{0}' AND cObject_id='{1} ' ", sqlText(parentParameter), sqlText(idObjektu));
					break;

				case "U":
					idObjektu = ServerSession.GetUzelID(sId);
					where = String.Format(" cParametry_id='{0}' AND cObject_id='{1} ' ", sqlText(parentParameter), sqlText(idObjektu));
					break;
			}

			// Only the first matching row is used; further rows for the same parameter and object
			// are ignored.
			DataTable tabulka = cBaseDataCommunication.VratTabulkuZSQL("cParametryObject", sId, where);

			if (tabulka.Rows.Count == 0) return null;

			return tabulka.Rows[0]["id"].ToString();
		}

		/// <summary>
		/// Pripravi hodnotu pro vlozeni do textoveho literalu v SQL podmince
		/// </summary>
		private static string sqlText(object hodnota) {
			// Single quotes are doubled so the value stays inside the SQL string literal, e.g.
			// O'Neil becomes O''Neil; null stays null and is formatted as an empty string.
			string text = hodnota == null ? null : hodnota.ToString();
			return text == null ? null : text.Replace("'", "''");
		}

		/// <summary>
		/// Ulozi do parametru zadanou hodnotu z nize uvedenym nastavenim
		/// </summary>
		/// <param name="klic">Klic parametru, ktery se ma nastavit</param>
		/// <param name="sId">cislo session</param>
		/// <param name="novaHodnota">hodnota na ulozeni</param>
		[MethodSingl]
		public void UlozHodnotu(string klic, DBGuid sId, string novaHodnota) {
			UlozHodnotu(false, klic, sId, novaHodnota, null, false);
		}

		/// <summary>
		/// Ulozi do parametru zadanou hodnotu z nize uvedenym nastavenim
		/// </summary>
		/// <param name="crypt">určuje jestli se data nascrypt a ulozi nebo se jenom ulozi</param>
		/// <param name="klic">Klic parametru, ktery se ma nastavit</param>
		/// <param name="sId">cislo session</param>
		/// <param name="novaHodnota">hodnota na ulozeni</param>
		[MethodSingl]
		public void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota) {
			UlozHodnotu(crypt, klic, sId, novaHodnota, null, false);
		}

		/// <summary>
		/// Ulozi do parametru zadanou hodnotu z nize uvedenym nastavenim
		/// </summary>
		/// <param name="klic">Klic parametru, ktery se ma nastavit</param>
		/// <param name="sId">cislo session</param>
		/// <param name="novaHodnota">hodnota na ulozeni</param>
		/// <param name="idStrediska">id strediska z kterého se parametr uloží, pokud je null je parametr ukládán z aktuálního strediska</param>
		[MethodSingl]
		public void UlozHodnotu(string klic, DBGuid sId, string novaHodnota, string idStrediska) {
			UlozHodnotu(false, klic, sId, novaHodnota, idStrediska, false);
		}

		/// <summary>
		/// Ulozi do parametru zadanou hodnotu z nize uvedenym nastavenim
		/// </summary>
		/// <param name="crypt">určuje jestli se data nascrypt a ulozi nebo se jenom ulozi</param>
		/// <param name="klic">Klic parametru, ktery se ma nastavit</param>
		/// <param name="sId">cislo session</param>
		/// <param name="novaHodnota">hodnota na ulozeni</param>
		/// <param name="idStrediska">id strediska z kterého se parametr uloží, pokud je null je parametr ukládán z aktuálního strediska</param>
		[MethodSingl]
		public void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota, string idStrediska) {
			UlozHodnotu(crypt, klic, sId, novaHodnota, idStrediska, false);
		}

		/// <summary>
		/// Ulozi do parametru zadanou hodnotu
		/// </summary>
		/// <param name="klic">Klic parametru, ktery se ma nastavit</param>
		/// <param name="sId">cislo session</param>
		/// <param name="novaHodnota">hodnota na ulozeni</param>
		/// <param name="idStrediska">id strediska z kterého se parametr uloží, pokud je null je parametr ukládán z aktuálního strediska</param>
		/// <param name="ulozDoDefault">pokud je true uloží se novaHodnota do defaultní hodnoty parametru</param>
		[MethodSingl]
		public void UlozHodnotu(string klic, DBGuid sId, string novaHodnota, string idStrediska, bool ulozDoDefault) {
			UlozHodnotu(false, klic, sId, novaHodnota, idStrediska, ulozDoDefault);
		}

		/// <summary>
		/// Ulozi do parametru zadanou hodnotu
		/// </summary>
		/// <param name="crypt">určuje jestli se data nascrypt a ulozi nebo se jenom ulozi</param>
		/// <param name="klic">Klic parametru, ktery se ma nastavit</param>
		/// <param name="sId">cislo session</param>
		/// <param name="novaHodnota">hodnota na ulozeni</param>
		/// <param name="idStrediska">id strediska z kterého se parametr uloží, pokud je null je parametr ukládán z aktuálního strediska</param>
		/// <param name="ulozDoDefault">pokud je true uloží se novaHodnota do defaultní hodnoty parametru</param>
		[MethodSingl]
		public void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota, string idStrediska, bool ulozDoDefault) {
			// Null and empty values are stored as they are, so they are never passed to the
			// cipher; DejHodnotu skips decryption for them the same way.
			if (crypt && !string.IsNullOrEmpty(novaHodnota)) {
				Cryptography cr = new Cryptography();
				// The key suffix is the parameter key, so a value encrypted under one key only
				// decrypts when read with the same key.
				novaHodnota = cr.EncryptRijndael(novaHodnota, "cParametrySingl." + klic);
			}

			// The view is sorted by klic, which FindRows requires; zero or several matches both
			// end in the missing-parameter exception.
			DataRowView[] rows = nactiParametry(sId).FindRows((object)klic);

			if (rows.Length == 1) {
				string idParametru = rows[0]["id"].ToString();

				// A null typ marks a global parameter, whose only value is the one on the
				// cParametry row itself.
				if (rows[0]["typ"] == DBNull.Value) {

					cParametry parametr = new cParametry(sId);
					parametr.ServerLoad(idParametru);
					parametr.Hodnota = novaHodnota;
					parametr.ServerSave();

				} else {
					if (!ulozDoDefault) {
						string typ = rows[0]["typ"].ToString();
						// Looks up the override for this parameter and the branch, user or node
						// resolved the same way as in the insert below.
						string idZdede = GetSubParametrZParametru(klic, sId, idParametru, typ, idStrediska);

						// pokud parametr neexistuje jeste v databazi pridam ho
						if (idZdede == null) {
							cParametryObject parametr = new cParametryObject(sId);
							parametr.Hodnota = novaHodnota;
							parametr.CParametry_id = idParametru;

							switch (typ) {
								case "S":
									// Both branches set the same object name; they differ only in
									// where the branch id comes from.
									if (idStrediska != null) {
										parametr.CObject_name = "cStredisko";
										parametr.CObject_id = idStrediska;
									} else {
										parametr.CObject_name = "cStredisko";
										parametr.CObject_id = ServerSession.GetUserStrediskoID(sId);
									}
									break;

								case "Z":
									parametr.CObject_name = "cUzivatel";
									parametr.CObject_id = ServerSession.GetUserID(sId);
									break;

								case "U":
									parametr.CObject_name = "cUzel";
									parametr.CObject_id = ServerSession.GetUzelID(sId);
									break;
							}
							
							parametr.ServerSave();
						} else {
							cParametryObject parametr = new cParametryObject(sId);
							parametr.ServerLoad(idZdede);
							parametr.Hodnota = novaHodnota;
							parametr.ServerSave();
						}
					} else {
						// With ulozDoDefault the shared default on the cParametry row is
						// overwritten instead of any per-object override.
						cParametry parametr = new cParametry(sId);
						parametr.ServerLoad(idParametru);
						parametr.Hodnota = novaHodnota;
						parametr.ServerSave();
					}
				}
				} else {
					// Reached when the key matches no row or more than one row.
					NeexistujiciParametrException npe = new NeexistujiciParametrException("Parametr neexistuje!");
					npe.NazevParametru = klic;
					throw npe;
				}
			}

		/// <summary>
		/// Ziskani a zformatovani hodnoty parametru dle parametru v sql
		/// </summary>
		/// <param name="klic">Klic parametru, ktery se ma nacist</param>
		/// <param name="sId">cislo session</param>
		/// <returns>Hodnota parametru</returns>
		/// <exception cref="NeexistujiciParametrException">Pokud neni definovan globalni parametr</exception>
		[MethodSingl]
		public string DejHodnotu(string klic, DBGuid sId) {
			return DejHodnotu(klic, sId, false, null);
		}
		/// <summary>
		/// Ziskani a zformatovani hodnoty parametru dle parametru v sql
		/// </summary>
		/// <param name="decrypt">určuje jestli se hodnota dešifruje</param>
		/// <param name="klic">Klic parametru, ktery se ma nacist</param>
		/// <param name="sId">cislo session</param>
		/// <returns>Hodnota parametru</returns>
		/// <exception cref="NeexistujiciParametrException">Pokud neni definovan globalni parametr</exception>
		[MethodSingl]
		public string DejHodnotu(bool decrypt, string klic, DBGuid sId) {
			return DejHodnotu(decrypt, klic, sId, false, null);
		}

		/// <summary>
		/// Ziskani a zformatovani hodnoty parametru dle parametru v sql
		/// </summary>
		/// <param name="klic">Klic parametru, ktery se ma nacist</param>
		/// <param name="sId">cislo session</param>
		/// <param name="dejDefault">Pokud je true vrati se default hodnota parametru</param>
		/// <returns>Hodnota parametru</returns>
		/// <exception cref="NeexistujiciParametrException">Pokud neni definovan globalni parametr</exception>
		[MethodSingl]
		public string DejHodnotu(string klic, DBGuid sId, bool dejDefault) {
			return DejHodnotu(false, klic, sId, dejDefault, null);
		}

		/// <summary>
		/// Ziskani a zformatovani hodnoty parametru dle parametru v sql
		/// </summary>
		/// <param name="decrypt">určuje jestli se hodnota dešifruje</param>
		/// <param name="klic">Klic parametru, ktery se ma nacist</param>
		/// <param name="sId">cislo session</param>
		/// <param name="dejDefault">Pokud je true vrati se default hodnota parametru</param>
		/// <returns>Hodnota parametru</returns>
		/// <exception cref="NeexistujiciParametrException">Pokud neni definovan globalni parametr</exception>
		[MethodSingl]
		public string DejHodnotu(bool decrypt, string klic, DBGuid sId, bool dejDefault) {
			return DejHodnotu(decrypt, klic, sId, dejDefault, null);
		}

		/// <summary>
		/// Ziskani a zformatovani hodnoty parametru dle parametru v sql
		/// </summary>
		/// <param name="klic">Klic parametru, ktery se ma nacist</param>
		/// <param name="sId">cislo session</param>
		/// <param name="idStrediska">id strediska z kterého se v klientském skriptu načte parametr jiného střediska, pokud je null je v klientském skriptu parametr načten ze střediska aktuálního</param>
		/// <returns>Hodnota parametru</returns>
		/// <exception cref="NeexistujiciParametrException">Pokud neni definovan globalni parametr</exception>
		[MethodSingl]
		public string DejHodnotu(string klic, DBGuid sId, string idStrediska) {
			return DejHodnotu(false, klic, sId, false, idStrediska);
		}

		/// <summary>
		/// Ziskani a zformatovani hodnoty parametru dle parametru v sql
		/// </summary>
		/// <param name="decrypt">určuje jestli se hodnota dešifruje</param>
		/// <param name="klic">Klic parametru, ktery se ma nacist</param>
		/// <param name="sId">cislo session</param>
		/// <param name="idStrediska">id strediska z kterého se v klientském skriptu načte parametr jiného střediska, pokud je null je v klientském skriptu parametr načten ze střediska aktuálního</param>
		/// <returns>Hodnota parametru</returns>
		/// <exception cref="NeexistujiciParametrException">Pokud neni definovan globalni parametr</exception>
		[MethodSingl]
		public string DejHodnotu(bool decrypt, string klic, DBGuid sId, string idStrediska) {
			return DejHodnotu(decrypt, klic, sId, false, idStrediska);
		}

		/// <summary>
		/// Ziskani a zformatovani hodnoty parametru dle parametru v sql
		/// </summary>
		/// <param name="klic">Klic parametru, ktery se ma nacist</param>
		/// <param name="sId">cislo session</param>
		/// <param name="dejDefault">Pokud je true vrati se default hodnota parametru</param>
		/// <param name="idStrediska">id strediska z kterého se v klientském skriptu načte parametr jiného střediska, pokud je null je v klientském skriptu parametr načten ze střediska aktuálního</param>
		/// <returns>Hodnota parametru</returns>
		/// <exception cref="NeexistujiciParametrException">Pokud neni definovan globalni parametr</exception>
		[MethodSingl]
		public string DejHodnotu(string klic, DBGuid sId, bool dejDefault, string idStrediska) {
			return DejHodnotu(false, klic, sId, dejDefault, idStrediska);
		}

		/// <summary>
		/// Ziskani a zformatovani hodnoty parametru dle parametru v sql
		/// </summary>
		/// <param name="decrypt">určuje jestli se hodnota dešifruje</param>
		/// <param name="klic">Klic parametru, ktery se ma nacist</param>
		/// <param name="sId">cislo session</param>
		/// <param name="dejDefault">Pokud je true vrati se default hodnota parametru</param>
		/// <param name="idStrediska">id strediska z kterého se v klientském skriptu načte parametr jiného střediska, pokud je null je v klientském skriptu parametr načten ze střediska aktuálního</param>
		/// <returns>Hodnota parametru</returns>
		/// <exception cref="NeexistujiciParametrException">Pokud neni definovan globalni parametr</exception>
		[MethodSingl]
		public string DejHodnotu(bool decrypt, string klic, DBGuid sId, bool dejDefault, string idStrediska) {
			string hodnota = null;
			// The same sorted lookup as in UlozHodnotu, so the same zero-or-many rule raises the
			// exception below.
			DataRowView[] rows = nactiParametry(sId).FindRows((object)klic);
			if (rows.Length == 1) {
				string idParametru = rows[0]["id"].ToString();

				if (rows[0]["typ"] == DBNull.Value) {
					hodnota = rows[0]["hodnota"].ToString();
				} else {
					if (!dejDefault) {
						string typ = rows[0]["typ"].ToString();
						string idZdede = GetSubParametrZParametru(klic, sId, idParametru, typ, idStrediska);

						// pokud parametr neexistuje, vrati se defaultni hodnota
						if (idZdede == null) {
							hodnota = rows[0]["hodnota"].ToString();
						} else {
							cParametryObject parametr = new cParametryObject(sId);
							parametr.ServerLoad(idZdede);
							hodnota = parametr.Hodnota.ToString();
						}
					} else {
						hodnota = rows[0]["hodnota"].ToString();
					}
				}
			} else {
				NeexistujiciParametrException npe = new NeexistujiciParametrException("Parametr neexistuje!");
				npe.NazevParametru = klic;
				throw npe;
			}

			// Decryption runs after the fallback as well, so a default read with decrypt=true has
			// to be stored encrypted under the same key.
			if (decrypt && !string.IsNullOrEmpty(hodnota)) {
				Cryptography cr = new Cryptography();
				hodnota = cr.DecryptRijndael(hodnota, "cParametrySingl." + klic);
			}

			return hodnota;
		}

		private void _vyhodNeexistujeParametrException() {
			NeexistujiciParametrException npe = new NeexistujiciParametrException();
			throw npe;
		}

		/// <summary>
		/// Nacte ze serveru parametry
		/// </summary>
        private DataView nactiParametry(DBGuid sId) {
			// The whole cParametry table is reloaded on every call; nothing is cached between
			// calls.
			DataTable tabulka = cBaseDataCommunication.VratTabulkuZSQL("cParametry", sId);

			DataView view = new DataView(tabulka);
			view.Sort = "klic";

			return view;
		}

		#endregion metody
	}

	/// <summary>
	/// Slouží pro pracování s hesly, která jsou uložena v šifrované podobě.
	/// </summary>
	[Serializable]
	public class cParametrPassword : cParametr {
		/// <summary>
		/// Konstruktor třídy
		/// </summary>
		/// <param name="sId">Identifikátor aktuální session</param>
		public cParametrPassword(DBGuid sId) : base(sId) {}

		/// <summary>
		/// Uses Cipher, not the keyed Rijndael of cParametrySingl, so the two stored formats
		/// differ.
		/// </summary>
		private string decrypt(string val) {
			Cipher cipher = new Cipher();
			return cipher.Decrypt(val);
		}

		private string encrypt(string val) {
			Cipher cipher = new Cipher();
			return cipher.Encrypt(val);
		}

		/// <summary>
		/// Vrací dešifrovanou hodnotu z databáze.
		/// </summary>
		public new DBString Hodnota {
			get {
				DBString returnValue = (DBString)null;
				try {
					// v případě chyby při dešifrování textu dojde k předpokladu, že
					// je hodnota uložena nešifrovaně, v tomto případě je vrácena
					// hodnota původní.
					returnValue = (DBString)decrypt(base.Hodnota.ToString());
				} catch {
					// The plain value is only returned when it is shorter than 20 characters;
					// otherwise the getter returns null.
					if (base.Hodnota.Length < 20)
						returnValue = base.Hodnota;
				}

				return returnValue;
			}
			set {
				// Every assignment stores the encrypted form; reading goes back through the
				// getter's decryption.
				base.Hodnota = (DBString)encrypt(value.ToString());
			}
		}
	}
}
