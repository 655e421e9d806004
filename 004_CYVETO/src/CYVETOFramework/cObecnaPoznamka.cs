/*
 * Maps the SQL object "cObecnaPoznamka" to eight DB-typed fields. ServerLoad fills the fields from
 * the first row that LoadDataset returns. ServerSave copies them into the single row of an empty
 * dataset from FillEmpty and hands that to SaveDataSet. The properties read and write the fields
 * directly.
 */
using System;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Serialization only succeeds if every DB-typed field is itself serializable.
    /// </summary>
    [Serializable()]
    public class cObecnaPoznamka : SmallBaseObject
    {

        private DBString nadpis;
        private DBString poznamka;
        private DBDateTime datumVytvoreni;
        private DBBool allRead;
        private DBBool allDelete;
        private DBString parentTable;
        private DBGuid cLink_id;
        private DBGuid cUzivatel_id;


        /// <summary>
        /// sId goes unchanged to SmallBaseObject. The fields stay unset until ServerLoad or the
        /// setters fill them.
        /// </summary>
        public cObecnaPoznamka(DBGuid sId)
            : base(sId)
        {
        }

        /// <summary>
        /// Metoda vráci název objektu v SQL
        /// </summary>
        public override string SQLObjectName
        {
            get
            {
                return "cObecnaPoznamka";
            }
        }

        /// <summary>
        /// Metoda načítá objekt serverové části
        /// </summary>
        /// <param name="Guid"></param>
        public override void ServerLoad(string Guid)
        {
            // Získání dat z DB
            System.Data.DataSet dataSet;
            // Only table 0, row 0 is read. An empty table makes the Rows[0] lookups throw.
            dataSet = LoadDataset(Guid);
            // Naplnění proměnné objektu

            ID = dataSet.Tables[0].Rows[0]["id"].ToString();
            // Each column is turned into a string and assigned through the DB type's conversion
            // from string. A database NULL arrives as an empty string, because DBNull.ToString
            // returns "".
            nadpis = dataSet.Tables[0].Rows[0]["nadpis"].ToString();
            poznamka = dataSet.Tables[0].Rows[0]["poznamka"].ToString();
            datumVytvoreni = dataSet.Tables[0].Rows[0]["datumVytvoreni"].ToString();
            allRead = dataSet.Tables[0].Rows[0]["allRead"].ToString();
            allDelete = dataSet.Tables[0].Rows[0]["allDelete"].ToString();
            parentTable = dataSet.Tables[0].Rows[0]["parentTable"].ToString();
            cLink_id = dataSet.Tables[0].Rows[0]["cLink_id"].ToString();
            cUzivatel_id = dataSet.Tables[0].Rows[0]["cUzivatel_id"].ToString();
        }

        /// <summary>
        /// Metoda pro uložení objettu serverové části (Save i Insert)
        /// </summary>
        public override void ServerSave()
        {
            // Získání dat z DB			
            Sys.Data.DataSetMain dataSet;
            // The table from FillEmpty must have a row 0 and the columns privatni and
            // uzivatelJmeno, or the lookups below throw.
            dataSet = FillEmpty();

            // These two columns have no field here. Making them read-only makes any write to them
            // on this row throw.
            dataSet.Tables[0].Columns["privatni"].ReadOnly = true;
            dataSet.Tables[0].Columns["uzivatelJmeno"].ReadOnly = true;

            System.Data.DataRow customerRow = dataSet.Tables[0].Rows[0];

            // Each mapped column except id gets its field's Value before SaveDataSet.
            customerRow["nadpis"] = nadpis.Value;
            customerRow["poznamka"] = poznamka.Value;
            customerRow["datumVytvoreni"] = datumVytvoreni.Value;
            customerRow["allRead"] = allRead.Value;
            customerRow["allDelete"] = allDelete.Value;
            customerRow["parentTable"] = parentTable.Value;
            customerRow["cLink_id"] = cLink_id.Value;
            customerRow["cUzivatel_id"] = cUzivatel_id.Value;
            // Uložení DataSetu
            SaveDataSet(dataSet);
        }

        /// <summary>
        /// The setters only change fields, and nothing reaches the database until ServerSave.
        /// </summary>
        public DBString Nadpis
        {
            get { return nadpis; }
            set { nadpis = value; }
        }

        public DBString Poznamka
        {
            get { return poznamka; }
            set { poznamka = value; }
        }

        public DBDateTime DatumVytvoreni
        {
            get { return datumVytvoreni; }
            set { datumVytvoreni = value; }
        }

        public DBBool AllRead
        {
            get { return allRead; }
            set { allRead = value; }
        }

        public DBBool AllDelete
        {
            get { return allDelete; }
            set { allDelete = value; }
        }

        public DBString ParentTable
        {
            get { return parentTable; }
            set { parentTable = value; }
        }

        public DBGuid CLink_id
        {
            get { return cLink_id; }
            set { cLink_id = value; }
        }

        public DBGuid CUzivatel_id
        {
            get { return cUzivatel_id; }
            set { cUzivatel_id = value; }
        }
        
    }
}
