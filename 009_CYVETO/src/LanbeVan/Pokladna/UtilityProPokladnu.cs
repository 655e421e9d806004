/*
 * Builds a single DataTable of header data for printing one cash-desk document. It loads the
 * related records by id through ClientLoad with the current session: the document type, cash desk,
 * issuing user and their employee, period, centre, centre address and currency. It then fills one
 * row with these values. The payee block comes either from an employee linked to the document or
 * from an address that is passed in or looked up. DejAdresuNaJedenRadek turns the centre address
 * into one line.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.LanbeVan.Pokladna;
using CYVETO.LanbeVan.GlobalniCiselniky;
using CYVETO.LanbeVan.RegistrZamestnancu;

namespace CYVETO.LanbeVan.Pokladna
{
	public class UtilityProPokladnu
	{
		public UtilityProPokladnu() { }

		/// <summary>
		/// A true dva adds a second identical row. kopie is copied as is into the kopie column. A
		/// null adresa triggers a lookup. isCI chooses whether the issue date comes from the
		/// document or from the server clock.
		/// </summary>
		public static System.Data.DataTable VyrobTabulkuProTiskDokladu(cPoDoklad doklad, bool dva, string kopie, CYVETO.CYVETOFramework.cAdresa adresa, bool isCI)
		{
			cAdresa cAdresa = null;
			// The stored parameter must equal exactly "true", since C# string comparison is
			// case-sensitive; "True" or an empty value gives false.
			bool jednoduchyFormular = cParametr.DejHodnotu("OO", "PO", "JednoduchyFormular", CYVETOFramework.Session.Current.ID) == "true";
			cDruhPoDokladu druh = (cDruhPoDokladu)new cDruhPoDokladu(CYVETOFramework.Session.Current.ID).ClientLoad(doklad.CDruhPoDokladu_id.ToString());
			cPokladna pokladna = (cPokladna)new cPokladna(CYVETOFramework.Session.Current.ID).ClientLoad(doklad.CPokladna_id.ToString());
			cUzivatel uzivatel = (cUzivatel)new cUzivatel(CYVETOFramework.Session.Current.ID).ClientLoad(doklad.CUzivatel_id.ToString());
			cZamestnanec zamestnanec = null;
			// The employee is loaded only when the user has a linked employee id; otherwise it
			// stays null and vystavil holds just the login.
			if (!uzivatel.CZamestnanec_id.IsNull)
			{
				zamestnanec = (cZamestnanec)new cZamestnanec(CYVETOFramework.Session.Current.ID).ClientLoad(uzivatel.CZamestnanec_id.ToString());
			}
			cPoObdobi poObdobi = (cPoObdobi)new cPoObdobi(CYVETOFramework.Session.Current.ID).ClientLoad(doklad.CPoObdobi_id.ToString());
			cStredisko stredisko = (cStredisko)new cStredisko(CYVETOFramework.Session.Current.ID).ClientLoad(pokladna.CStredisko_id.ToString());
			// Starts from an empty address object, so DejAdresuNaJedenRadek always gets a non-null
			// object even when the centre has no address.
			cAdresa = (cAdresa)new cAdresa(CYVETOFramework.Session.Current.ID);
			if (!stredisko.CAdresa_id.IsNull)
				cAdresa = (cAdresa)new cAdresa(CYVETOFramework.Session.Current.ID).ClientLoad(stredisko.CAdresa_id.ToString());
			cMena mena = (cMena)new cMena(CYVETOFramework.Session.Current.ID).ClientLoad(pokladna.CMena_id.ToString());
			DataTable hlavicka = new DataTable();
			hlavicka.Columns.Add("storno");
			hlavicka.Columns.Add("nazevOrganizace");
			hlavicka.Columns.Add("cisloDokladu");
			hlavicka.Columns.Add("cisloPoDokladu");
			hlavicka.Columns.Add("kodPokladny");
			hlavicka.Columns.Add("datumVystaveni", typeof(DateTime));
			hlavicka.Columns.Add("datumKnihovani", typeof(DateTime));
			hlavicka.Columns.Add("ucelPlatby");
			hlavicka.Columns.Add("ucetniObdobi");
			hlavicka.Columns.Add("druhDokladu");
			hlavicka.Columns.Add("prilohy");
			hlavicka.Columns.Add("celkemPenez", typeof(decimal));
			hlavicka.Columns.Add("celkemPenezCM", typeof(decimal));
			hlavicka.Columns.Add("celkemPenezSlovy");
			hlavicka.Columns.Add("mena");
			hlavicka.Columns.Add("vystavil");
			hlavicka.Columns.Add("vystavilCislo");
			hlavicka.Columns.Add("prijem", typeof(bool));
			hlavicka.Columns.Add("kopie");

			hlavicka.Columns.Add("nazevFirmy");
			hlavicka.Columns.Add("osobniCislo");
			hlavicka.Columns.Add("ICO");
			hlavicka.Columns.Add("DIC");
			hlavicka.Columns.Add("ulice");
			hlavicka.Columns.Add("mesto");
			hlavicka.Columns.Add("PSC");
			hlavicka.Columns.Add("strediskoMestoUlice");

			hlavicka.Columns.Add("jednoduchyFormular", typeof(bool));

			DataRow radek = hlavicka.NewRow();

			radek["jednoduchyFormular"] = jednoduchyFormular;
			radek["storno"] = "";
			// The prefix is set only when the document's storno id points to the document itself;
			// a document with a storno id pointing elsewhere prints without it.
			if ((!doklad.CPoDoklad_storno_id.IsNull)
				&& (doklad.ID == doklad.CPoDoklad_storno_id.ToString())
			   )
			{
				radek["storno"] = "STORNO - ";
			}
			radek["nazevOrganizace"] = pokladna.NazevOrganizace.ToString();
			radek["strediskoMestoUlice"] = DejAdresuNaJedenRadek(cAdresa);
			radek["cisloDokladu"] = doklad.CisloDokladu.Value;
			radek["cisloPoDokladu"] = doklad.CisloPoDokladu.Value;

			if (pokladna.PopisPokladny.IsNull) pokladna.PopisPokladny = ""; //điřešení null 
			radek["kodPokladny"] = pokladna.KodPokladny.Value + " (" + pokladna.PopisPokladny.ToString() + ")";

			// When isCI is false, the printed issue date is the server's current time, not the
			// stored DatumVystaveni.
			radek["datumVystaveni"] = (isCI == false) ? CYVETOFramework.Enviroment.ServerInfo.Now : doklad.DatumVystaveni.Value;
			radek["datumKnihovani"] = doklad.DatumKnihovani.Value;
			radek["ucelPlatby"] = doklad.UcelPlatby.Value;
			radek["ucetniObdobi"] = poObdobi.Obdobi.ToString();
			radek["druhDokladu"] = druh.KodDruhu.ToString() + ((druh.PopisDruhu.IsNull == false) ? ", " + druh.PopisDruhu.ToString() : ""); ;//pokud popis bude null, pak nebude tisknut potřebný <><null>

			decimal celkemPenez = 0;
			decimal celkemPenezCM = 0;
			// If the first read succeeds and the second throws, celkemPenez keeps its value while
			// celkemPenezCM stays 0.
			try
			{
				celkemPenez = doklad.CastkaCelkem.ToDecimal();
				celkemPenezCM = doklad.CastkaCelkemCM.ToDecimal();
			}
			catch (System.InvalidOperationException)
			{
				//tato vyjimka nastane, kdyz neni kurz mezi
				//mene pokladny a mene dokladu
			}

			radek["celkemPenez"] = celkemPenez;
			radek["celkemPenezCM"] = celkemPenezCM;
			radek["mena"] = mena.Kod;

			// Only the code "CZK" is replaced by the symbol; every other currency prints its code.
			if (mena.Kod == "CZK") radek["mena"] = "Kč";

			// The amount in words is built from the CM total, so it can differ from celkemPenez.
			radek["celkemPenezSlovy"] = CYVETOFramework.UserFunction.PrevedCisloNaString(celkemPenezCM);

			radek["vystavil"] = uzivatel.Login.ToString();
			if (zamestnanec != null)
			{
				radek["vystavil"] = radek["vystavil"].ToString() + " (" + zamestnanec.TitulPrijmeniJmenoTitul + ") ";
			}
			radek["vystavilCislo"] = uzivatel.OsobniCislo.ToString();
			//natvrdo vyplnit false or true podle stavu
			radek["prijem"] = (druh.TypDruhu.ToString() == "P");
			//přílohy dokláadu
			radek["prilohy"] = doklad.Tisk_prilohy.ToString();

			radek["kopie"] = kopie;

			// In the employee branch, ulice, mesto, PSC, ICO and DIC are never assigned and remain
			// DBNull in the row.
			if (doklad.Tisk_cZamestnanec_id.IsNull == false)
			{
				cZamestnanec tiskZamestnanec = (cZamestnanec)new cZamestnanec(CYVETOFramework.Session.Current.ID).ClientLoad(doklad.Tisk_cZamestnanec_id.ToString());
				radek["nazevFirmy"] = tiskZamestnanec.TitulPrijmeniJmenoTitul;
				radek["osobniCislo"] = tiskZamestnanec.OsobniCislo.ToString();
			}
			else
			{
				// Selects addresses bound to this document's id under the object name "cPokladna"
				// and takes the first one. If none is found, the empty address object remains and
				// the address columns get its unset values.
				if (adresa == null)
				{
					adresa = new cAdresa(CYVETOFramework.Session.Current.ID);

					//nastavime selekci - vratime vsechny adresy (zatim) pro aktualni objekt
					Hashtable ht = new Hashtable();
					ht.Add("cObject_id", doklad.ID);
					ht.Add("cObject_name", "cPokladna");
					DataTable tab = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("cAdresa", CYVETOFramework.Session.Current.ID, null, ht);

					//zjistime pouzitou adresu - zatim pouzijeme prvni
					if (tab.Rows.Count > 0)
					{
						adresa = (cAdresa)adresa.ClientLoad(tab.Rows[0]["id"].ToString());
					}
					ht.Clear();
					ht = null;
				}

				// The slash appears only when both numbers exist. For example, street Main with
				// numbers 12 and 3 gives "Main 12/3", while only 12 gives "Main 12".
				string lomitko = (adresa.CisloDomovni.IsNull == false && adresa.CisloOrientacni.IsNull == false) ? "/" : "";
				radek["ulice"] = adresa.Ulice.ToString() + " " + adresa.CisloDomovni.ToString() + lomitko + adresa.CisloOrientacni.ToString();
				radek["mesto"] = adresa.Obec.ToString();
				radek["PSC"] = adresa.Psc.ToString();

				if (doklad.Tisk_jmenoPrijmeni.IsNull == false)
				{
					radek["nazevFirmy"] = doklad.Tisk_jmenoPrijmeni.ToString();
				}

				// A firm name overrides the person name set just above. ICO and DIC are filled
				// only together with a firm name.
				if (doklad.Tisk_nazevFirmy.IsNull == false)
				{
					radek["nazevFirmy"] = doklad.Tisk_nazevFirmy.ToString();
					radek["ICO"] = doklad.Tisk_ICO.ToString();
					radek["DIC"] = doklad.Tisk_DIC.ToString();
				}
			}

			hlavicka.Rows.Add(radek);

			// Copies each column by index from the first row, so both rows carry identical data.
			if (dva == true)
			{
				DataRow radek2 = hlavicka.NewRow();
				for (int i = 0; i < hlavicka.Columns.Count; i++)
				{
					radek2[i] = radek[i];
				}
				hlavicka.Rows.Add(radek2);
			}
			return hlavicka;
		}

		/// <summary>
		/// Formats as "PSC, Obec, Ulice " followed by the numbers, for example "11000, Praha, Long
		/// 5/7". The space after the street stays even when both numbers are missing.
		/// </summary>
		private static string DejAdresuNaJedenRadek(cAdresa _cAdresa)
		{
			string strResult = "";

			// *** Definovao radom bez nazvu a bez NAZVU DRUHU ulice
			strResult = _cAdresa.Psc.ToString() + ", " + _cAdresa.Obec.ToString() + ", " + _cAdresa.Ulice.ToString() + " ";
			if (_cAdresa.CisloDomovni.IsNull == false) strResult += _cAdresa.CisloDomovni.ToString();
			if (_cAdresa.CisloDomovni.IsNull == false && _cAdresa.CisloOrientacni.IsNull == false) strResult += "/";
			if (_cAdresa.CisloOrientacni.IsNull == false) strResult += _cAdresa.CisloOrientacni.ToString();

			return strResult;
		}
	}
}
