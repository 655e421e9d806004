using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Formulář dokladu: hlavička (HorniPanel) a řádky dokladu (panel řádků). V detailu agendy jde hlavička
	/// na první záložku a řádky na vlastní záložku "Řádky".
	/// </summary>
	public class frmDoklad2 : frmUlozAPridej, IHlavickaDokladu
	{
		/// <summary>Panel řádků dokladu; potomci do něj vkládají seznam řádků.</summary>
		protected AvPanel PanelRadku = new AvPanel();

		public frmDoklad2(PraAgenda agenda) : base(agenda)
		{
			PanelRadku.Dock = DockStyle.Fill;
		}

		public virtual Control GetControlProHlavickuDetailu()
		{
			HorniPanel.Dock = DockStyle.Fill;
			return HorniPanel;
		}

		public virtual Control GetControlProRadkyDetailu()
		{
			return PanelRadku;
		}

		public Control GetDokladForm()
		{
			return this;
		}
	}
}
