/*
 * Holds one accounting period record with the fields obdobi, stav, uzavreno,
 * vracenaMesicniUzaverka and cUzivatel_id. ServerLoad fills these fields from the first row of the
 * dataset that LoadDataset returns. ServerSave writes them into the row of an empty dataset from
 * FillEmpty and then calls SaveDataSet. Each public property reads or writes its field only when
 * the access check for its column passes.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi
{
    #region cUcObdobi
    /// <summary>
    /// Reprezentuje účetní období.
    /// </summary>
    [Serializable]
    public class cUcObdobi : SmallHistoricObject
    {
        #region Proměné
        private DBString obdobi;
        private DBString stav;
        private DBDateTime uzavreno;
        private DBBool vracenaMesicniUzaverka;
        private DBGuid cUzivatel_id;
        #endregion

        #region Konstruktor
        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="sId">SmallID účetního období.</param>
        public cUcObdobi(DBGuid sId) : base(sId) { }
        #endregion

        // methods

        #region Override methods

        /// <summary>
        /// SQLObjectName
        /// </summary>
        public override string SQLObjectName { get { return "cUcObdobi"; } }

        /// <summary>
        /// Server loading.
        /// </summary>
        /// <param name="Guid">Guid.</param>
        public override void ServerLoad(string Guid)
        {
            // The first table must hold at least one row, because with no row the Rows[0] access
            // throws IndexOutOfRangeException.
            DataSet ds = LoadDataset(Guid);

            // Each column is turned into a string and assigned to a DB-typed field, which relies
            // on those types converting from string.
            this.ID = ds.Tables[0].Rows[0]["id"].ToString();
            this.obdobi = ds.Tables[0].Rows[0]["obdobi"].ToString();
            this.stav = ds.Tables[0].Rows[0]["stav"].ToString();
            this.uzavreno = ds.Tables[0].Rows[0]["uzavreno"].ToString();
            this.vracenaMesicniUzaverka = ds.Tables[0].Rows[0]["vracenaMesicniUzaverka"].ToString();
            this.cUzivatel_id = ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
        }

        /// <summary>
        /// Server saving.
        /// </summary>
        public override void ServerSave()
        {
            // FillEmpty must supply a dataset whose first table already holds one row; that row is
            // filled below and then saved.
            DataSetMain ds = this.FillEmpty();

            DataRow row = ds.Tables[0].Rows[0];
            row["obdobi"] = this.obdobi.Value;
            row["stav"] = this.stav.Value;
            row["uzavreno"] = this.uzavreno.Value;
            row["vracenaMesicniUzaverka"] = this.vracenaMesicniUzaverka.Value;
            row["cUzivatel_id"] = this.cUzivatel_id.Value;

            this.SaveDataSet(ds);
        }
        #endregion

        // properties

		#region Obdobi
		/// <summary>
		/// Období
		/// </summary>
		public DBString Obdobi
		{
			// Without read access the getter returns DBString.AccessDeny instead of the stored
			// value. The same check, keyed by column name, guards every property below.
			get { return IsAccessRead("obdobi") ? this.obdobi : DBString.AccessDeny; }
			// Without write access the assignment is silently ignored and no exception is raised.
			set { if (IsAccessWrite("obdobi")) this.obdobi = value; }
		}

		#endregion
		#region Stav
		/// <summary>
		/// Stav
		/// </summary>
		public DBString Stav
		{
			get { return IsAccessRead("stav") ? this.stav : DBString.AccessDeny; }
			set { if (IsAccessWrite("stav")) this.stav = value; }
		}

		#endregion
		#region Uzavreno
		/// <summary>
		/// Datum uzavření
		/// </summary>
		public DBDateTime Uzavreno
		{
			get { return IsAccessRead("uzavreno") ? this.uzavreno : DBDateTime.AccessDeny; }
			set { if (IsAccessWrite("uzavreno")) this.uzavreno = value; }
		}

		#endregion

        #region VracenaMesicniUzaverka
        /// <summary>
		/// VracenaMesicniUzaverka
		/// </summary>
		public DBBool VracenaMesicniUzaverka
        {
            get { return IsAccessRead("vracenaMesicniUzaverka") ? vracenaMesicniUzaverka : DBBool.AccessDeny; }
            set { if (IsAccessWrite("vracenaMesicniUzaverka")) vracenaMesicniUzaverka = value; }
        }
        
        #endregion
		#region CUzivatel_id
		/// <summary>
		/// cUzivatel_id
		/// </summary>
		public DBGuid CUzivatel_id
        {
            get { return IsAccessRead("cUzivatel_id") ? cUzivatel_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cUzivatel_id")) cUzivatel_id = value; }
        }
		#endregion
    }
    #endregion
}
