/*
 * Document-type lookup whose only difference is that its get-only overrides always report
 * Multiselect and UseTempTable as true.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikTypuDokladuMulti : CiselnikTypuDokladu
    {
        public CiselnikTypuDokladuMulti()
            : base()
        {
        }

        public override bool Multiselect
        {
            get
            {
                return true;
            }
        }

        public override bool UseTempTable
        {
            get
            {
                return true;
            }
        }
    }
}
