/*
 * A CheckBox that carries a text GUID, a UID and a developer tooltip text, all stored as given.
 * TextAlignCYVETO sets the text alignment and moves the box to match.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Zaškrtávací políčko s textem podle GuidProText (texty.xml).
	/// </summary>
	public class AvCheckBox : CheckBox, IDynamicText, IUID, IDeveloperToolTip
	{
		private string guidProText;
		private string uid;
		private string textProDeveloperToolTip;

		public AvCheckBox()
		{
		}

		[DefaultValue(null)]
		public string GuidProText
		{
			get { return guidProText; }
			set { guidProText = value; }
		}

		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		/// <summary>
		/// Zarovnání textu; text vpravo od políčka dává políčko na pravý okraj.
		/// </summary>
		[DefaultValue(ContentAlignment.MiddleLeft)]
		public ContentAlignment TextAlignCYVETO
		{
			get { return TextAlign; }
			set
			{
				TextAlign = value;
				// Only the three right alignments put the box on the right edge; every other
				// value, centre included, puts it on the left.
				if (value == ContentAlignment.MiddleRight || value == ContentAlignment.TopRight || value == ContentAlignment.BottomRight)
					CheckAlign = ContentAlignment.MiddleRight;
				else
					CheckAlign = ContentAlignment.MiddleLeft;
			}
		}

		/// <summary>
		/// Hidden from the property grid and never written by the designer, so it is only set at
		/// run time.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TextProDeveloperToolTip
		{
			get { return textProDeveloperToolTip; }
			set { textProDeveloperToolTip = value; }
		}
	}//konec AvCheckBox
}
