/*
 * Builds, but does not run, a SQL text fragment that yields bit 1 when a document has at least one
 * row in cRTRozpisCerpani and 0 otherwise. The fragment is meant to be embedded in a larger query.
 */
using CYVETO.CYVETOFramework;
using CYVETO.LanbeVan.RTRozpocet;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgendaRTRozpisCerpaniRadek
    {

        /// <summary>
        /// Vrati podminku pro porovnani pro sloupec 'MaRozpisCerpani'.
        /// </summary>
        /// <param name="prefixPredDokladu">prefix predchoziho dokladu</param>
        /// <param name="typPrvDokladu">prvotni doklad</param>
        /// <returns></returns>
        public static string VratVyrazDoWheruProSloupecMaRozpisCerpani(AgRTRozpisCerpaniParams.PrvotniDokladInfo.TypPrvDokladuEnum typPrvDokladu,string prefixPredDokladu)
        {
            // Only the default branch uses this object: it reads Properta to name the
            // cRTRozpisCerpani column that points at the document.
            AgRTRozpisCerpaniParams.PrvotniDokladInfo typPrvotnihoDokladu = new AgRTRozpisCerpaniParams.PrvotniDokladInfo(Session.Current.ID.ToGuid());
            typPrvotnihoDokladu.TypPrvotnihoDokladu = typPrvDokladu;

            // Turns a table alias into a qualifier, so prefix "F" yields "F.id". A null or empty
            // prefix leaves a bare "id".
            if (!string.IsNullOrEmpty(prefixPredDokladu))
                prefixPredDokladu += ".";

            string select = "cast(case when exists(select top 1 1 from ";

            // AK, ZAD and SPP go through a row table joined to cRTRozpisCerpani on the row id and
            // filter by that row table's header-id column. Every other type filters a column of
            // cRTRozpisCerpani directly.
            switch (typPrvDokladu)
            {
                case AgRTRozpisCerpaniParams.PrvotniDokladInfo.TypPrvDokladuEnum.AK:
                    select += "dbo.cObjednavkaRadek DR (nolock) join dbo.cRTRozpisCerpani RC (nolock) on RC.cObjednavkaRadek_id = DR.id where DR.cObjednavka_id";
                    break;
                case AgRTRozpisCerpaniParams.PrvotniDokladInfo.TypPrvDokladuEnum.ZAD:
                    select += "dbo.cZadankaRadek DR (nolock) join dbo.cRTRozpisCerpani RC (nolock) on RC.cZadankaRadek_id = DR.id where DR.cZadanka_id";
                    break;
                case AgRTRozpisCerpaniParams.PrvotniDokladInfo.TypPrvDokladuEnum.SPP:
                    select += "dbo.cPlatebniKalendarRadek DR (nolock) join dbo.cRTRozpisCerpani RC (nolock) on RC.cPlatebniKalendarRadek_id = DR.id where DR.cPlatebniKalendar_id";
                    break;
                default:
                    select += "dbo.cRTRozpisCerpani RC (nolock) where RC." + typPrvotnihoDokladu.TypPrvotnihoDokladuInfo.Properta;
                    break;
            }

            select += " = " + prefixPredDokladu + "id) then 1 else 0 end as bit)";

            // For ZAD with prefix "Z", the text ends "where DR.cZadanka_id = Z.id) then 1 else 0
            // end as bit)".
            return select;
        }
    }

}
