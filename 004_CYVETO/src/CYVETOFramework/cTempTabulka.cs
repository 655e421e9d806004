/*
 * Object over the "cTemp" table that holds five string values, each guarded by field-level read
 * and write rights. ServerSave writes the values into the first row of FillEmpty's dataset and
 * stores it with SaveDataSet, and ServerDelete retries the base delete. Bulk filling goes to
 * cTempTabulkaSingl_Proxy with the session id, and DeleteZnacka runs the dsp_cTemp_delete
 * procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYVETO.Sys;
using CYVETO.Sys.Data;
using CYVETO.Sys.Obj;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Security;


namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Summary description for cTempTabulka.
    /// </summary>
    [Serializable]
    public class cTempTabulka : SmallBaseObject
    {
        #region fields & properties
        /// <summary>
        /// ServerSave writes these into the columns IDselected, IDselectedString, znacka, parString
        /// and fillCol.
        /// </summary>
        private DBString idselected;
        private DBString idselectedString;
        private DBString znacka;
        private DBString parString;
        private DBString fillCol; 
        #endregion

        /// <summary>
        /// Turning off the deleted-record write also means ServerDelete does not open its own
        /// transaction.
        /// </summary>
        public cTempTabulka(DBGuid sId)
            : base(sId)
        {
            WriteDeletedRecordToDB = false;
        }


        public override string SQLObjectName
        {
            get { return "cTemp"; }
        }

        /// <summary>
        /// Loads under a newly generated GUID rather than the given one, then sets ID to the given
        /// value; the DBString fields are left as they are.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet objDataSet = LoadDataset(System.Guid.NewGuid().ToString());
            this.ID = Guid;
        }

        /// <summary>
        /// Makes up to four attempts. A SqlException whose message contains "Rerun the transaction"
        /// is logged and retried on attempts one to three; on the fourth attempt, or with any other
        /// message, it is rethrown. Exceptions of other types propagate at once. For example, two
        /// such failures and then a success leave two log entries.
        /// </summary>
        public override void ServerDelete(string guid)
        {
            int iPokusy = 0;
            while (iPokusy < 4)
            {
                try
                {
                    iPokusy++;
                    base.ServerDelete(guid);
                    // Setting the counter to 4 ends the loop after a success.
                    iPokusy = 4;
                }
                catch (SqlException e)
                {
                    if (iPokusy < 4 && e.Message.IndexOf("Rerun the transaction") != -1)
                    {
                        OnlyErrorLogException exception = new OnlyErrorLogException("Nepodařilo se smazat cTemp, pokus číslo " + iPokusy.ToString());
                        DateTime exceptionTime = DateTime.Now;
                        CYVETOError.ErrorLog(exception, null, exceptionTime, "cTemp", "", "cTempDelete", exception.GetType().ToString(), exception.Message, (DBInt)null, "-", "cTempDelete", SessionId, (DBString)"-", "-");
                    }
                    else
                        throw;
                }
            }
        }

        public override void ServerSave()
        {
            DataSetMain objDataSet = FillEmpty();
            // A new object gets an empty dataset with no rows, so one row is added to hold the
            // values.
            if (objDataSet.Tables[0].Rows.Count == 0)
                objDataSet.Tables[0].Rows.Add(objDataSet.Tables[0].NewRow());
            DataRow newRow = objDataSet.Tables[0].Rows[0];
            newRow["IDselected"] = this.idselected.Value;
            newRow["IDselectedString"] = this.idselectedString.Value;
            newRow["znacka"] = this.znacka.Value;
            newRow["parString"] = this.parString.Value;
            newRow["fillCol"] = this.fillCol.Value;

            // Only when JsemNaProseku is true, saving while the session's connection is inside a
            // transaction throws.
            if (Enviroment.JsemNaProseku()) if (CYVETO.Sys.Obj.ConnectionStack.IsInTransaction(this.SessionId.ToString())) throw new SpatnePouzitiSessionException("Použítí tabulky cTemp v transakci není žádoucí! Kontaktujte Vašeho oblíbeného programátora.");

            base.SaveDataSet(objDataSet);
        }

        /// <summary>
        /// IDselecred
        /// </summary>
        public DBString IDselected
        {
            // Without read rights the getter returns DBString.AccessDeny instead of the value; the
            // right is checked under "cTemp_idselected". The other properties follow the same rule
            // with their own keys.
            get
            {
                if (this.IsAccessRead("idselected"))
                    return idselected;
                else
                    return (DBString)DBString.AccessDeny;
            }
            // Without write rights the value is ignored with no error.
            set
            {
                if (this.IsAccessWrite("idselected"))
                    idselected = value;
            }
        }

        /// <summary>
        /// IDselecredString
        /// </summary>
        public DBString IDselectedString
        {
            get
            {
                if (this.IsAccessRead("idselectedString"))
                    return idselectedString;
                else
                    return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("idselectedString"))
                    idselectedString = value;
            }
        }

        /// <summary>
        /// Znacka
        /// </summary>
        public DBString Znacka
        {
            get
            {
                if (this.IsAccessRead("znacka"))
                    return znacka;
                else
                    return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("znacka"))
                    znacka = value;
            }
        }

        /// <summary>
        /// param 
        /// </summary>
        public DBString ParString
        {
            get
            {
                if (this.IsAccessRead("parString"))
                    return parString;
                else
                    return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("parString"))
                    parString = value;
            }
        }

        /// <summary>
        /// filCol 
        /// </summary>
        public DBString FillCol
        {
            get
            {
                if (this.IsAccessRead("fillCol"))
                    return fillCol;
                else
                    return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("fillCol"))
                    fillCol = value;
            }
        }

        /// <summary>
        /// metoda pro naplneni tabulky IdSelected pro danou session
        /// </summary>
        /// <param name="sData"></param>
        public void NaplnTempTabulku(string[] sData)
        {
            // Defaults applied along the overload chain: field "IDselected", clear before filling,
            // no znacka, and clear everything rather than only the znacka.
            this.NaplnTempTabulku(sData, "IDselected");
        }

        public void NaplnTempTabulku(string[] sData, string sField)
        {
            this.NaplnTempTabulku(sData, sField, true);
        }

        public void NaplnTempTabulku(string[] sData, string sField, bool vymazatPredNaplnenim)
        {
            this.NaplnTempTabulku(sData, sField, vymazatPredNaplnenim, null);
        }

        public void NaplnTempTabulku(string[] sData, string sField, bool vymazatPredNaplnenim, string znacka)
        {
            NaplnTempTabulku(sData, sField, vymazatPredNaplnenim, znacka, false);
        }

        /// <summary>
        /// Every overload ends here; filling runs through the proxy with this session, not through
        /// ServerSave.
        /// </summary>
        public void NaplnTempTabulku(string[] sData, string sField, bool vymazatPredNaplnenim, string znacka, bool vymazatJenZnacku)
        {
            cTempTabulkaSingl_Proxy.NaplnTempTabulku(this.SessionId, sData, sField, vymazatPredNaplnenim, znacka, vymazatJenZnacku);
        }

        /// <summary>
        /// Smaze vsechny radky s danou znackou v temp tabulce
        /// </summary>
        /// <param name="znacka"></param>
        public void DeleteZnacka(string znacka)
        {
            DeleteZnacka(znacka, false);
        }

        /// <summary>
        /// Smaze vsechny radky s danou znackou v temp tabulce
        /// </summary>
        /// <param name="znacka"></param>
        public void DeleteZnacka(string znacka, bool like)
        {
            // With like set, the value goes to the procedure as "znackaLike", otherwise as
            // "znacka".
            System.Collections.Hashtable hastLocalParams = new System.Collections.Hashtable();
            if (like)
                hastLocalParams.Add("znackaLike", znacka);
            else
                hastLocalParams.Add("znacka", znacka);
            cBaseDataCommunication.SpustSQLProceduru("dsp_cTemp_delete", this.SessionId, null, hastLocalParams);
        }
    }
}
