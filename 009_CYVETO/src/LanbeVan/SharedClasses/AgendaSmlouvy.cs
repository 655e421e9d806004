using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Agenda SO Smlouva
    /// </summary>
    public class AgendaSmlouvy
    {

        #region Enumy

        /// <summary>
        /// Enumerátoru pro zaznamy Platnost.
        /// </summary>
        public enum Platnost
        {
            /// <summary>
            /// The explicit values 0 and 1 pin the stored numbers; reordering the members does not
            /// change them.
            /// </summary>
            Platne = 0,
            Neplatne = 1,
        }
        #endregion


}
}
