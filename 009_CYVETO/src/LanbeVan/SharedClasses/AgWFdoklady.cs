using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Třída pro danou agendu s častými operacemi.
    /// </summary>
    public class AgWFdoklady
    {

        #region Enumy

        /// <summary>
        /// Struktura enumerátoru pro jednotlivé typy agend.
        /// </summary>
        public enum TypAgendy
        {
            /// <summary>
            /// Probably the agenda limited to the current user's own documents, beside WFDoklady
            /// for all of them.
            /// </summary>
            MojeWFDoklady,
            WFDoklady
        }
        #endregion
    }
}
