/*
 * Supplies four parallel lists for the order grid: dataset column names, SQL expressions, Czech
 * titles and the column names used for rights. Each list has 32 base entries in matching order.
 * Only when ApplicationIdentifiers.IsPeltaVan() returns true are four more appended at the end, so
 * the lists stay aligned as long as that check gives the same answer in all four calls. The
 * SqlNames expressions use the aliases o, zam, st, p, pa, zk, do, m, BU, BA, BUP, BAP, PZU and
 * V_DOKL, so they only work inside a query that defines them.
 */
using System.Collections.Generic;
using CYVETO.CYVETOFramework;
using CYVETO.LanbeVan.RTRozpocet;

namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Třída pro danou agendu s častými operacemi.
    /// </summary>
    public class AgendaObjednavky
    {
        #region Statické metody

        /// <summary>
        /// Vrací jména sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Base entries 0–31; the four extra entries are added after them, so existing
            // positions never shift.
            var result = new List<string>();
            result.AddRange(new string[] 
            {
            "cislo", 
            "datumVystaveni", 
            "kodVyrizuje", 
            "vyrizuje", 
            "predmet", 
            "terminDodani", 
            "duvodStornovani", 
            "poznamka", 
            "mistoDodani", 
            "kodStrediska", 
            "stredisko", 
            "kodPobocky",
            "pobocka", 
            "kodZakazky", 
            "zakazka", 
            "kodDruhObjednavek",
            "druhObjednavek",
            "kodStavu",
            "stav",
            "castka",
            "castkaBezDPH",
            "castkaCM",
            "kurz",
            "kodMena",
            "datumKurzu",
            "souvisejiciDokument",
            "terminDodaniPopis",
            "bankovniUcet",
            "bankovniUcetPart", 
            "popisZpusobUhrady",
            "doklady",
            "maRozpisCerpani"
            });
            // The extra columns vyberoveRizeni, vyberoveRizeniPopis, technickaPomoc and
            // informacniZdroj appear only when this check is true, and the same check guards the
            // other three lists.
            if (ApplicationIdentifiers.IsPeltaVan())
            {
                result.AddRange(new string[]{
                "vyberoveRizeni",
                "vyberoveRizeniPopis",
                "technickaPomoc",
                "informacniZdroj"
                });
            } 
            return result.ToArray();
        }

        /// <summary>
        /// Vrací jména sloupců SqlNames
        /// </summary>
        /// <returns></returns>
        public static string[] SqlNames()
        {
            // Several expressions repeat for a code column and its name column, such as st.cislo
            // for both kodStrediska and stredisko, and the order-state function for kodStavu and
            // stav. The three fnc_SumOrderTotal calls differ only in the second argument: 0 for
            // castka, 2 for castkaBezDPH and 1 for castkaCM.
            var result = new List<string>();
            // bankovniUcet appends '/' and BA.kodBanky to BU.ucet, or appends nothing when
            // kodBanky is NULL. bankovniUcetPart uses the trimmed BUP.ucet when
            // BAP.zahranicniBanka is 0; otherwise it uses BUP.ucetIBAN when that is non-empty,
            // else BUP.ucet. doklady drops the last character of V_DOKL.doklad, so "A,B," becomes
            // "A,B". maRozpisCerpani comes from the shared helper for order rows with alias ora.
            result.AddRange(new string[] 
            {
            "dbo.fnc_SO_fmtCisloDokladu(o.cislo,'OBJEDNAVKA')",
            "o.datumVystaveni",
            "zam.osobniCislo",
            "vyrizuje",
            "o.predmet",
            "o.terminDodani",
            "o.duvodStornovani",
            "o.poznamka",
            "o.mistoDodani",
            "st.cislo",
            "st.cislo",
            "p.kodPobocky",
            "pa.nazev",
            "zk.kodZakazky",
            "zk.kodZakazky",
            "do.kod",
            "do.kod",
            "dbo.fnc_SO_StavObjednavky(o.id,'kod')",
            "dbo.fnc_SO_StavObjednavky(o.[id],'kod')",
            "dbo.fnc_SumOrderTotal(o.id,0)",
            "dbo.fnc_SumOrderTotal(o.id,2)",
            "dbo.fnc_SumOrderTotal(o.id,1)",
            "o.kurz",
            "m.kod",
            "o.datumKurzu",
            "souvisejiciDokument",
            "o.terminDodaniPopis",
            "BU.[ucet]+ IsNull('/' + BA.[kodBanky],'')", 
            "case BAP.[zahranicniBanka] when 0 then rtrim(BUP.[ucet]) else " +
            " case IsNull(BUP.[ucetIBAN],'') when '' then rtrim(BUP.[ucet]) else rtrim(BUP.[ucetIBAN]) end end " +
            "+IsNull('/'+BAP.[kodBanky],'')", 
            "PZU.popis",
            "CASE Len(V_DOKL.[doklad]) when 0 then '''' else Substring(V_DOKL.[doklad],1,Len(V_DOKL.[doklad])-1) end",
            AgendaRTRozpisCerpaniRadek.VratVyrazDoWheruProSloupecMaRozpisCerpani(AgRTRozpisCerpaniParams.PrvotniDokladInfo.TypPrvDokladuEnum.ObjednavkaRadky, "ora")

            });

            // Appended after the 32 base expressions so that they pair with the four extra dataset
            // names.
            if (ApplicationIdentifiers.IsPeltaVan())
            {
                result.AddRange(new string[]{
                "o.vyberoveRizeni",
                "o.vyberoveRizeniPopis",
                "o.technickaPomoc",
                "o.informacniZdroj"
                });            
            }
            return result.ToArray();
        }

        /// <summary>
        /// Vrací tituly sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] PublicNames()
        {
            // Czech titles for each dataset column; kodPobocky and pobocka are shown as the
            // partner code and name.
            var result = new List<string>();
            result.AddRange(new string[] 
            {
            "Objednávka",
            "Datum vystavení",
            "Vyřizuje",
            "Vyřizuje popis",
            "Předmět objednávky",
            "Termín dodání", 
            "Důvod stornování",
            "Poznámka",
            "Místo dodání",
            "Kód střediska",
            "Středisko",
            "Kód partnera",
            "Název partnera",
            "Kód zakázky",
            "Zakázka", 
            "Kód druhu objednávky",
            "Druh objednávky",
            "Kód stavu",
            "Stav",
            "Částka s DPH",
            "Částka bez DPH",
            "Částka v měně",
            "Kurz",
            "Měna",
            "Datum kurzu",
            "Související dokument",
            "Termín dodání popis",
            "Účet organizace", 
            "Účet partnera", 
            "Způsob úhrady",
            "Doklady",
            "Rozpis čerpání"
            });
            if (ApplicationIdentifiers.IsPeltaVan())
            {
                result.AddRange(new string[]{
                "Výběrové řízení",
                "Výběrové řízení popis",
                "Technická pomoc",
                "Informační zdroj",
                });
            } 

           return result.ToArray();
        }

        /// <summary>
        /// Vrací létra guidů pro právo k DataSet.ColumnName.
        /// </summary>
        /// <returns></returns>
        public static string[] GuidsProPravo()
        {
            // The code and name columns of one lookup map to the same id column, so both
            // kodStrediska and stredisko map to cStredisko_id, while plain values such as castka
            // keep their own name.
            var result = new List<string>();
            result.AddRange(new string[] 
            {
            "cislo", 
            "datumVystaveni", 
            "cZamestnanec_id", 
            "cZamestnanec_id", 
            "predmet", 
            "terminDodani", 
            "duvodStornovani", 
            "poznamka", 
            "mistoDodani", 
            "cStredisko_id", 
            "cStredisko_id",
            "cPobocka_id", 
            "cPobocka_id", 
            "cZakazka_id",
            "cZakazka_id", 
            "cDruhyObjednavek_id",  
            "cDruhyObjednavek_id",
            "cObjednavkaStav_id",
            "cObjednavkaStav_id",
            "castka",
            "castkaBezDPH",
            "castkaCM",
            "kurz",
            "kodMena",
            "datumKurzu",
            "souvisejiciDokument",
            "terminDodaniPopis",
            "cBankovniUcet_org_id",
            "cBankovniUcet_part_id", 
            "cPlatbaZpusobUhrady_id",
            "doklady",
            "maRozpisCerpani"
            });
            if (ApplicationIdentifiers.IsPeltaVan())
            {
                result.AddRange(new string[]{
                "vyberoveRizeni",
                "vyberoveRizeniPopis",
                "technickaPomoc",
                "informacniZdroj"
                });
            } 

            return result.ToArray();
        }

        #endregion
    }
}
