/*
 * Holds one VAT evidence entry of the SQL object cFaDPHZdroj and maps it between a database row
 * and typed fields. ServerLoad reads twelve columns besides id from row 0 of table 0. ServerSave
 * writes eleven of them back; it leaves out cFaDPHVypocetPol_id, which only loading sets and which
 * has a getter but no setter. Every property checks IsAccessRead or IsAccessWrite with its column
 * name: a denied read yields the type's AccessDeny value and a denied write is ignored.
 * cFaDPHZdrojSingl saves or deletes the entry inside a transaction together with the recalculation
 * of the owning document.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi
{
    /// <summary>
    /// VAT evidence entry of a document (invoice, payment calendar ...): base and VAT amount, VAT rate type, taxable date (DUZP), VAT period and the document it belongs to.
    /// </summary>
    [Serializable]
    public class cFaDPHZdroj : SmallHistoricObject
    {
        /// <summary>
        /// cObject_id and cObject_Name identify the owning document. cFaDPHZdrojSingl passes
        /// cObject_id as the key and cObject_Name as a parameter to the cFaDPHZdroj_Prepocet
        /// recalculation, so both must be set before saving.
        /// </summary>
        private DBGuid cObject_id;
        private DBString cObject_Name;
        private DBGuid cObject_id_Zdroj;
        private DBString typDokladu;
        private DBString obdobiDPH;
        private DBDecimal castkaZaklad;
        private DBDecimal castkaDPH;
        private DBGuid cSazbaDPHTyp_id;
        private DBDateTime duzp;
        private DBString poznamka;
        private DBBool storno;
        /// <summary>
        /// Only ServerLoad fills this field. ServerSave never writes it, so a value loaded here is
        /// not carried into the row it saves.
        /// </summary>
        private DBGuid cFaDPHVypocetPol_id;

        public cFaDPHZdroj(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cFaDPHZdroj"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.cObject_id = row["cObject_id"].ToString();
            this.cObject_Name = row["cObject_Name"].ToString();
            this.cObject_id_Zdroj = row["cObject_id_Zdroj"].ToString();
            this.typDokladu = row["typDokladu"].ToString();
            this.obdobiDPH = row["obdobiDPH"].ToString();
            // Amounts and the date pass through ToString, which formats a decimal or DateTime with
            // the current culture. The string conversions of DBDecimal and DBDateTime must
            // therefore read that same format.
            this.castkaZaklad = row["castkaZaklad"].ToString();
            this.castkaDPH = row["castkaDPH"].ToString();
            this.cSazbaDPHTyp_id = row["cSazbaDPHTyp_id"].ToString();
            this.duzp = row["duzp"].ToString();
            this.poznamka = row["poznamka"].ToString();
            this.storno = row["storno"].ToString();
            this.cFaDPHVypocetPol_id = row["cFaDPHVypocetPol_id"].ToString();
        }

        public override void ServerSave()
        {
            // The id column is not written here, so which record is inserted or updated is left to
            // FillEmpty and SaveDataSet.
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["cObject_id"] = this.cObject_id.Value;
            row["cObject_Name"] = this.cObject_Name.Value;
            row["cObject_id_Zdroj"] = this.cObject_id_Zdroj.Value;
            row["typDokladu"] = this.typDokladu.Value;
            row["obdobiDPH"] = this.obdobiDPH.Value;
            row["castkaZaklad"] = this.castkaZaklad.Value;
            row["castkaDPH"] = this.castkaDPH.Value;
            row["cSazbaDPHTyp_id"] = this.cSazbaDPHTyp_id.Value;
            row["duzp"] = this.duzp.Value;
            row["poznamka"] = this.poznamka.Value;
            row["storno"] = this.storno.Value;
            this.SaveDataSet(ds);
        }

        public DBGuid CObject_id
        {
            get { return IsAccessRead("cObject_id") ? cObject_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cObject_id")) cObject_id = value; }
        }

        public DBString CObject_Name
        {
            get { return IsAccessRead("cObject_Name") ? cObject_Name : DBString.AccessDeny; }
            set { if (IsAccessWrite("cObject_Name")) cObject_Name = value; }
        }

        public DBGuid CObject_id_Zdroj
        {
            get { return IsAccessRead("cObject_id_Zdroj") ? cObject_id_Zdroj : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cObject_id_Zdroj")) cObject_id_Zdroj = value; }
        }

        public DBString TypDokladu
        {
            get { return IsAccessRead("typDokladu") ? typDokladu : DBString.AccessDeny; }
            set { if (IsAccessWrite("typDokladu")) typDokladu = value; }
        }

        public DBString ObdobiDPH
        {
            get { return IsAccessRead("obdobiDPH") ? obdobiDPH : DBString.AccessDeny; }
            set { if (IsAccessWrite("obdobiDPH")) obdobiDPH = value; }
        }

        public DBDecimal CastkaZaklad
        {
            get { return IsAccessRead("castkaZaklad") ? castkaZaklad : DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("castkaZaklad")) castkaZaklad = value; }
        }

        public DBDecimal CastkaDPH
        {
            get { return IsAccessRead("castkaDPH") ? castkaDPH : DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("castkaDPH")) castkaDPH = value; }
        }

        public DBGuid CSazbaDPHTyp_id
        {
            get { return IsAccessRead("cSazbaDPHTyp_id") ? cSazbaDPHTyp_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cSazbaDPHTyp_id")) cSazbaDPHTyp_id = value; }
        }

        public DBDateTime Duzp
        {
            get { return IsAccessRead("duzp") ? duzp : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("duzp")) duzp = value; }
        }

        public DBString Poznamka
        {
            get { return IsAccessRead("poznamka") ? poznamka : DBString.AccessDeny; }
            set { if (IsAccessWrite("poznamka")) poznamka = value; }
        }

        /// <summary>
        /// As with every setter in this class, a write without access is dropped without an error,
        /// and a later ServerSave stores the field's previous value.
        /// </summary>
        public DBBool Storno
        {
            get { return IsAccessRead("storno") ? storno : DBBool.AccessDeny; }
            set { if (IsAccessWrite("storno")) storno = value; }
        }

        /// <summary>Položka výpočtu přiznání DPH, do níž je záznam zahrnut (jen pro čtení; plní ji výpočet přiznání).</summary>
        public DBGuid CFaDPHVypocetPol_id
        {
            // Without read access this returns DBGuid.AccessDeny rather than the link.
            get { return IsAccessRead("cFaDPHVypocetPol_id") ? cFaDPHVypocetPol_id : DBGuid.AccessDeny; }
        }

    }
}
