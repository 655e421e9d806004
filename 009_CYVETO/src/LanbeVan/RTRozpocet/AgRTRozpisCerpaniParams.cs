using System;

namespace CYVETO.LanbeVan.RTRozpocet
{
    /// <summary>Parameters of the budget-drawing breakdown (cRTRozpisCerpani) of a primary document.</summary>
    public class AgRTRozpisCerpaniParams
    {
        /// <summary>The primary document a breakdown belongs to and how cRTRozpisCerpani points at it.</summary>
        public class PrvotniDokladInfo
        {
            /// <summary>
            /// AK = order, ZAD = request, SPP = payment calendar (breakdowns on their lines);
            /// ObjednavkaRadky = a line of an order.
            /// </summary>
            public enum TypPrvDokladuEnum
            {
                AK,
                ZAD,
                SPP,
                ObjednavkaRadky
            }

            /// <summary>How the breakdown refers to the document: the column of cRTRozpisCerpani (Properta).</summary>
            public class TypInfo
            {
                public readonly string Properta;

                public TypInfo(string properta)
                {
                    Properta = properta;
                }
            }

            private readonly Guid sessionId;

            public TypPrvDokladuEnum TypPrvotnihoDokladu;

            public PrvotniDokladInfo(Guid sessionId)
            {
                this.sessionId = sessionId;
            }

            public TypInfo TypPrvotnihoDokladuInfo
            {
                get
                {
                    switch (TypPrvotnihoDokladu)
                    {
                        case TypPrvDokladuEnum.AK:
                        case TypPrvDokladuEnum.ObjednavkaRadky:
                            return new TypInfo("cObjednavkaRadek_id");
                        case TypPrvDokladuEnum.ZAD:
                            return new TypInfo("cZadankaRadek_id");
                        default:
                            return new TypInfo("cPlatebniKalendarRadek_id");
                    }
                }
            }
        }
    }
}
