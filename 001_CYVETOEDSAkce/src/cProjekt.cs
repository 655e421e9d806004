/*
 * Declares the project's column fields as framework DB value types and exposes each one through a
 * property that checks access by column name. A read without permission returns the type's
 * AccessDeny value instead of the field. A write without permission is ignored without error. The
 * server-side code of this class reads and assigns the fields directly, so loading and saving
 * bypass these checks, while callers using the properties do not. Ptyp and LastVersion have
 * getters only and are filled only by DataDoBussines, and CisloEDS is the only setter that checks
 * its value.
 */
using System;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS.Akce;

namespace CYVETO.EDS.Akce
{
  #region DataAccess cProjekt

  [Serializable]
  public partial class cProjekt : cIsprofinAkceCommunication
  {
    #region Variables
    /// <summary>
    /// Copied to the participant on every link and used as the default for trankap_ID when that
    /// field is empty at save time.
    /// </summary>
    private DBGuid kodyka_ID;
    private DBString typ;
    private DBGuid eKodyPrioritaProjektu_ID;
    private DBGuid eKodyFunkceStatu1u_ID;
    private DBGuid eKodyFunkceStatu_ID;
    private DBGuid eKodyCinnosti_ID;
    /// <summary>
    /// Written to the row only when it is non-null, and its changes are dropped from the stored
    /// history.
    /// </summary>
    private DBString cisloZadosti;
    private DBString cisloEDS;
    private DBString strukturalniFond;
    /// <summary>
    /// Defaulted from VratRok; the start, end and both indicator years take the same value.
    /// </summary>
    private DBInt rok;
    private DBString priorita;
    private DBString prioritaII;
    /// <summary>
    /// Replaced by Kodyka_ID in DataDoDT only when it is empty; a value set beforehand is kept.
    /// </summary>
    private DBGuid trankap_ID;
    private DBGuid tranStredisko_ID;
    private DBString nazev;
    private DBString typDokumentu;
    private DBString ulice;
    private DBString cisloEvidencni;
    private DBString cisloPopisne;
    private DBString cisloOrientacni;
    private DBString obec;
    private DBString dorucovaciPosta;
    private DBGuid eKodyUzemi_ID;
    private DBString linie;
    private DBString psc;
    private DBGuid cStat_id;
    private DBString formaDotace;
    private DBGuid eKodyOdvetvoveTrideni_ID;
    private DBDateTime datumVypracovani;
    /// <summary>
    /// Overwritten with the server time by the defaults and on every DataDoDT call, so a value set
    /// beforehand is lost on save. Its history item is dropped as well.
    /// </summary>
    private DBDateTime datumZapisu;
    private DBString vypracoval;
    private DBString vstupNaZaklade;
    private DBString individualni;
    private DBGuid eKodySKP_ID;
    private DBInt vychoziRokIndikatoru;
    private DBInt cilovyRokIndikatoru;
    private DBGuid cStredisko_ID;
    private DBGuid cMena_id;
    /// <summary>
    /// The four kurz fields all default to 1.
    /// </summary>
    private DBDecimal kurzPrijeti;
    private DBDecimal kurzPrislibu;
    private DBDecimal kurzRozhodnuti;
    private DBDecimal kurzVyhodnoceni;
    private DBString dispBilance;
    private DBString deMinimis;
    private DBGuid eKodyTypuProjektu_ID;
    private DBInt zacatek;
    private DBInt konec;
    private DBString projektEDS;
    private DBGuid zamklUzivatel_ID;
    private DBString evidCis;
    private DBGuid rezervaUni1;
    private DBGuid rezervaUni2;
    private DBString rezerva1;
    private DBString rezerva2;
    /// <summary>
    /// Link to the participant record. ProvazatSUcastnikem fills it only while it is null, and
    /// ServerLoadKomplet loads the participant only when it is set.
    /// </summary>
    private DBGuid eProjektUcastnik_ID;
    private DBGuid kamarad_ID;
    private DBGuid eNavrhRozpoctu_ID;
    private DBString stav;
    /// <summary>
    /// Read from the row but never written back. The column is read-only in the dataset, and the
    /// property has no setter.
    /// </summary>
    private DBString ptyp;
    /// <summary>
    /// Loaded from the row only; DataDoDT does not write it back.
    /// </summary>
    private DBInt lastVersion;
    #endregion

