/*
 * Maps one row of the _ePoznamka object to typed fields and back. ServerLoad fills the fields from
 * the first row when exactly one row comes back, and ServerSave writes them into a fresh row from
 * FillEmpty before handing it to SaveDataSet. The public properties check read and write access by
 * field name.
 */
using System;
using CYVETO.EDS.Base;
using System.Data;

namespace CYVETO.EDS.Akce
{
    [Serializable]
    public class cPoznamka : cIsprofinPodAkceCommunication
    {
        public cPoznamka( CYVETOFramework.DBGuid sId ) : base( sId ) { }

        public override string SQLObjectName { get { return "_ePoznamka"; } }

        /// <summary>
        /// Fields are filled only when exactly one row comes back. With zero or several rows they
        /// keep their previous values, but ID is still set to the Guid argument at the end.
        /// </summary>
        public override void ServerLoad( string Guid )
        {
            DataSet data = LoadDataset( Guid );
            if ( data.Tables [ 0 ].Rows.Count == 1 )
            {


                // Each value passes through ToString before the cast, so DBNull arrives as an
                // empty string and the DBInt/DBString explicit conversions do the parsing.
                poradoveCislo = ( CYVETOFramework.DBInt ) data.Tables [ 0 ].Rows [ 0 ] [ "poradoveCislo" ].ToString();
                poznamka = ( CYVETOFramework.DBString ) data.Tables [ 0 ].Rows [ 0 ] [ "poznamka" ].ToString();

                ID = data.Tables [ 0 ].Rows [ 0 ] [ "id" ].ToString();
                EProjekt_ID = ( CYVETOFramework.DBString ) data.Tables [ 0 ].Rows [ 0 ] [ "eProjekt_ID" ].ToString();
                lastVersion = ( CYVETOFramework.DBInt ) data.Tables [ 0 ].Rows [ 0 ] [ "lastVersion" ].ToString();
            }
            ID = Guid;
        }

        public override void ServerSave( )
        {
            // Starts from an empty row rather than the stored one, so only the four columns
            // assigned below get values here; ID is not written in this method.
            CYVETO.Sys.Data.DataSetMain ds = this.FillEmpty( );
            DataRow dr = ds.Tables [ 0 ].Rows [ 0 ];

            dr [ "poradoveCislo" ] = poradoveCislo.Value;
            dr [ "poznamka" ] = poznamka.Value;
            dr [ "eProjekt_ID" ] = EProjekt_ID.Value;
            dr [ "lastVersion" ] = lastVersion.Value;
            SaveDataSet( ds );
        }

        protected override void of_DataVychozi( )
        {
            base.of_DataVychozi( );
            // The base defaults run first, so this -1 order number is applied after them and is
            // not replaced by them.
            poradoveCislo = ( CYVETOFramework.DBInt ) ( - 1 );
        }

        #region 05.11.2005
        private CYVETOFramework.DBInt poradoveCislo;
        private CYVETOFramework.DBString poznamka;
        private CYVETOFramework.DBInt lastVersion;


        /// <summary>
        /// A denied read returns the type's AccessDeny value, and a denied write is dropped without
        /// any error.
        /// </summary>
        public CYVETOFramework.DBInt PoradoveCislo { get { return IsAccessRead( "poradoveCislo" ) ? poradoveCislo : CYVETOFramework.DBInt.AccessDeny; } set { if ( IsAccessWrite( "poradoveCislo" ) ) poradoveCislo = value; } }
        public CYVETOFramework.DBString Poznamka { get { return IsAccessRead( "poznamka" ) ? poznamka : CYVETOFramework.DBString.AccessDeny; } set { if ( IsAccessWrite( "poznamka" ) ) poznamka = value; } }
        public CYVETOFramework.DBInt LastVersion { get { return IsAccessRead( "lastVersion" ) ? lastVersion : CYVETOFramework.DBInt.AccessDeny; } set { if ( IsAccessWrite( "lastVersion" ) ) lastVersion = value; } } 
        #endregion
    }
}
