/*
 * Exposes the WinControls save-and-add generic form under XAMLControls, passing the agenda to its
 * base.
 */
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.XAMLControls.BasicForms
{
    public class CYVETOFormUlozAPridej<T> : WinControls.BasicForms.CYVETOFormUlozAPridej<T> where T : SmallBaseObject
    {
        public CYVETOFormUlozAPridej( PraAgenda agenda ) : base ( agenda )
        { }
    }
}