    #region Property
		/// <summary>
		/// Pattern for every property below: the getter returns the field only when IsAccessRead
		/// allows the column name, and otherwise returns DBGuid.AccessDeny. The setter assigns only
		/// when IsAccessWrite allows it. Server code reads this property when defaulting
		/// trankap_ID, so a denied read yields AccessDeny there.
		/// </summary>
		public CYVETO.CYVETOFramework.DBGuid Kodyka_ID
		{
			get { return IsAccessRead("kodyka_ID") ? kodyka_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("kodyka_ID")) kodyka_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBString Typ
		{
			get { return IsAccessRead("typ") ? typ : DBString.AccessDeny; }
			set { if (IsAccessWrite("typ")) typ = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid EKodyPrioritaProjektu_ID
		{
			get { return IsAccessRead("eKodyPrioritaProjektu_ID") ? eKodyPrioritaProjektu_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eKodyPrioritaProjektu_ID")) eKodyPrioritaProjektu_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid EKodyFunkceStatu1u_ID
		{
			get { return IsAccessRead("eKodyFunkceStatu1u_ID") ? eKodyFunkceStatu1u_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eKodyFunkceStatu1u_ID")) eKodyFunkceStatu1u_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid EKodyFunkceStatu_ID
		{
			get { return IsAccessRead("eKodyFunkceStatu_ID") ? eKodyFunkceStatu_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eKodyFunkceStatu_ID")) eKodyFunkceStatu_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid EKodyCinnosti_ID
		{
			get { return IsAccessRead("eKodyCinnosti_ID") ? eKodyCinnosti_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eKodyCinnosti_ID")) eKodyCinnosti_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBString CisloZadosti
		{
			get { return IsAccessRead("cisloZadosti") ? cisloZadosti : DBString.AccessDeny; }
			set { if (IsAccessWrite("cisloZadosti")) cisloZadosti = value; }
		}
		public CYVETO.CYVETOFramework.DBString CisloEDS
		{
			get { return IsAccessRead("cisloEDS") ? cisloEDS : DBString.AccessDeny; }
			// Accepts only values of length 13. Any other length sets the field to null instead of
			// keeping the old value, so a 12-character value clears the field. The else belongs to
			// the length check, so without write access nothing changes.
			set { if (IsAccessWrite("cisloEDS")) if(value.Length==13){ cisloEDS = value; } else { cisloEDS=null;}; }
		}
		public CYVETO.CYVETOFramework.DBString StrukturalniFond
		{
			get { return IsAccessRead("strukturalniFond") ? strukturalniFond : DBString.AccessDeny; }
			set { if (IsAccessWrite("strukturalniFond")) strukturalniFond = value; }
		}
		public CYVETO.CYVETOFramework.DBInt Rok
		{
			get { return IsAccessRead("rok") ? rok : DBInt.AccessDeny; }
			set { if (IsAccessWrite("rok")) rok = value; }
		}
		public CYVETO.CYVETOFramework.DBString Priorita
		{
			get { return IsAccessRead("priorita") ? priorita : DBString.AccessDeny; }
			set { if (IsAccessWrite("priorita")) priorita = value; }
		}
		public CYVETO.CYVETOFramework.DBString PrioritaII
		{
			get { return IsAccessRead("prioritaII") ? prioritaII : DBString.AccessDeny; }
			set { if (IsAccessWrite("prioritaII")) prioritaII = value; }
		}
		/// <summary>
		/// A value set here survives saving; only an empty field is replaced by Kodyka_ID.
		/// </summary>
		public CYVETO.CYVETOFramework.DBGuid Trankap_ID
		{
			get { return IsAccessRead("trankap_ID") ? trankap_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("trankap_ID")) trankap_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid TranStredisko_ID
		{
			get { return IsAccessRead("tranStredisko_ID") ? tranStredisko_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("tranStredisko_ID")) tranStredisko_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBString Nazev
		{
			get { return IsAccessRead("nazev") ? nazev : DBString.AccessDeny; }
			set { if (IsAccessWrite("nazev")) nazev = value; }
		}
		/// <summary>
		/// Defaulted to "N", and its changes are excluded from the stored history.
		/// </summary>
		public CYVETO.CYVETOFramework.DBString TypDokumentu
		{
			get { return IsAccessRead("typDokumentu") ? typDokumentu : DBString.AccessDeny; }
			set { if (IsAccessWrite("typDokumentu")) typDokumentu = value; }
		}
		public CYVETO.CYVETOFramework.DBString Ulice
		{
			get { return IsAccessRead("ulice") ? ulice : DBString.AccessDeny; }
			set { if (IsAccessWrite("ulice")) ulice = value; }
		}
		public CYVETO.CYVETOFramework.DBString CisloEvidencni
		{
			get { return IsAccessRead("cisloEvidencni") ? cisloEvidencni : DBString.AccessDeny; }
			set { if (IsAccessWrite("cisloEvidencni")) cisloEvidencni = value; }
		}
		public CYVETO.CYVETOFramework.DBString CisloPopisne
		{
			get { return IsAccessRead("cisloPopisne") ? cisloPopisne : DBString.AccessDeny; }
			set { if (IsAccessWrite("cisloPopisne")) cisloPopisne = value; }
		}
		public CYVETO.CYVETOFramework.DBString CisloOrientacni
		{
			get { return IsAccessRead("cisloOrientacni") ? cisloOrientacni : DBString.AccessDeny; }
			set { if (IsAccessWrite("cisloOrientacni")) cisloOrientacni = value; }
		}
		public CYVETO.CYVETOFramework.DBString Obec
		{
			get { return IsAccessRead("obec") ? obec : DBString.AccessDeny; }
			set { if (IsAccessWrite("obec")) obec = value; }
		}
		public CYVETO.CYVETOFramework.DBString DorucovaciPosta
		{
			get { return IsAccessRead("dorucovaciPosta") ? dorucovaciPosta : DBString.AccessDeny; }
			set { if (IsAccessWrite("dorucovaciPosta")) dorucovaciPosta = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid EKodyUzemi_ID
		{
			get { return IsAccessRead("eKodyUzemi_ID") ? eKodyUzemi_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eKodyUzemi_ID")) eKodyUzemi_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBString Linie
		{
			get { return IsAccessRead("linie") ? linie : DBString.AccessDeny; }
			set { if (IsAccessWrite("linie")) linie = value; }
		}
		public CYVETO.CYVETOFramework.DBString Psc
		{
			get { return IsAccessRead("psc") ? psc : DBString.AccessDeny; }
			set { if (IsAccessWrite("psc")) psc = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid CStat_id
		{
			get { return IsAccessRead("cStat_id") ? cStat_id : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("cStat_id")) cStat_id = value; }
		}
		public CYVETO.CYVETOFramework.DBString FormaDotace
		{
			get { return IsAccessRead("formaDotace") ? formaDotace : DBString.AccessDeny; }
			set { if (IsAccessWrite("formaDotace")) formaDotace = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid EKodyOdvetvoveTrideni_ID
		{
			get { return IsAccessRead("eKodyOdvetvoveTrideni_ID") ? eKodyOdvetvoveTrideni_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eKodyOdvetvoveTrideni_ID")) eKodyOdvetvoveTrideni_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBDateTime DatumVypracovani
		{
			get { return IsAccessRead("datumVypracovani") ? datumVypracovani : DBDateTime.AccessDeny; }
			set { if (IsAccessWrite("datumVypracovani")) datumVypracovani = value; }
		}
		public CYVETO.CYVETOFramework.DBDateTime DatumZapisu
		{
			get { return IsAccessRead("datumZapisu") ? datumZapisu : DBDateTime.AccessDeny; }
			set { if (IsAccessWrite("datumZapisu")) datumZapisu = value; }
		}
		/// <summary>
		/// Defaulted to the domain and user name of the process account.
		/// </summary>
		public CYVETO.CYVETOFramework.DBString Vypracoval
		{
			get { return IsAccessRead("vypracoval") ? vypracoval : DBString.AccessDeny; }
			set { if (IsAccessWrite("vypracoval")) vypracoval = value; }
		}
		public CYVETO.CYVETOFramework.DBString VstupNaZaklade
		{
			get { return IsAccessRead("vstupNaZaklade") ? vstupNaZaklade : DBString.AccessDeny; }
			set { if (IsAccessWrite("vstupNaZaklade")) vstupNaZaklade = value; }
		}
		public CYVETO.CYVETOFramework.DBString Individualni
		{
			get { return IsAccessRead("individualni") ? individualni : DBString.AccessDeny; }
			set { if (IsAccessWrite("individualni")) individualni = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid EKodySKP_ID
		{
			get { return IsAccessRead("eKodySKP_ID") ? eKodySKP_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eKodySKP_ID")) eKodySKP_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBInt VychoziRokIndikatoru
		{
			get { return IsAccessRead("vychoziRokIndikatoru") ? vychoziRokIndikatoru : DBInt.AccessDeny; }
			set { if (IsAccessWrite("vychoziRokIndikatoru")) vychoziRokIndikatoru = value; }
		}
		public CYVETO.CYVETOFramework.DBInt CilovyRokIndikatoru
		{
			get { return IsAccessRead("cilovyRokIndikatoru") ? cilovyRokIndikatoru : DBInt.AccessDeny; }
			set { if (IsAccessWrite("cilovyRokIndikatoru")) cilovyRokIndikatoru = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid CStredisko_ID
		{
			get { return IsAccessRead("cStredisko_ID") ? cStredisko_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("cStredisko_ID")) cStredisko_ID = value; }
		}
    /// <summary>
    /// The property name differs from its column: access is checked for "cMena_id", and DataDoDT
    /// writes the "cMena_id" column. The value defaults to VratDefaultMena.
    /// </summary>
    public CYVETO.CYVETOFramework.DBGuid EMena_id
		{
			get { return IsAccessRead("cMena_id") ? cMena_id : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("cMena_id")) cMena_id = value; }
		}
		public CYVETO.CYVETOFramework.DBDecimal KurzPrijeti
		{
			get { return IsAccessRead("kurzPrijeti") ? kurzPrijeti : DBDecimal.AccessDeny; }
			set { if (IsAccessWrite("kurzPrijeti")) kurzPrijeti = value; }
		}
		public CYVETO.CYVETOFramework.DBDecimal KurzPrislibu
		{
			get { return IsAccessRead("kurzPrislibu") ? kurzPrislibu : DBDecimal.AccessDeny; }
			set { if (IsAccessWrite("kurzPrislibu")) kurzPrislibu = value; }
		}
		public CYVETO.CYVETOFramework.DBDecimal KurzRozhodnuti
		{
			get { return IsAccessRead("kurzRozhodnuti") ? kurzRozhodnuti : DBDecimal.AccessDeny; }
			set { if (IsAccessWrite("kurzRozhodnuti")) kurzRozhodnuti = value; }
		}
		public CYVETO.CYVETOFramework.DBDecimal KurzVyhodnoceni
		{
			get { return IsAccessRead("kurzVyhodnoceni") ? kurzVyhodnoceni : DBDecimal.AccessDeny; }
			set { if (IsAccessWrite("kurzVyhodnoceni")) kurzVyhodnoceni = value; }
		}
		public CYVETO.CYVETOFramework.DBString DispBilance
		{
			get { return IsAccessRead("dispBilance") ? dispBilance : DBString.AccessDeny; }
			set { if (IsAccessWrite("dispBilance")) dispBilance = value; }
		}
		public CYVETO.CYVETOFramework.DBString DeMinimis
		{
			get { return IsAccessRead("deMinimis") ? deMinimis : DBString.AccessDeny; }
			set { if (IsAccessWrite("deMinimis")) deMinimis = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid EKodyTypuProjektu_ID
		{
			get { return IsAccessRead("eKodyTypuProjektu_ID") ? eKodyTypuProjektu_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eKodyTypuProjektu_ID")) eKodyTypuProjektu_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBInt Zacatek
		{
			get { return IsAccessRead("zacatek") ? zacatek : DBInt.AccessDeny; }
			set { if (IsAccessWrite("zacatek")) zacatek = value; }
		}
		public CYVETO.CYVETOFramework.DBInt Konec
		{
			get { return IsAccessRead("konec") ? konec : DBInt.AccessDeny; }
			set { if (IsAccessWrite("konec")) konec = value; }
		}
		/// <summary>
		/// Defaulted to "E" and written on every save.
		/// </summary>
		public CYVETO.CYVETOFramework.DBString ProjektEDS
		{
			get { return IsAccessRead("projektEDS") ? projektEDS : DBString.AccessDeny; }
			set { if (IsAccessWrite("projektEDS")) projektEDS = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid ZamklUzivatel_ID
		{
			get { return IsAccessRead("zamklUzivatel_ID") ? zamklUzivatel_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("zamklUzivatel_ID")) zamklUzivatel_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBString EvidCis
		{
			get { return IsAccessRead("evidCis") ? evidCis : DBString.AccessDeny; }
			set { if (IsAccessWrite("evidCis")) evidCis = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid RezervaUni1
		{
			get { return IsAccessRead("rezervaUni1") ? rezervaUni1 : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("rezervaUni1")) rezervaUni1 = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid RezervaUni2
		{
			get { return IsAccessRead("rezervaUni2") ? rezervaUni2 : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("rezervaUni2")) rezervaUni2 = value; }
		}
		public CYVETO.CYVETOFramework.DBString Rezerva1
		{
			get { return IsAccessRead("rezerva1") ? rezerva1 : DBString.AccessDeny; }
			set { if (IsAccessWrite("rezerva1")) rezerva1 = value; }
		}
		public CYVETO.CYVETOFramework.DBString Rezerva2
		{
			get { return IsAccessRead("rezerva2") ? rezerva2 : DBString.AccessDeny; }
			set { if (IsAccessWrite("rezerva2")) rezerva2 = value; }
		}
		/// <summary>
		/// Setting this before a save keeps ProvazatSUcastnikem from replacing it with the
		/// participant's ID, and ServerLoadKomplet uses it to load the participant.
		/// </summary>
		public CYVETO.CYVETOFramework.DBGuid EProjektUcastnik_ID
		{
			get { return IsAccessRead("eProjektUcastnik_ID") ? eProjektUcastnik_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eProjektUcastnik_ID")) eProjektUcastnik_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid Kamarad_ID
		{
			get { return IsAccessRead("kamarad_ID") ? kamarad_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("kamarad_ID")) kamarad_ID = value; }
		}
		public CYVETO.CYVETOFramework.DBGuid ENavrhRozpoctu_ID
		{
			get { return IsAccessRead("eNavrhRozpoctu_ID") ? eNavrhRozpoctu_ID : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eNavrhRozpoctu_ID")) eNavrhRozpoctu_ID = value; }
		}
		/// <summary>
		/// Defaulted to "N" and written on every save.
		/// </summary>
		public CYVETO.CYVETOFramework.DBString Stav
		{
			get { return IsAccessRead("stav") ? stav : DBString.AccessDeny; }
			set { if (IsAccessWrite("stav")) stav = value; }
		}
		/// <summary>
		/// Getter only; the value comes from DataDoBussines and is protected by the read-only
		/// column.
		/// </summary>
		public CYVETO.CYVETOFramework.DBString Ptyp
		{
			get { return IsAccessRead("ptyp") ? ptyp : DBString.AccessDeny; }
		}
    /// <summary>
    /// Getter only, like Ptyp; lastVersion is loaded but never written back to the row.
    /// </summary>
    public CYVETO.CYVETOFramework.DBInt LastVersion
    {
      get { return IsAccessRead("lastVersion") ? lastVersion : DBInt.AccessDeny; }
    }
        #endregion
    }
  #endregion
}
