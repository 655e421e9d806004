/*
 * Holds one participant record of the _eProjektUcastnik object as typed fields and moves it
 * between the database, caller-supplied DataTables and the object itself. DataDoBussines reads row
 * 0 of a table into the fields and DataDoDT writes the fields back into row 0. ServerLoad,
 * NastavPropertyDleSouboru, GetDataProUlozeniDoSouboru and ServerSave all go through that pair, so
 * a column added to one must be added to the other. After a save of a record with no project ID,
 * the cached version number for _eProjektUcastnik is changed. Every public property checks read or
 * write access by field name.
 */
using System;
using CYVETO.EDS.Base;
using System.Data;


namespace CYVETO.EDS.Akce
{
    [Serializable]
    public class cProjektUcastnik : cIsprofinAkceCommunication
    {

        /// <summary>
        /// Parameterless constructor; no ID is passed to the base.
        /// </summary>
        public cProjektUcastnik( ) { }

        public cProjektUcastnik( CYVETOFramework.DBGuid sId ) : base( sId ) { }

        public override string SQLObjectName { get { return "_eProjektUcastnik"; } }


        /// <summary>
        /// Returns vzor filled from the current fields. When vzor is null, a copy of the empty
        /// table from FillEmpty is used, so the schema follows the SQL object. A table passed in
        /// must already have a row 0 and every column DataDoDT writes, or the indexers throw.
        /// </summary>
        public DataTable GetDataProUlozeniDoSouboru( DataTable vzor )
        {
            if ( vzor == null )
            {
                DataSet ds = FillEmpty( );
                // Copy takes schema and data, so the returned table is detached from ds and later
                // changes to it do not touch ds.
                vzor = ds.Tables [ 0 ].Copy( );
            }
            DataDoDT( vzor );
            // The table is renamed to the SQL object name even when the caller supplied it, so its
            // original name is lost.
            vzor.TableName = SQLObjectName;
            return vzor;
        }

        /// <summary>
        /// Loads the fields from row 0 of a caller-supplied table. The table needs every column
        /// DataDoBussines reads, including ID, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public void NastavPropertyDleSouboru( DataTable data )
        {
            DataDoBussines( data );
        }

        public override void ServerLoad( string Guid )
        {
            datumZapisu = ( CYVETOFramework.DBDateTime ) CYVETOFramework.Enviroment.ServerInfo.Now;
            // Unlike the one-row check in cPoznamka, there is no row-count check here. An empty
            // result throws IndexOutOfRangeException at Rows[0] inside DataDoBussines.
            DataSet data = LoadDataset( Guid );
            DataDoBussines( data.Tables [ 0 ] );
        }

