/*
 * Module parameter agenda that gives its AgParametryModulu base the window type to show and then
 * runs the base init.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.DMS
{
    public class AgendaParametryElo : AgParametryModulu
    {
        /// <summary>
        ///  Konstruktor pro parametry modulu
        /// </summary>
        /// <param name="agenda"></param>
        public AgendaParametryElo(CYVETOFramework.IDefiniceAgendy agenda) : base(agenda)
        {
            // Must be set before init, because init creates the window only when this type is
            // non-null.
            this.TypeOknoSParametryWin = typeof(frmParametryElo);
            init();
        }
    }
}
