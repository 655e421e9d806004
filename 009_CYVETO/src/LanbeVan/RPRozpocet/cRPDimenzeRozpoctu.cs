/*
 * Holds one budget dimension of a year, filled either by ServerLoad from its own dataset or by
 * NactiZRadku straight from a row of a list query, which is how RPUtils.VratDimenzeRozpoctu builds
 * every dimension of a year.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.RPRozpocet
{
    /// <summary>
    /// Dimension of the budget for an accounting year: its number (1-8), the table of its values,
    /// its name and whether it is optional.
    /// </summary>
    [Serializable]
    public class cRPDimenzeRozpoctu : SmallBaseObject
    {
        private DBInt cislo;
        private DBString jmenoTabulky;
        private DBString nazev;
        private DBBool volitelna;

        public cRPDimenzeRozpoctu(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cRPDimenzeRozpoctu"; } }

        public override void ServerLoad(string Guid)
        {
            // Only the first row of the first table is read.
            NactiZRadku(LoadDataset(Guid).Tables[0].Rows[0]);
        }

        internal void NactiZRadku(DataRow row)
        {
            ID = row["id"].ToString();
            // RPUtils keys its SortedList by this number, so a later row with the same number
            // replaces the earlier one.
            cislo = row["cislo"].ToString();
            jmenoTabulky = row["jmenoTabulky"].ToString();
            nazev = row["nazev"].ToString();
            // With TypVolitelnychDimenzi.Volitelne, only dimensions whose flag is true are kept.
            volitelna = row["volitelna"].ToString();
        }

        public DBInt Cislo { get { return cislo; } }
        public DBString JmenoTabulky { get { return jmenoTabulky; } }
        public DBString Nazev { get { return nazev; } }
        public DBBool Volitelna { get { return volitelna; } }
    }
}
