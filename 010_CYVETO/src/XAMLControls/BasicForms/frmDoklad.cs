/*
 * Form for a document within a given agenda. It adds nothing of its own and passes the agenda
 * straight to the frmDoklad2 base constructor.
 */
using System.Windows.Forms;

using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.Sys;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.XAMLControls.BasicForms
{
	/// <summary>
	/// Vzorovy formular dokladu.
	/// </summary>
	public class frmDoklad : frmDoklad2
	{
		public frmDoklad(CYVETOFramework.PraAgenda agenda) : base(agenda) {}

	}
}
