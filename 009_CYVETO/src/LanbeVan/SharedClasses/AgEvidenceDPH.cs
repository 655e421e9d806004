/*
 * Describes the VAT-record grid as four parallel column lists, plus a struct that carries the
 * values returned from a dialog. DataSetNames, SqlNames, PublicNames and GuidsProPravo each return
 * 16 entries in matching order, so the fourth entry is castkaZaklad, DPH_Z.castkaZaklad, "Částka
 * základ" and castkaZaklad in turn. SqlNames returns SQL expressions that use the aliases DOKL,
 * DOKL_DRUH, DPH_Z, DPH_TYP, SAZBA_DPH, DOKL_ZAL_PF and DOKL_ZAL_VF, so they only work inside a
 * query that defines those aliases. Each method builds a new array on every call, so callers may
 * change the result freely.
 */
using System.Collections.Generic;
using CYVETO.CYVETOFramework;
using System.Windows.Forms;

namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Evidence DPH
    /// </summary>
    public class AgEvidenceDPH
    {
        /// <summary>
        /// Struktura pro hodnoty vratene z dialogu
        /// </summary>
        public struct DataForm
        {
            /// <summary>
            /// Backing fields for the properties below; because DataForm is a struct, assigning it
            /// copies all nine, so setting a property on a copy leaves the original unchanged.
            /// </summary>
            private DBDecimal castkaZaklad;
            private DBDecimal castkaDPH;
            private DBDateTime duzp;
            private TypDane typDane;
            private DBGuid cObject_id;
            private DBString obdobi;
            private DBString typ;
            private DBString cisloDokladu;
            private TypDokladu typDokladu;

            /// <summary>
            /// Takes typ as the last argument even though its field sits before cisloDokladu, so
            /// positional callers must follow this parameter order, not the field order.
            /// </summary>
            public DataForm(DBDecimal castkaZaklad, DBDecimal castkaDPH, DBDateTime duzp, TypDane typDane, DBGuid cObject_id, DBString obdobi, DBString cisloDokladu, TypDokladu typDokladu, DBString typ)
            {
                this.castkaZaklad = castkaZaklad;
                this.castkaDPH = castkaDPH;
                this.duzp = duzp;
                this.typDane = typDane;
                this.cObject_id = cObject_id;
                this.obdobi = obdobi;
                this.cisloDokladu = cisloDokladu;
                this.typDokladu = typDokladu;
                this.typ = typ;
            }

            public DBDecimal CastkaZaklad
            {
                get { return castkaZaklad; }
                set { castkaZaklad = value; }
            }
            public DBDecimal CastkaDPH
            {
                get { return castkaDPH; }
                set { castkaDPH = value; }
            }
            public DBDateTime Duzp
            {
                get { return duzp; }
                set { duzp = value; }
            }
            public TypDane TypDane
            {
                get { return typDane; }
                set { typDane = value; }
            }
            public DBGuid CObject_id
            {
                get { return cObject_id; }
                set { cObject_id = value; }
            }
            public DBString Obdobi
            {
                get { return obdobi; }
                set { obdobi = value; }
            }
            public DBString Typ
            {
                get { return typ; }
                set { typ = value; }
            }
            public DBString CisloDokladu
            {
                get { return cisloDokladu; }
                set { cisloDokladu = value; }
            }
            public TypDokladu TypDokladu
            {
                get { return typDokladu; }
                // The setter is private, so outside the struct the document type can only be
                // chosen through the constructor.
                private set { typDokladu = value; }
            }
        }

        #region Enumy

        /// <summary>
        /// Struktura enumerátoru pro zaznamy.
        /// </summary>
        public enum TypDane
        {
            PrijatyDoklad,
            VydanyDoklad
        }

        /// <summary>
        /// Struktura enumerátoru pro zaznamy.
        /// </summary>        
        public enum TypDokladu
        {
            /// <summary>
            /// SqlNames uses the member names verbatim as SQL table names: cFaPrijatyDoklad yields
            /// dbo.cFaPrijatyDoklad, dbo.cFaPrijatyDokladObject and the column cFaPrijatyDoklad_id,
            /// so renaming a member changes the generated SQL.
            /// </summary>
            cFaPrijatyDoklad,
            cFaVydanyDoklad,
            cPlatebniKalendar,
            cPKDoklad
        }
        #endregion

        /// <summary>
        /// Vrací jména sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Dataset column names, kept in the same order as SqlNames, PublicNames and
            // GuidsProPravo.
            var result = new List<string>();
            result.AddRange(new string[] 
            {
                "cisloDokladu",
            "typDokladu_doklad",
            "druhDoklad",
            "castkaZaklad",
            "castkaDPH",
            "duzp",
            "obdobiDPH", 
            "storno",
            "poznamka",
            "sazbaDPHTyp_kod",
            "sazbaDPHTyp_nazev",
            "sazba",
            "cisloZalohy", 
            "rozdilZaloh", 
            "rozdilZaklad", 
            "rozdilDPH"

            });
            return result.ToArray();
        }

        /// <summary>
        /// Vrací jména sloupců SqlNames
        /// </summary>
        /// <returns></returns>
        public static string[] SqlNames(string cisloDokladuGrid, TypDokladu typDokladu)
        {
            // The caller supplies the first expression as cisloDokladuGrid and the rest are fixed;
            // typDokladu picks the source tables for the three difference columns at the end.
            var result = new List<string>();
            // cisloZalohy formats DOKL_ZAL_PF.cislo when DPH_Z.cObject_Name_Zdroj is
            // cFaPrijatyDoklad, formats DOKL_ZAL_VF.cislo when it is cFaVydanyDoklad, and is NULL
            // for any other name because the CASE has no ELSE. The three difference columns are 0
            // when DPH_Z.cObject_id_Zdroj is NULL. Otherwise rozdilZaloh is the source's
            // castkaBezDph minus the castkaBezDph already linked to DPH_Z.cObject_id in the Object
            // table (1000 − 600 = 400). rozdilZaklad and rozdilDPH add the cFaDPHZdroj sums for
            // the source to the linked Object sums.
            result.AddRange(new string[] 
            {
            cisloDokladuGrid,
            "DOKL.typ",
            "DOKL_DRUH.kod",
            "DPH_Z.castkaZaklad",
            "DPH_Z.castkaDPH",
            "DPH_Z.duzp",
            "DPH_Z.obdobiDPH", 
            "DPH_Z.storno",
            "DPH_Z.poznamka",
            "DPH_TYP.kod",
            "DPH_TYP.[nazev]",
            "SAZBA_DPH.[sazba]",
            "case IsNull(DPH_Z.[cObject_Name_Zdroj],'')  " +
            "when 'cFaPrijatyDoklad' then dbo.fnc_cisloFakturyZobraz(DOKL_ZAL_PF.[cislo]) " +
            "when 'cFaVydanyDoklad' then dbo.fnc_cisloFakturyZobraz(DOKL_ZAL_VF.[cislo]) end",
            "case IsNull(cast(DPH_Z.[cObject_id_Zdroj] as varchar(36)),'') " +
            " when '' then 0 else (select IsNull(Sum(IsNull([castkaBezDph],0)),0) from dbo." + typDokladu.ToString() +
            "  where [id]=DPH_Z.[cObject_id_Zdroj]) - (select IsNull(Sum(IsNull([castkaBezDph],0)),0) from dbo." + typDokladu.ToString() +
            "Object  where [cObject_id]=DPH_Z.[cObject_id_Zdroj] and [" + typDokladu.ToString() + "_id] = DPH_Z.[cObject_id]  ) end ",
            "case IsNull(cast(DPH_Z.[cObject_id_Zdroj] as varchar(36)),'') " +
            " when '' then 0 else (select IsNull(Sum(IsNull([castkaZaklad],0)),0) from dbo.cFaDPHZdroj  where [cObject_id_Zdroj]=DPH_Z.[cObject_id_Zdroj]) + (select IsNull(Sum(IsNull([castkaBezDph],0)),0) from dbo." + typDokladu.ToString() +
            "Object  where [cObject_id]=DPH_Z.[cObject_id_Zdroj] and [" + typDokladu.ToString() + "_id] = DPH_Z.[cObject_id]  ) end",
            "case IsNull(cast(DPH_Z.[cObject_id_Zdroj] as varchar(36)),'') " +
            " when '' then 0 else (select IsNull(Sum(IsNull([castkaDPH],0)),0) from dbo.cFaDPHZdroj  where [cObject_id_Zdroj]=DPH_Z.[cObject_id_Zdroj]) + (select IsNull(Sum(IsNull([castkaDPH],0)),0) from dbo." + typDokladu.ToString() +
            "Object  where [cObject_id]=DPH_Z.[cObject_id_Zdroj] and [" + typDokladu.ToString() + "_id] = DPH_Z.[cObject_id]  ) end"
            });
            return result.ToArray();
        }

        /// <summary>
        /// Vrací tituly sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] PublicNames()
        {
            // Czech grid titles, one for each DataSetNames entry, in the same order.
            var result = new List<string>();
            result.AddRange(new string[] 
            {
                "Číslo dokladu",
            "Typ dokladu",
            "Druh dokladu",
            "Částka základ",
            "Částka DPH",
            "DUZP",
            "Období DPH", 
            "Storno",
            "Poznámka",
            "Typ daně",
            "Typ daně název",
            "Sazba DPH",
            "Číslo zálohy",
            "Nedopárovaná částka základu zálohy",
            "Rozdíl základu v evidenci",
            "Rozdíl DPH v evidenci"
            });
            return result.ToArray();
        }

        /// <summary>
        /// Vrací létra guidů pro právo k DataSet.ColumnName.
        /// </summary>
        /// <returns></returns>
        public static string[] GuidsProPravo()
        {
            // Identical to DataSetNames entry for entry, so every dataset column is keyed by its
            // own name here.
            var result = new List<string>();
            result.AddRange(new string[] 
            {
            "cisloDokladu",
            "typDokladu_doklad",
            "druhDoklad",
            "castkaZaklad",
            "castkaDPH",
            "duzp",
            "obdobiDPH", 
            "storno",
            "poznamka",
            "sazbaDPHTyp_kod",
            "sazbaDPHTyp_nazev",
            "sazba",
            "cisloZalohy", 
            "rozdilZaloh", 
            "rozdilZaklad", 
            "rozdilDPH"
            });
            return result.ToArray();
        }

    }
}
