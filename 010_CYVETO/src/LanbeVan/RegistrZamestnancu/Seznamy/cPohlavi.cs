/*
 * Drop-down list with two fixed gender codes, M for Muž and Z for Žena, set in the constructor; no
 * data source is read.
 */
using System.Windows.Forms ;
using CYVETO.WinControls.Custom ;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic ;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.LanbeVan.RegistrZamestnancu.Seznamy
{
	/// <summary>
	/// Summary description for cPohlavi.
	/// </summary>
	public class cPohlavi : DropDownSeznam
	{
		public cPohlavi()
			:base()
		{
			this.Items=new cPohlavi.DDItem[]{new DDItem("M","Muž"),new DDItem("Z","Žena")};
		}
	}
}
