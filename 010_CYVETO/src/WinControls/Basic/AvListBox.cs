/*
 * A ListBox that also carries a UID string, stored as given and null by default.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Seznam položek s identifikátorem.
	/// </summary>
	public class AvListBox : ListBox, IUID
	{
		private string uid;

		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}
	}
}
