using System.Data;
using System.Text;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Base
{
    /// <summary>
    /// Předek editovatelných gridů formuláře EDS: tabulku dostává z dat formuláře (cDataFormu),
    /// sleduje změny jejích řádků a nabízí přidání, smazání a kontrolu řádků, které potomci
    /// upřesňují.
    /// </summary>
    public class GridPredek : AvRWGrid2
    {
        protected cDataFormu dataFormu;
        private bool zmeneno = false;
        private DataTable sledovana;

        public GridPredek()
        {
        }

        public void Init(cDataFormu aDataFormu)
        {
            dataFormu = aDataFormu;
        }

        /// <summary>Změnil uživatel od posledního načtení nebo uložení některý řádek.</summary>
        public bool Zmeneno
        {
            get { return zmeneno; }
        }

        public virtual void NastavZmeneno(bool aZmeneno)
        {
            zmeneno = aZmeneno;
        }

        /// <summary>Načte tabulku gridu z dat formuláře.</summary>
        public virtual void NactiData()
        {
        }

        /// <summary>Načte řádky objektu SqlObjectName patřící k záznamu id.</summary>
        public virtual void NactiData(DBGuid id)
        {
            if (!string.IsNullOrEmpty(SqlObjectName))
                Load(id.IsNull ? null : id.ToString());
        }

        /// <summary>Uloží změněné řádky přes business objekt gridu.</summary>
        public virtual void UlozData()
        {
            SaveNew();
        }

        public virtual void PridatRadek()
        {
            DataTable dt = GetDataTable();
            if (dt == null) return;
            dt.Rows.Add(dt.NewRow());
            CurrentRowNumber = Rows.Count - 1;
        }

        public virtual void SmazatRadek()
        {
            smazatRadek();
        }

        /// <summary>
        /// Smaže aktuální řádek: nový řádek zmizí, uložený dostane deleteRow = true (ukládání ho
        /// podle něj smaže) a grid ho skryje.
        /// </summary>
        protected void smazatRadek()
        {
            DataRow dr = CurrentDataRow;
            if (dr == null) return;
            if (dr.RowState == DataRowState.Added || !dr.Table.Columns.Contains("deleteRow"))
                dr.Table.Rows.Remove(dr);
            else
                dr["deleteRow"] = true;
        }

        /// <summary>Doplní do protokolu chyby řádků; vrací true, je-li protokol prázdný.</summary>
        public virtual bool ValidateAll(ref StringBuilder protokol)
        {
            return protokol.Length == 0;
        }

        /// <summary>Tabulka gridu s rozpracovanou editací zapsanou do řádků.</summary>
        public DataTable VratTabulku()
        {
            EndEdit();
            if (CurrentRow != null && CurrentRow.DataBoundItem is DataRowView)
                ((DataRowView)CurrentRow.DataBoundItem).EndEdit();
            return GetDataTable();
        }

        protected override void OnDataSourceChanged(System.EventArgs e)
        {
            if (sledovana != null)
            {
                sledovana.RowChanged -= tabulka_Zmena;
                sledovana.RowDeleted -= tabulka_Zmena;
            }
            sledovana = GetDataTable();
            if (sledovana != null)
            {
                if (sledovana.Columns.Contains("deleteRow"))
                    sledovana.DefaultView.RowFilter = "ISNULL(deleteRow, false) = false";
                sledovana.RowChanged += tabulka_Zmena;
                sledovana.RowDeleted += tabulka_Zmena;
            }
            base.OnDataSourceChanged(e);
        }

        private void tabulka_Zmena(object sender, DataRowChangeEventArgs e)
        {
            zmeneno = true;
        }
    }
}
