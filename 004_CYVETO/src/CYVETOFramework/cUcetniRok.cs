/*
 * Holds one cUcetniRok record, loaded from and saved to the database through SmallBaseObject's
 * dataset methods. The record has validity start and end dates, a state string, two transfer
 * flags, a user id, a transfer date, a note and an approval flag. ServerLoad copies the first row
 * of the loaded dataset into the fields. ServerSave writes them into the row from FillEmpty,
 * stretches the validity range to whole days and calls SaveDataSet. Each property checks read or
 * write access for its column name, returning AccessDeny on a denied read and ignoring a denied
 * write.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
    [Serializable]
    public class cUcetniRok : SmallBaseObject
    {
        #region fields

        /// <summary>
        /// datum
        /// </summary>
        private DBDateTime platiOd;
        /// <summary>
        /// datum
        /// </summary>
        private DBDateTime platiDo;
        /// <summary>
        /// Only stav and schvalenaRocniUzaverka get values in the constructor; the others are
        /// assigned only by ServerLoad or the setters, and ServerSave reads .Value from every one
        /// of them.
        /// </summary>
        private DBString stav;
        private DBBool prenesen;
        private DBBool prenesenaUcOsnova;
        private DBGuid cUzivatel_id;
        private DBDateTime datumPrenosu;
        private DBString poznamka;
        private DBBool schvalenaRocniUzaverka;

        #endregion

        /// <summary>
        /// Konstruktor třídy cUcetniRok
        /// </summary>
        /// <param name="sId">ID objektu</param>
        public cUcetniRok(DBGuid sId)
            : base(sId)
        {
            // A new object starts with state "N" and the approval flag false, so these two columns
            // have values even if never set.
            stav = new DBString("N");
            schvalenaRocniUzaverka = DBBool.False;
        }

        /// <summary>
        /// vrati navov SQL objektu, atributu cTO
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public override string SQLObjectName
        {
            get { return "cUcetniRok"; }
        }

        #region SS Load/Save Operations

        /// <summary>
        ///  Nacitanie cUcetniRok z databazy
        /// </summary>
        /// <param name="Guid">Id nacitaneho cUcetniRok</param>
        public override void ServerLoad(string Guid)
        {
            // Only the first row of the first table is used, so the id must match a row; each cell
            // goes through ToString, so a DBNull arrives as an empty string.
            DataSet ds = base.LoadDataset(Guid);
            // Nacitanie id
            this.ID = ds.Tables[0].Rows[0]["id"].ToString();
            this.platiOd = new DBDateTime(ds.Tables[0].Rows[0]["platiOd"].ToString());
            this.platiDo = new DBDateTime(ds.Tables[0].Rows[0]["platiDo"].ToString());
            this.stav = new DBString(ds.Tables[0].Rows[0]["stav"].ToString());
            this.prenesen = new DBBool(ds.Tables[0].Rows[0]["prenesen"].ToString());
            this.prenesenaUcOsnova = new DBBool(ds.Tables[0].Rows[0]["prenesenaUcOsnova"].ToString());
            this.schvalenaRocniUzaverka = new DBBool(ds.Tables[0].Rows[0]["schvalenaRocniUzaverka"].ToString());
            this.cUzivatel_id = new DBGuid(ds.Tables[0].Rows[0]["cUzivatel_id"].ToString());
            this.datumPrenosu = new DBDateTime(ds.Tables[0].Rows[0]["datumPrenosu"].ToString());
            this.poznamka = new DBString(ds.Tables[0].Rows[0]["poznamka"].ToString());
        }

        /// <summary>
        /// Ulozenie cUcetniRok do databazy
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ds = base.FillEmpty();

            // stavLong and login are marked read-only on the dataset's columns before the row is
            // filled; no field of this class is written to them.
            ds.Tables[0].Columns["stavLong"].ReadOnly = true;
            ds.Tables[0].Columns["login"].ReadOnly = true;

            // Ulozenie pouzijem zakaznikovske premenne
            DataRow dr = ds.Tables[0].Rows[0];
            dr["platiOd"] = this.platiOd.Value;
            dr["platiDo"] = this.platiDo.Value;
            dr["stav"] = this.stav.Value;
            dr["prenesen"] = this.prenesen.Value;
            dr["prenesenaUcOsnova"] = this.prenesenaUcOsnova.Value;
            dr["schvalenaRocniUzaverka"] = this.schvalenaRocniUzaverka.Value;
            dr["cUzivatel_id"] = this.cUzivatel_id.Value;
            dr["datumPrenosu"] = this.datumPrenosu.Value;
            dr["poznamka"] = this.poznamka.Value;

            //dat. rozmezi, je treba zajistit, aby zacatky a konce lezely na zac. resp. konci dne
            if (!platiOd.IsNull)
            {
                // platiOd is cut to midnight of its day and the row value rewritten, replacing the
                // copy made above.
                DateTime od = platiOd.ToDateTime();
                // The property setter is used here, so without write access to platiOd the field
                // keeps its time part and the row gets the value unchanged.
                PlatiOd = od.Date;
                dr["platiOd"] = this.platiOd.Value;
            }
            if (!platiDo.IsNull)
            {
                // platiDo is moved to the last second of its day, so any time on a day becomes
                // that day's 23:59:59. The field itself changes, so after saving the object also
                // holds the adjusted dates.
                DateTime doo = platiDo.ToDateTime();
                doo = doo.Date;
                doo = doo.AddDays(1); // prvni sekunda dalsiho dne
                PlatiDo = doo.AddSeconds(-1); // predchozi sekunda je to co chceme
                dr["platiDo"] = this.platiDo.Value;
            }

            // The dataset is saved only after both dates have been adjusted, so the stored range
            // covers whole days.
            base.SaveDataSet(ds);
        }
        #endregion

        #region SS Properties
        /// <summary>
        /// Vrati a nastavi datum planovane platnosti.
        /// </summary>
        /// <value></value>
        public DBDateTime PlatiOd
        {
            // A denied read returns DBDateTime.AccessDeny rather than throwing; callers must check
            // for it before using the date.
            get
            {
                if (this.IsAccessRead("platiOd")) return this.platiOd;
                else return DBDateTime.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("platiOd")) this.platiOd = value;
            }
        }


        /// <summary>
        /// Vrati a nastavi datum planovaneho ukonceni platnosti.
        /// </summary>
        /// <value></value>
        public DBDateTime PlatiDo
        {
            get
            {
                if (this.IsAccessRead("platiDo")) return this.platiDo;
                else return DBDateTime.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("platiDo")) this.platiDo = value;
            }
        }
        /// <summary>
        /// stav ucetniho roku Uzavren nebo Neuzavren
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public DBString Stav
        {
            get
            {
                if (this.IsAccessRead("stav")) return this.stav;
                else return DBString.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("stav")) this.stav = value;
            }
        }

        public DBBool Prenesen
        {
            get
            {
                if (this.IsAccessRead("prenesen")) return this.prenesen;
                else return DBBool.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("prenesen")) this.prenesen = value;
            }
        }

        public DBBool PrenesenaUcOsnova
        {
            get
            {
                if (this.IsAccessRead("prenesenaUcOsnova")) return this.prenesenaUcOsnova;
                else return DBBool.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("prenesenaUcOsnova")) this.prenesenaUcOsnova = value;
            }
        }

        public DBGuid CUzivatel_id
        {
            get
            {
                if (this.IsAccessRead("cUzivatel_id")) return this.cUzivatel_id;
                else return DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("cUzivatel_id")) this.cUzivatel_id = value;
            }
        }
        /// <summary>
        /// kdy byl proveden prenos
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public DBDateTime DatumPrenosu
        {
            get
            {
                if (this.IsAccessRead("datumPrenosu")) return this.datumPrenosu;
                else return DBDateTime.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("datumPrenosu")) this.datumPrenosu = value;
            }
        }
        /// <summary>
        /// poznamka
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public DBString Poznamka
        {
            get
            {
                if (this.IsAccessRead("poznamka")) return this.poznamka;
                else return DBString.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("poznamka")) this.poznamka = value;
            }
        }

        /// <summary>
        /// Reads and writes go through the access check for the schvalenaRocniUzaverka column, the
        /// same name ServerLoad and ServerSave use for the row value.
        /// </summary>
        public DBBool SchvalenaRocniUzaverka
        {
            get
            {
                if (this.IsAccessRead("schvalenaRocniUzaverka")) return this.schvalenaRocniUzaverka;
                else return DBBool.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("schvalenaRocniUzaverka")) this.schvalenaRocniUzaverka = value;
            }
        }
        #endregion
    }
}
