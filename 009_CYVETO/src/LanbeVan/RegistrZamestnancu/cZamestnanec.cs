/*
 * Loads and saves one employee record with the same row-to-field pattern and per-column access
 * checks as the other historic objects. The record holds the personal number, degrees before and
 * after, surname and first name. It also builds the printed full name from those parts.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.RegistrZamestnancu
{
    /// <summary>
    /// Employee of the employee register; TitulPrijmeniJmenoTitul is the full name with degrees as printed.
    /// </summary>
    [Serializable]
    public class cZamestnanec : SmallHistoricObject
    {
        private DBString osobniCislo;
        private DBString titulPred;
        private DBString prijmeni;
        private DBString jmeno;
        private DBString titulZa;

        public cZamestnanec(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cZamestnanec"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // Only the first row is used; a Guid with no row makes Rows[0] throw.
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.osobniCislo = row["osobniCislo"].ToString();
            this.titulPred = row["titulPred"].ToString();
            this.prijmeni = row["prijmeni"].ToString();
            this.jmeno = row["jmeno"].ToString();
            this.titulZa = row["titulZa"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["osobniCislo"] = this.osobniCislo.Value;
            row["titulPred"] = this.titulPred.Value;
            row["prijmeni"] = this.prijmeni.Value;
            row["jmeno"] = this.jmeno.Value;
            row["titulZa"] = this.titulZa.Value;
            this.SaveDataSet(ds);
        }

        /// <summary>Degrees before, surname, first name, degrees after, the empty parts left out.</summary>
        public string TitulPrijmeniJmenoTitul
        {
            get
            {
                // The parts are read through the access-checked properties, not the fields, so a
                // part the user may not read contributes whatever DBString.AccessDeny prints as.
                string[] casti = { TitulPred.ToString(), Prijmeni.ToString(), Jmeno.ToString(), TitulZa.ToString() };
                // Parts that are empty or only whitespace are dropped before joining, so they
                // leave no double spaces; parts that are kept are not trimmed, only the joined
                // result is. Example: "Ing.", "Surname", "Given", "" give "Ing. Surname Given".
                return string.Join(" ", System.Array.FindAll(casti, c => c.Trim().Length > 0)).Trim();
            }
        }

        public DBString OsobniCislo
        {
            get { return IsAccessRead("osobniCislo") ? osobniCislo : DBString.AccessDeny; }
            // A write without access is ignored silently; the same holds for every setter below.
            set { if (IsAccessWrite("osobniCislo")) osobniCislo = value; }
        }

        public DBString TitulPred
        {
            get { return IsAccessRead("titulPred") ? titulPred : DBString.AccessDeny; }
            set { if (IsAccessWrite("titulPred")) titulPred = value; }
        }

        public DBString Prijmeni
        {
            get { return IsAccessRead("prijmeni") ? prijmeni : DBString.AccessDeny; }
            set { if (IsAccessWrite("prijmeni")) prijmeni = value; }
        }

        public DBString Jmeno
        {
            get { return IsAccessRead("jmeno") ? jmeno : DBString.AccessDeny; }
            set { if (IsAccessWrite("jmeno")) jmeno = value; }
        }

        public DBString TitulZa
        {
            get { return IsAccessRead("titulZa") ? titulZa : DBString.AccessDeny; }
            set { if (IsAccessWrite("titulZa")) titulZa = value; }
        }

    }
}
