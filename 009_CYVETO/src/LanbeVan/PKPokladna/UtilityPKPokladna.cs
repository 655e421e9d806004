/*
 * Builds a print-ready DataTable for one cash document, holding one row, or two identical rows
 * when `dva` is set. The main method first loads the related records with `ClientLoad` under the
 * current session ID: the document kind, the cash register, the issuing user and their employee,
 * the period, the centre with its address, and the currency. It then declares the columns and
 * fills a single row from those records. Payee data comes either from a linked employee or from an
 * address, which is looked up when the caller passes none. A small helper formats the centre
 * address on one line, and a second method passes grid changes through to a proxy.
 */
using System;
using System.Data;
using CYVETO.LanbeVan.RegistrZamestnancu;
using CYVETO.LanbeVan.GlobalniCiselniky;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.PKPokladna
{
	public class UtilityPKPokladna
	{
		public UtilityPKPokladna()
		{
		}

		/// <summary>
		/// `adresa` may be null, in which case it is looked up in the branch without an employee.
		/// `kopie` is written unchanged into the "kopie" column. When `dva` is true a second
		/// identical row is added.
		/// </summary>
		public static DataTable VyrobTabulkuProTiskDokladu(cPKDoklad doklad, cAdresa adresa, bool dva, string kopie)
		{
			DataTable tisk_pokldadnicni_doklad = new DataTable();
			cAdresa adresaStredisko = null;

            // Only the exact string "true" turns the simple form on. Any other stored value,
            // including a different letter case, gives false.
            bool jednoduchyFormular = cParametr.DejHodnotu("OO", "PK", "JednoduchyFormular", Session.Current.ID) == "true";

			cPKDokladDruh druhDokladu = new cPKDokladDruh(Session.Current.ID);
			druhDokladu=(cPKDokladDruh)druhDokladu.ClientLoad(doklad.CPKDokladDruh_id.ToString());
			cPKPokladna pokladna = new cPKPokladna(Session.Current.ID);
			pokladna=(cPKPokladna)pokladna.ClientLoad(doklad.CPKPokladna_id.ToString());
			cUzivatel uzivatel = new cUzivatel(Session.Current.ID);
			uzivatel=(cUzivatel)uzivatel.ClientLoad(doklad.CUzivatel_id.ToString());
			// This stays null when the user has no linked employee. In that case "vystavil" holds
			// only the login.
			cZamestnanec uzivatelZaServer = null;
			if (!uzivatel.CZamestnanec_id.IsNull)
			{	
				uzivatelZaServer = new cZamestnanec(Session.Current.ID);
				uzivatelZaServer=(cZamestnanec)uzivatelZaServer.ClientLoad(uzivatel.CZamestnanec_id.ToString());
			}
			cPKObdobi obdobiDoklad = new cPKObdobi(Session.Current.ID);
			obdobiDoklad=(cPKObdobi)obdobiDoklad.ClientLoad(doklad.CPKObdobi_id.ToString());
			cStredisko stredisko = new cStredisko(Session.Current.ID);
			stredisko=(cStredisko)stredisko.ClientLoad(pokladna.CStredisko_id.ToString());
			// The address object is created even when the centre has no address ID.
			// `DejAdresuNaJedenRadek` therefore always gets an object, filled or empty.
			adresaStredisko = new cAdresa(Session.Current.ID);
			if (!stredisko.CAdresa_id.IsNull)
				adresaStredisko=(cAdresa)adresaStredisko.ClientLoad(stredisko.CAdresa_id.ToString());

			cMena mena = new cMena(Session.Current.ID);
			mena=(cMena)mena.ClientLoad(pokladna.CMena_id.ToString());

			tisk_pokldadnicni_doklad.Columns.Add("storno");
			tisk_pokldadnicni_doklad.Columns.Add("nazevOrganizace");
			tisk_pokldadnicni_doklad.Columns.Add("cisloDokladu");
			tisk_pokldadnicni_doklad.Columns.Add("cisloPoDokladu");
			tisk_pokldadnicni_doklad.Columns.Add("kodPokladny");
			tisk_pokldadnicni_doklad.Columns.Add("datumVystaveni", typeof(System.DateTime));
			tisk_pokldadnicni_doklad.Columns.Add("datumKnihovani", typeof(System.DateTime));
			tisk_pokldadnicni_doklad.Columns.Add("ucelPlatby");
			tisk_pokldadnicni_doklad.Columns.Add("ucetniObdobi");
			tisk_pokldadnicni_doklad.Columns.Add("druhDokladu");
			tisk_pokldadnicni_doklad.Columns.Add("prilohy");
			tisk_pokldadnicni_doklad.Columns.Add("celkemPenez",typeof(Decimal));
			tisk_pokldadnicni_doklad.Columns.Add("celkemPenezCM",typeof(Decimal));
			tisk_pokldadnicni_doklad.Columns.Add("celkemPenezSlovy");
			tisk_pokldadnicni_doklad.Columns.Add("mena");
			tisk_pokldadnicni_doklad.Columns.Add("vystavil");
			tisk_pokldadnicni_doklad.Columns.Add("vystavilCislo");
			tisk_pokldadnicni_doklad.Columns.Add("prijem", typeof(bool));
			tisk_pokldadnicni_doklad.Columns.Add("kopie");
			tisk_pokldadnicni_doklad.Columns.Add("nazevFirmy");
			tisk_pokldadnicni_doklad.Columns.Add("osobniCislo");
			tisk_pokldadnicni_doklad.Columns.Add("ICO");
			tisk_pokldadnicni_doklad.Columns.Add("DIC");
			tisk_pokldadnicni_doklad.Columns.Add("ulice");
			tisk_pokldadnicni_doklad.Columns.Add("mesto");
			tisk_pokldadnicni_doklad.Columns.Add("PSC");
			tisk_pokldadnicni_doklad.Columns.Add("strediskoMestoUlice");
            tisk_pokldadnicni_doklad.Columns.Add("jednoduchyFormular", typeof(bool));

			DataRow tmpRow = tisk_pokldadnicni_doklad.NewRow();

            tmpRow["jednoduchyFormular"] = jednoduchyFormular;

            tmpRow["storno"] = "";
			// The prefix is set only when the document's storno reference points to the document
			// itself.
			if (!doklad.CPKDoklad_id_storno.IsNull && doklad.ID == doklad.CPKDoklad_id_storno.ToString())
			{
				tmpRow["storno"] = "STORNO - ";
			}

			tmpRow["nazevOrganizace"] = pokladna.NazevOrganizace.ToString();
			tmpRow["strediskoMestoUlice"] = DejAdresuNaJedenRadek(adresaStredisko);
			tmpRow["cisloDokladu"] = doklad.CisloDokladu.Value;
			tmpRow["cisloPoDokladu"] = doklad.CisloPoDokladu.Value;
			// Emptying a null description makes the code print as, for example, "01 ()" rather
			// than failing on a null value.
			if (pokladna.PopisPokladny.IsNull)
				pokladna.PopisPokladny="";
			tmpRow["kodPokladny"] = pokladna.KodPokladny.Value + " ("+pokladna.PopisPokladny.ToString()+")";
			tmpRow["datumVystaveni"] = doklad.DatumVystaveni.Value;
			tmpRow["datumKnihovani"] = doklad.DatumKnihovani.Value;
			tmpRow["ucelPlatby"] = doklad.UcelPlatby.Value;
			tmpRow["ucetniObdobi"] = obdobiDoklad.Obdobi.ToString();				
			// The kind description is appended after ", " only when it is present. Otherwise the
			// column holds just the code.
			tmpRow["druhDokladu"] = druhDokladu.KodDruhu.ToString()+(!druhDokladu.PopisDruhu.IsNull?", "+druhDokladu.PopisDruhu.ToString():"");

			Decimal CastkaCelkem=0;
			Decimal CastkaCelkemCM=0;
			// If the first `ToDecimal` throws, both totals stay 0. If only the second throws,
			// `CastkaCelkem` keeps its value and `CastkaCelkemCM` stays 0.
			try
			{
				CastkaCelkem = doklad.CastkaCelkem.ToDecimal();
				CastkaCelkemCM = doklad.CastkaCelkemCM.ToDecimal();
			}
			catch (InvalidOperationException) {}

			tmpRow["celkemPenez"] = CastkaCelkem;
			tmpRow["celkemPenezCM"] = CastkaCelkemCM;
			tmpRow["mena"] = mena.Kod;
			if (mena.Kod == "CZK")
				tmpRow["mena"] = "Kč";
			// The amount in words is taken from the CM total, not from "celkemPenez".
			tmpRow["celkemPenezSlovy"] = UserFunction.PrevedCisloNaString(CastkaCelkemCM);
			tmpRow["vystavil"] = uzivatel.Login.ToString();
			if (uzivatelZaServer != null)
				tmpRow["vystavil"] = tmpRow["vystavil"].ToString()+" ("+uzivatelZaServer.TitulPrijmeniJmenoTitul+") ";
			tmpRow["vystavilCislo"] = uzivatel.OsobniCislo.ToString();
			// The row counts as income only when the kind type code is exactly "P".
			tmpRow["prijem"] = (druhDokladu.TypDruhu.ToString()=="P");
			tmpRow["prilohy"] = doklad.Tisk_prilohy.ToString();
			tmpRow["kopie"] = kopie;
			// An employee on the document takes priority: the row gets the employee's name and
			// personal number, and the address, ICO and DIC columns stay unset.
			if (!doklad.CZamestnanec_id.IsNull)
			{
				cZamestnanec vnitrniPlatba = new cZamestnanec(Session.Current.ID);
				vnitrniPlatba=(cZamestnanec)vnitrniPlatba.ClientLoad(doklad.CZamestnanec_id.ToString());
				tmpRow["nazevFirmy"] = vnitrniPlatba.TitulPrijmeniJmenoTitul;
				tmpRow["osobniCislo"] = vnitrniPlatba.OsobniCislo.ToString();
			}
			else
			{
				if (adresa == null)
				{
					adresa = new cAdresa(Session.Current.ID);
					
					// The address is searched by the document ID with the object name
					// "cPKPokladna". Only the first matching row is used. With no match, `adresa`
					// stays a fresh empty object.
					System.Collections.Hashtable where = new System.Collections.Hashtable();
					where.Add("cObject_id", doklad.ID);
					where.Add("cObject_name", "cPKPokladna");
					DataTable adr = cBaseDataCommunication.VratTabulkuZSQL("cAdresa", Session.Current.ID, null, where);
					if (adr.Rows.Count > 0)
					{
						adresa=(cAdresa)adresa.ClientLoad(adr.Rows[0]["id"].ToString());
					}
					where.Clear();
					where=null;
				}

				// The slash appears only when both numbers exist. For example, "Dlouhá 12/3", or
				// just "Dlouhá 12" when the orientation number is missing.
				string lomitko = "";
				if (!adresa.CisloDomovni.IsNull && !adresa.CisloOrientacni.IsNull)
					lomitko = "/";

				tmpRow["ulice"] = adresa.Ulice.ToString()+" "+adresa.CisloDomovni.ToString()+lomitko+adresa.CisloOrientacni.ToString();
				tmpRow["mesto"] = adresa.Obec.ToString();
				tmpRow["PSC"] = adresa.Psc.ToString();

				// A company name overrides the person's name when both are filled in, and it also
				// brings ICO and DIC.
				if (!doklad.Tisk_jmenoPrijmeni.IsNull)
					tmpRow["nazevFirmy"] = doklad.Tisk_jmenoPrijmeni.ToString();
				if (!doklad.Tisk_nazevFirmy.IsNull)
				{
					tmpRow["nazevFirmy"] = doklad.Tisk_nazevFirmy.ToString();
					tmpRow["ICO"] = doklad.Tisk_ICO.ToString();
					tmpRow["DIC"] = doklad.Tisk_DIC.ToString();
				}
			}
			tisk_pokldadnicni_doklad.Rows.Add(tmpRow);
			if (dva)
			{
				// A row that already belongs to the table cannot be added again, so a new row is
				// filled column by column from the first.
				DataRow pomD = tisk_pokldadnicni_doklad.NewRow();
				for (int j=0; j<tisk_pokldadnicni_doklad.Columns.Count; j++)
					pomD[j]=tmpRow[j];
				tisk_pokldadnicni_doklad.Rows.Add(pomD);
			}
			return tisk_pokldadnicni_doklad;
		}

		/// <summary>
		/// Saves inserted and deleted rows for the link between operations and document kinds by
		/// passing them straight to the proxy.
		/// </summary>
		public static void UlozG2GPKOperacePKDokladDruh(DataTable inserted, DataTable deleted, DBGuid sessionID)
		{
			cPKOperacePKDokladDruhSingl_Proxy.UlozG2G_2(inserted, deleted, sessionID);
		}


        /// <summary>
        /// Produces "PSC, Obec, Ulice 12/3". The space after the street stays even when neither
        /// number is present.
        /// </summary>
        private static string DejAdresuNaJedenRadek(cAdresa _cAdresa)
        {
            string adr = "";

            adr = _cAdresa.Psc.ToString() + ", " + _cAdresa.Obec.ToString() + ", " + _cAdresa.Ulice.ToString() + " ";
            if (!_cAdresa.CisloDomovni.IsNull)
                adr += _cAdresa.CisloDomovni.ToString();
            
            if (!_cAdresa.CisloDomovni.IsNull && !_cAdresa.CisloOrientacni.IsNull)
                adr += "/";
            
            if (!_cAdresa.CisloOrientacni.IsNull)
                adr += _cAdresa.CisloOrientacni.ToString();

            return adr;
        }
	}
}
