/*
 * Subclass that only forwards two base constructors, the detail form alone or with history object
 * and table, and adds no behaviour.
 */
namespace CYVETO.XAMLControls.Agendy
{
    public class CYVETODetailTabProAgendu : CYVETO.WinControls.Agendy.AvDetailTabProAgendu
    {
        public CYVETODetailTabProAgendu(CYVETO.WinControls.Custom.AvFormBasedOnUserControl detailForm) : base(detailForm)
        {

        }

        public CYVETODetailTabProAgendu(CYVETO.WinControls.Custom.AvFormBasedOnUserControl detailForm, string historicObject, 
             string historicObjectTable): base(detailForm, historicObject, historicObjectTable)
        {
        }

    }
}
