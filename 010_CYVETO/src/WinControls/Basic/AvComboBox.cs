/*
 * A ComboBox that adds a required flag checked by IsValid, a highlight colour and a random pick
 * for automated filling. Access comes from the user's rights: RefreshSecurityStatus reads the
 * rights for GuidProPravo and sets Pristup, and Pristup then drives Enabled and Visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Security;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Rozbalovací seznam s povinností, zvýrazněním a přístupem podle práv.
	/// </summary>
	public class AvComboBox : ComboBox, ICheckable, ISecurityWinControl, IUID
	{
		private bool povinne;
		private bool zvyraznit;
		private string uid;
		private string guidProPravo;
		private ConditionList condList;
		private Pristupnosti pristup = Pristupnosti.Zapis;
		private AvPictureBox pictureBoxProNevyplneny;

		public AvComboBox()
		{
		}

		[DefaultValue(false)]
		public bool NenastavovatNahodnouHodnotu { get; set; }

		/// <summary>Vybere náhodnou položku (pro automat); false, když to není dovoleno nebo není z čeho.</summary>
		public virtual bool NastavSiNahodnouHodnotu()
		{
			// Refuses when turned off or when there are no items, so Next never gets zero.
			if (NenastavovatNahodnouHodnotu || Items.Count == 0) return false;
			// Next(Count) yields 0 to Count - 1, always a valid index.
			SelectedIndex = new Random().Next(Items.Count);
			return true;
		}

		/// <summary>Pole se zvýrazní barvou pro povinné položky.</summary>
		[DefaultValue(false)]
		public bool Zvyraznit
		{
			get { return zvyraznit; }
			// Turning the highlight off restores the standard window colour, not any colour set
			// earlier.
			set { zvyraznit = value; BackColor = value ? AvStyle.Zvyraznit : SystemColors.Window; }
		}

		#region ICheckable
		[DefaultValue(false)]
		public bool Povinne { get { return povinne; } set { povinne = value; } }

		public virtual bool IsValid()
		{
			// A required combo is valid with a selection, or with typed text when it is not a
			// DropDownList. For example, required DropDownList with SelectedIndex -1 gives false,
			// while a DropDown with typed text gives true even without a selection.
			return !povinne || SelectedIndex >= 0 || (DropDownStyle != ComboBoxStyle.DropDownList && Text.Length > 0);
		}

		public virtual string ErrorMessageProNevyplneny { get { return AvTextBox.ErrorMessageProNevyplnenyGlobal; } }
		public virtual string ErrorMessageToolTipNadVykricnikemProNevyplneny { get { return AvTextBox.ErrorMessageToolTipProNevyplneneControlkyGlobal; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AvPictureBox PictureBoxProNevyplneny { get { return pictureBoxProNevyplneny; } set { pictureBoxProNevyplneny = value; } }
		#endregion

		#region ISecurityWinControl, IUID
		[DefaultValue(null)]
		public string GuidProPravo { get { return guidProPravo; } set { guidProPravo = value; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ConditionList CondList { get { return condList; } set { condList = value; } }

		[DefaultValue(Pristupnosti.Zapis)]
		public Pristupnosti Pristup
		{
			get { return pristup; }
			set
			{
				pristup = value;
				// Zapis leaves the combo enabled and visible. Cteni keeps it visible but disabled.
				// Zakaz hides it.
				base.Enabled = value == Pristupnosti.Zapis;
				Visible = value != Pristupnosti.Zakaz;
			}
		}

		/// <summary>Přístup podle práv uživatele k GuidProPravo (s podmínkami CondList, jsou-li zadány).</summary>
		public void RefreshSecurityStatus()
		{
			// Without a GUID the access set in code or the designer stays as it is.
			if (guidProPravo == null) return;
			var prava = CYVETO.CYVETOFramework.Session.Current.Rights;
			// Decides whether the condition-aware overloads of the rights checks are used.
			bool sPodminkami = CYVETO.WinControls.Utils.Utils.PravaSPodminkama(condList);
			// Checks run write, then read, then deny, and the first that passes wins. If none
			// passes, Pristup keeps its previous value.
			if (sPodminkami ? prava.IsAccessWrite(guidProPravo, condList) : prava.IsAccessWrite(guidProPravo))
				Pristup = Pristupnosti.Zapis;
			else if (sPodminkami ? prava.IsAccessRead(guidProPravo, condList) : prava.IsAccessRead(guidProPravo))
				Pristup = Pristupnosti.Cteni;
			else if (sPodminkami ? prava.IsAccessDeny(guidProPravo, condList) : prava.IsAccessDeny(guidProPravo))
				Pristup = Pristupnosti.Zakaz;
		}

		[DefaultValue(null)]
		public string UID { get { return uid; } set { uid = value; } }
		#endregion
	}
}