        /// <summary>
        /// Copies row 0 column by column into the fields; any further rows are ignored. Each value
        /// goes through ToString, so DBNull becomes an empty string and the explicit casts to
        /// DBString, DBGuid and DBDateTime do the conversion. Column and field names differ only in
        /// case for IC, DIC and ICZahranici, which feed iC, dIC and iCZahranici.
        /// </summary>
        private void DataDoBussines( DataTable data )
        {

            obchodniJmeno = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "obchodniJmeno" ].ToString();
            eKodyPravniForma_ID = ( CYVETOFramework.DBGuid ) data.Rows [ 0 ] [ "eKodyPravniForma_ID" ].ToString();
            ulice = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "ulice" ].ToString();
            cisloEvidencni = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "cisloEvidencni" ].ToString();
            cisloPopisne = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "cisloPopisne" ].ToString();
            cisloOrientacni = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "cisloOrientacni" ].ToString();
            psc = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "psc" ].ToString();
            obec = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "obec" ].ToString();
            dorucovaciPosta = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "dorucovaciPosta" ].ToString();
            eKodyUzemi_ID = ( CYVETOFramework.DBGuid ) data.Rows [ 0 ] [ "eKodyUzemi_ID" ].ToString();
            cStat_id = ( CYVETOFramework.DBGuid ) data.Rows [ 0 ] [ "cStat_id" ].ToString();
            iC = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "IC" ].ToString();
            dIC = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "DIC" ].ToString();
            iCZahranici = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "ICZahranici" ].ToString();
            rodneCislo = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "rodneCislo" ].ToString();
            prijmeni = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "prijmeni" ].ToString();
            jmeno = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "jmeno" ].ToString();
            titulPred = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "titulPred" ].ToString();
            titulZa = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "titulZa" ].ToString();
            cStredisko_ID = ( CYVETOFramework.DBGuid ) data.Rows [ 0 ] [ "cStredisko_ID" ].ToString();
            ucet = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "ucet" ].ToString();
            kodBanky = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "kodBanky" ].ToString();
            iban = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "iban" ].ToString();
            swift = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "swift" ].ToString();
            kontakt = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "kontakt" ].ToString();
            kontaktTelefon = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "kontaktTelefon" ].ToString();
            kontaktFax = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "kontaktFax" ].ToString();
            kontaktEmail = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "kontaktEmail" ].ToString();
            statutar = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "statutar" ].ToString();
            statutarFunkce = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "statutarFunkce" ].ToString();
            statutarTelefon = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "statutarTelefon" ].ToString();
            statutarFax = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "statutarFax" ].ToString();
            statutarEmail = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "statutarEmail" ].ToString();
            // datumZapisu is replaced by the row's value here, so after ServerLoad it holds the
            // stored date rather than the server time set just before the load.
            datumZapisu = ( CYVETOFramework.DBDateTime ) data.Rows [ 0 ] [ "datumZapisu" ].ToString();
            eProjekt_ID = ( CYVETOFramework.DBGuid ) data.Rows [ 0 ] [ "eProjekt_ID" ].ToString();
            kodyka_id = ( CYVETOFramework.DBGuid ) data.Rows [ 0 ] [ "kodyka_id" ].ToString();
            rezervaUni1 = ( CYVETOFramework.DBGuid ) data.Rows [ 0 ] [ "rezervaUni1" ].ToString();
            rezervaUni2 = ( CYVETOFramework.DBGuid ) data.Rows [ 0 ] [ "rezervaUni2" ].ToString();
            rezerva1 = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "rezerva1" ].ToString();
            rezerva2 = ( CYVETOFramework.DBString ) data.Rows [ 0 ] [ "rezerva2" ].ToString();
            // ID is taken from the table too, so importing a table through
            // NastavPropertyDleSouboru gives this object the identity stored in that table.
            ID = data.Rows [ 0 ] [ "ID" ].ToString();
            kamarad_ID = ( CYVETOFramework.DBGuid ) data.Rows [ 0 ] [ "kamarad_ID" ].ToString();
        }

        /// <summary>
        /// Mirror of DataDoBussines that writes each field's Value into row 0 of dt. It covers the
        /// same columns except ID, which stays as FillEmpty or LoadDataset produced it. The table
        /// must have at least one row, or Rows[0] throws.
        /// </summary>
        private void DataDoDT( DataTable dt )
        {
            DataRow dr = dt.Rows [ 0 ];
            dr [ "obchodniJmeno" ] = obchodniJmeno.Value;
            dr [ "eKodyPravniForma_ID" ] = eKodyPravniForma_ID.Value;
            dr [ "ulice" ] = ulice.Value;
            dr [ "cisloEvidencni" ] = cisloEvidencni.Value;
            dr [ "cisloPopisne" ] = cisloPopisne.Value;
            dr [ "cisloOrientacni" ] = cisloOrientacni.Value;
            dr [ "psc" ] = psc.Value;
            dr [ "obec" ] = obec.Value;
            dr [ "dorucovaciPosta" ] = dorucovaciPosta.Value;
            dr [ "eKodyUzemi_ID" ] = eKodyUzemi_ID.Value;
            dr [ "cStat_id" ] = cStat_id.Value;
            dr [ "IC" ] = iC.Value;
            dr [ "DIC" ] = dIC.Value;
            dr [ "ICZahranici" ] = iCZahranici.Value;
            dr [ "rodneCislo" ] = rodneCislo.Value;
            dr [ "prijmeni" ] = prijmeni.Value;
            dr [ "jmeno" ] = jmeno.Value;
            dr [ "titulPred" ] = titulPred.Value;
            dr [ "titulZa" ] = titulZa.Value;
            dr [ "cStredisko_ID" ] = cStredisko_ID.Value;
            dr [ "ucet" ] = ucet.Value;
            dr [ "kodBanky" ] = kodBanky.Value;
            dr [ "iban" ] = iban.Value;
            dr [ "swift" ] = swift.Value;
            dr [ "kontakt" ] = kontakt.Value;
            dr [ "kontaktTelefon" ] = kontaktTelefon.Value;
            dr [ "kontaktFax" ] = kontaktFax.Value;
            dr [ "kontaktEmail" ] = kontaktEmail.Value;
            dr [ "statutar" ] = statutar.Value;
            dr [ "statutarFunkce" ] = statutarFunkce.Value;
            dr [ "statutarTelefon" ] = statutarTelefon.Value;
            dr [ "statutarFax" ] = statutarFax.Value;
            dr [ "statutarEmail" ] = statutarEmail.Value;
            dr [ "datumZapisu" ] = datumZapisu.Value;
            dr [ "eProjekt_ID" ] = eProjekt_ID.Value;
            dr [ "kodyka_id" ] = kodyka_id.Value;
            dr [ "rezervaUni1" ] = rezervaUni1.Value;
            dr [ "rezervaUni2" ] = rezervaUni2.Value;
            dr [ "rezerva1" ] = rezerva1.Value;
            dr [ "rezerva2" ] = rezerva2.Value;
            dr [ "kamarad_ID" ] = kamarad_ID.Value;
        }


        /// <summary>
        /// The parameterless override saves with ulozVsechno false, which builds the row from
        /// FillEmpty.
        /// </summary>
        public override void ServerSave( )
        {
            ServerSave( false );
        }

        /// <summary>
        /// With ulozVsechno false, the fields go into a fresh row from FillEmpty. With true, the
        /// stored row for this ID is loaded first, so any stored columns that DataDoDT does not
        /// write keep their values in the saved dataset.
        /// </summary>
        public void ServerSave( bool ulozVsechno )
        {
            CYVETO.Sys.Data.DataSetMain ds = null;
            if ( !ulozVsechno )
                ds = this.FillEmpty( );
            else
                ds = LoadDataset( this.ID );
            // Handles the true branch when LoadDataset finds no row, for example for an ID not yet
            // stored. FillEmpty then supplies row 0 so DataDoDT has somewhere to write. In the
            // false branch this check rests on FillEmpty already having a row.
            if ( ds.Tables [ 0 ].Rows.Count == 0 )
            {
                ds = FillEmpty( );
            }


            // Writing happens only after the dataset is chosen, so the field values always
            // override the loaded or empty values in every column DataDoDT covers.
            DataDoDT( ds.Tables [ 0 ] );
            SaveDataSet( ds );
            // Only a record whose eProjekt_ID is null triggers ZmenVerzi for _eProjektUcastnik.
            // Records tied to a project save without touching that cached version, and the call
            // comes only after SaveDataSet has returned.
            if ( eProjekt_ID.IsNull )
                CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi( "_eProjektUcastnik" );
        }

        protected override void of_DataVychozi( )
        {
            base.of_DataVychozi( );
            // The default country comes from cIsprofinMain.VratDefaultStat for this object's
            // SessionId. Both defaults here are set after base.of_DataVychozi, so the base
            // defaults cannot replace them.
            cStat_id = ( CYVETOFramework.DBGuid ) cIsprofinMain.VratDefaultStat( this.SessionId );
            datumZapisu = ( CYVETOFramework.DBDateTime ) CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now;

        }

        /// <summary>
        /// Before a save, removes the Kodyka_id entry from the change history so that field is not
        /// recorded as a change. RemoveItem is called only when Items is not null. The base
        /// adjustment runs afterwards on the reduced collection and can replace it, since history
        /// is passed by ref.
        /// </summary>
        public override void UpravHistoryPredSave( ref CYVETOFramework.SmallHistoricItemCollection history )
        {
            if ( history.Items != null )
                history.RemoveItem( "Kodyka_id" );
            base.UpravHistoryPredSave( ref history );
        }
        #region 05.11.2005
        /// <summary>
        /// Backing fields, one per column. Their names are the strings the properties pass to the
        /// access checks, and apart from the case of iC, dIC and iCZahranici they match the column
        /// names used by DataDoBussines and DataDoDT.
        /// </summary>
        private CYVETOFramework.DBString obchodniJmeno;
        private CYVETOFramework.DBGuid eKodyPravniForma_ID;
        private CYVETOFramework.DBString ulice;
        private CYVETOFramework.DBString cisloEvidencni;
        private CYVETOFramework.DBString cisloPopisne;
        private CYVETOFramework.DBString cisloOrientacni;
        private CYVETOFramework.DBString psc;
        private CYVETOFramework.DBString obec;
        private CYVETOFramework.DBString dorucovaciPosta;
        private CYVETOFramework.DBGuid eKodyUzemi_ID;
        private CYVETOFramework.DBGuid cStat_id;
        private CYVETOFramework.DBString iC;
        private CYVETOFramework.DBString dIC;
        private CYVETOFramework.DBString iCZahranici;
        private CYVETOFramework.DBString rodneCislo;
        private CYVETOFramework.DBString prijmeni;
        private CYVETOFramework.DBString jmeno;
        private CYVETOFramework.DBString titulPred;
        private CYVETOFramework.DBString titulZa;
        private CYVETOFramework.DBGuid cStredisko_ID;
        private CYVETOFramework.DBString ucet;
        private CYVETOFramework.DBString kodBanky;
        private CYVETOFramework.DBString iban;
        private CYVETOFramework.DBString swift;
        private CYVETOFramework.DBString kontakt;
        private CYVETOFramework.DBString kontaktTelefon;
        private CYVETOFramework.DBString kontaktFax;
        private CYVETOFramework.DBString kontaktEmail;
        private CYVETOFramework.DBString statutar;
        private CYVETOFramework.DBString statutarFunkce;
        private CYVETOFramework.DBString statutarTelefon;
        private CYVETOFramework.DBString statutarFax;
        private CYVETOFramework.DBString statutarEmail;
        private CYVETOFramework.DBDateTime datumZapisu;
        private CYVETOFramework.DBGuid eProjekt_ID;
        private CYVETOFramework.DBGuid kodyka_id;
        private CYVETOFramework.DBGuid rezervaUni1;
        private CYVETOFramework.DBGuid rezervaUni2;
        private CYVETOFramework.DBString rezerva1;
        private CYVETOFramework.DBString rezerva2;
        /// <summary>
        /// platnostOd and platnostDo have properties but are neither read from nor written to any
        /// table in this class, so they exist only in the object and in whatever the base class
        /// does with them.
        /// </summary>
        private CYVETOFramework.DBDateTime platnostOd;
        private CYVETOFramework.DBDateTime platnostDo;
        private CYVETOFramework.DBGuid kamarad_ID;

        /// <summary>
        /// Each property checks access with the field's own name. A denied read returns the type's
        /// AccessDeny value instead of the stored one, and a denied write is ignored silently, so
        /// the field keeps its old value and the caller gets no error.
        /// </summary>
        public CYVETOFramework.DBString ObchodniJmeno { get { return IsAccessRead( "obchodniJmeno" ) ? obchodniJmeno : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "obchodniJmeno" ) ) obchodniJmeno = value; } }
        public CYVETOFramework.DBGuid EKodyPravniForma_ID { get { return IsAccessRead( "eKodyPravniForma_ID" ) ? eKodyPravniForma_ID : CYVETOFramework.DBGuid.AccessDeny; } set { if ( IsAccessWrite( "eKodyPravniForma_ID" ) ) eKodyPravniForma_ID = value; } }
        public CYVETOFramework.DBString Ulice { get { return IsAccessRead( "ulice" ) ? ulice : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "ulice" ) ) ulice = value; } }
        public CYVETOFramework.DBString CisloEvidencni { get { return IsAccessRead( "cisloEvidencni" ) ? cisloEvidencni : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "cisloEvidencni" ) ) cisloEvidencni = value; } }
        public CYVETOFramework.DBString CisloPopisne { get { return IsAccessRead( "cisloPopisne" ) ? cisloPopisne : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "cisloPopisne" ) ) cisloPopisne = value; } }
        public CYVETOFramework.DBString CisloOrientacni { get { return IsAccessRead( "cisloOrientacni" ) ? cisloOrientacni : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "cisloOrientacni" ) ) cisloOrientacni = value; } }
        public CYVETOFramework.DBString Psc { get { return IsAccessRead( "psc" ) ? psc : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "psc" ) ) psc = value; } }
        public CYVETOFramework.DBString Obec { get { return IsAccessRead( "obec" ) ? obec : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "obec" ) ) obec = value; } }
        public CYVETOFramework.DBString DorucovaciPosta { get { return IsAccessRead( "dorucovaciPosta" ) ? dorucovaciPosta : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "dorucovaciPosta" ) ) dorucovaciPosta = value; } }
        public CYVETOFramework.DBGuid EKodyUzemi_ID { get { return IsAccessRead( "eKodyUzemi_ID" ) ? eKodyUzemi_ID : CYVETOFramework.DBGuid.AccessDeny; } set { if ( IsAccessWrite( "eKodyUzemi_ID" ) ) eKodyUzemi_ID = value; } }
        public CYVETOFramework.DBGuid CStat_id { get { return IsAccessRead( "cStat_id" ) ? cStat_id : CYVETOFramework.DBGuid.AccessDeny; } set { if ( IsAccessWrite( "cStat_id" ) ) cStat_id = value; } }
        /// <summary>
        /// The access checks use "iC", "dIC" and "iCZahranici", the field names, not the upper-case
        /// column names IC, DIC and ICZahranici.
        /// </summary>
        public CYVETOFramework.DBString IC { get { return IsAccessRead( "iC" ) ? iC : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "iC" ) ) iC = value; } }
        public CYVETOFramework.DBString DIC { get { return IsAccessRead( "dIC" ) ? dIC : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "dIC" ) ) dIC = value; } }
        public CYVETOFramework.DBString ICZahranici { get { return IsAccessRead( "iCZahranici" ) ? iCZahranici : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "iCZahranici" ) ) iCZahranici = value; } }
        public CYVETOFramework.DBString RodneCislo { get { return IsAccessRead( "rodneCislo" ) ? rodneCislo : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "rodneCislo" ) ) rodneCislo = value; } }
        public CYVETOFramework.DBString Prijmeni { get { return IsAccessRead( "prijmeni" ) ? prijmeni : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "prijmeni" ) ) prijmeni = value; } }
        public CYVETOFramework.DBString Jmeno { get { return IsAccessRead( "jmeno" ) ? jmeno : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "jmeno" ) ) jmeno = value; } }
        public CYVETOFramework.DBString TitulPred { get { return IsAccessRead( "titulPred" ) ? titulPred : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "titulPred" ) ) titulPred = value; } }
        public CYVETOFramework.DBString TitulZa { get { return IsAccessRead( "titulZa" ) ? titulZa : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "titulZa" ) ) titulZa = value; } }
        public CYVETOFramework.DBGuid CStredisko_ID { get { return IsAccessRead( "cStredisko_ID" ) ? cStredisko_ID : CYVETOFramework.DBGuid.AccessDeny; } set { if ( IsAccessWrite( "cStredisko_ID" ) ) cStredisko_ID = value; } }
        public CYVETOFramework.DBString Ucet { get { return IsAccessRead( "ucet" ) ? ucet : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "ucet" ) ) ucet = value; } }
        public CYVETOFramework.DBString KodBanky { get { return IsAccessRead( "kodBanky" ) ? kodBanky : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "kodBanky" ) ) kodBanky = value; } }
        public CYVETOFramework.DBString Iban { get { return IsAccessRead( "iban" ) ? iban : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "iban" ) ) iban = value; } }
        public CYVETOFramework.DBString Swift { get { return IsAccessRead( "swift" ) ? swift : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "swift" ) ) swift = value; } }
        public CYVETOFramework.DBString Kontakt { get { return IsAccessRead( "kontakt" ) ? kontakt : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "kontakt" ) ) kontakt = value; } }
        public CYVETOFramework.DBString KontaktTelefon { get { return IsAccessRead( "kontaktTelefon" ) ? kontaktTelefon : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "kontaktTelefon" ) ) kontaktTelefon = value; } }
        public CYVETOFramework.DBString KontaktFax { get { return IsAccessRead( "kontaktFax" ) ? kontaktFax : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "kontaktFax" ) ) kontaktFax = value; } }
        public CYVETOFramework.DBString KontaktEmail { get { return IsAccessRead( "kontaktEmail" ) ? kontaktEmail : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "kontaktEmail" ) ) kontaktEmail = value; } }
        public CYVETOFramework.DBString Statutar { get { return IsAccessRead( "statutar" ) ? statutar : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "statutar" ) ) statutar = value; } }
        public CYVETOFramework.DBString StatutarFunkce { get { return IsAccessRead( "statutarFunkce" ) ? statutarFunkce : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "statutarFunkce" ) ) statutarFunkce = value; } }
        public CYVETOFramework.DBString StatutarTelefon { get { return IsAccessRead( "statutarTelefon" ) ? statutarTelefon : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "statutarTelefon" ) ) statutarTelefon = value; } }
        public CYVETOFramework.DBString StatutarFax { get { return IsAccessRead( "statutarFax" ) ? statutarFax : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "statutarFax" ) ) statutarFax = value; } }
        public CYVETOFramework.DBString StatutarEmail { get { return IsAccessRead( "statutarEmail" ) ? statutarEmail : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "statutarEmail" ) ) statutarEmail = value; } }
        public CYVETOFramework.DBDateTime DatumZapisu { get { return IsAccessRead( "datumZapisu" ) ? datumZapisu : CYVETOFramework.DBDateTime.AccessDeny; } set { if ( IsAccessWrite( "datumZapisu" ) ) datumZapisu = value; } }
        /// <summary>
        /// Whether this stays null decides whether ServerSave changes the cached version for
        /// _eProjektUcastnik.
        /// </summary>
        public CYVETOFramework.DBGuid EProjekt_ID { get { return IsAccessRead( "eProjekt_ID" ) ? eProjekt_ID : CYVETOFramework.DBGuid.AccessDeny; } set { if ( IsAccessWrite( "eProjekt_ID" ) ) eProjekt_ID = value; } }
        /// <summary>
        /// Changes made through this setter are still saved, but their history entry is removed by
        /// UpravHistoryPredSave.
        /// </summary>
        public CYVETOFramework.DBGuid Kodyka_id { get { return IsAccessRead( "kodyka_id" ) ? kodyka_id : CYVETOFramework.DBGuid.AccessDeny; } set { if ( IsAccessWrite( "kodyka_id" ) ) kodyka_id = value; } }
        public CYVETOFramework.DBGuid RezervaUni1 { get { return IsAccessRead( "rezervaUni1" ) ? rezervaUni1 : CYVETOFramework.DBGuid.AccessDeny; } set { if ( IsAccessWrite( "rezervaUni1" ) ) rezervaUni1 = value; } }
        public CYVETOFramework.DBGuid RezervaUni2 { get { return IsAccessRead( "rezervaUni2" ) ? rezervaUni2 : CYVETOFramework.DBGuid.AccessDeny; } set { if ( IsAccessWrite( "rezervaUni2" ) ) rezervaUni2 = value; } }
        public CYVETOFramework.DBString Rezerva1 { get { return IsAccessRead( "rezerva1" ) ? rezerva1 : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "rezerva1" ) ) rezerva1 = value; } }
        public CYVETOFramework.DBString Rezerva2 { get { return IsAccessRead( "rezerva2" ) ? rezerva2 : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "rezerva2" ) ) rezerva2 = value; } }
        public CYVETOFramework.DBDateTime PlatnostOd { get { return IsAccessRead( "platnostOd" ) ? platnostOd : CYVETOFramework.DBDateTime.AccessDeny; } set { if ( IsAccessWrite( "platnostOd" ) ) platnostOd = value; } }
        public CYVETOFramework.DBDateTime PlatnostDo { get { return IsAccessRead( "platnostDo" ) ? platnostDo : CYVETOFramework.DBDateTime.AccessDeny; } set { if ( IsAccessWrite( "platnostDo" ) ) platnostDo = value; } }
        /// <summary>
        /// kamarad_ID is loaded and saved like the other columns, by DataDoBussines and DataDoDT.
        /// </summary>
        public CYVETOFramework.DBGuid Kamarad_ID { get { return IsAccessRead( "kamarad_ID" ) ? kamarad_ID : CYVETOFramework.DBGuid.AccessDeny; } set { if ( IsAccessWrite( "kamarad_ID" ) ) kamarad_ID = value; } } 
        #endregion
    }
}
