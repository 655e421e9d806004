using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.DMS;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.SpisovaSluzba
{
    /// <summary>
    /// Letter (písemnost) of the records office, as far as its documents are concerned: it holds
    /// its main document (CDokumentDMS_ID) and may be handed to the electronic dispatch office.
    /// </summary>
    [Serializable]
    public class cPisemnost : SmallHistoricObject, IObjectDMS
    {
        private DBString cislo;
        private DBGuid cDokumentDMS_id;

        public cPisemnost(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cPisemnost"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.cislo = row["cislo"].ToString();
            this.cDokumentDMS_id = row["cDokumentDMS_id"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["cislo"] = this.cislo.Value;
            row["cDokumentDMS_id"] = this.cDokumentDMS_id.Value;
            this.SaveDataSet(ds);
        }

        /// <summary>True when the letter has a dispatch in the electronic dispatch office that is not finished.</summary>
        public bool MamAktDispProElVypravnu()
        {
            return cBaseDataCommunication.VratPocetRadkuZSQL(ID, "cSsElektronickaVypravna_Aktivni", SessionId, null, null) > 0;
        }

        public DBString Cislo
        {
            get { return IsAccessRead("cislo") ? cislo : DBString.AccessDeny; }
            set { if (IsAccessWrite("cislo")) cislo = value; }
        }

        public DBGuid CDokumentDMS_ID
        {
            get { return IsAccessRead("cDokumentDMS_id") ? cDokumentDMS_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cDokumentDMS_id")) cDokumentDMS_id = value; }
        }
    }
}
