/*
 * Provides a masked text box for decimal money values, with a default mask of 15 digits and 2
 * decimals. When allowed, pressing * opens a frmTextBoxMoneyAdd popup next to the box and disables
 * the box while the popup is open. On the popup's Closing event the saved Enabled state is
 * restored and the popup's value is added to Hodnota. Hodnota is read from CiselnaHodnota and
 * written back as text, clamped to zero according to the sign mode. RozsahHodnot reads or rewrites
 * the sign letter in the mask, and a subclass switches the mask to 3 decimals.
 */
using System;

using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Utils;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.XamlPrizpusobeni;


namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// TextBox pro povinne cislo zlatku
	/// programova nazev textboxu "Hodnota"
	/// </summary>
	[MDANameAttribute("CYVETOBasic:CYVETOTextBoxDecimal")]
	public class AvTextBoxMoney : AvTextBoxMask, CYVETO.CYVETOFramework.Interfaces.ISourceProFiltry
	{
		/// <summary>
		/// Application-wide switch with a read-only accessor; the popup opens only if both this
		/// flag and the per-instance flag are true.
		/// </summary>
		private static bool povolCelyAplikaciPridavatVNovymTextBoxuMoney = true;
		/// <summary>
		/// Holds the Enabled state saved just before the popup disables the box, so frmTBMA_Closing
		/// can restore it.
		/// </summary>
		private bool puvodniEnabled;
		private frmTextBoxMoneyAdd frmTBMA;
		private bool povolPridavatVNovymTextBoxu = true;
        private event EventHandler valueChanged;
        private bool nulaJeValidni = false;
		public AvTextBoxMoney()
			: base()
		{
			this.Mask  = "%#15,2OF ";
			this.ZobrazitMasku = false;
			TextChanged                                += new System.EventHandler(AvTextBoxMoney_TextChanged);
			this.KeyUp                             += new System.Windows.Forms.KeyEventHandler(this.AvTextBoxMoney_KeyUp);
		}
        public override bool NastavSiNahodnouHodnotu()
        {
            bool b = false;
            if (!NenastavovatNahodnouHodnotu)
            {
                Random rn = new Random();
                double res = 0;
                // NextDouble can return exactly 0, so the loop retries until the value is nonzero.
                // The result lies between 0 and 1000 and passes IsValid even when zero is not
                // allowed.
                while (res == 0)
                    res = rn.NextDouble();
                this.Hodnota = (DBDecimal)Convert.ToDecimal(res * 1000);
                b = true;
            }
            return b;
        }
		public static bool PovolCelyAplikaciPridavatVNovymTextBoxuMoney
		{
			get
			{
				return povolCelyAplikaciPridavatVNovymTextBoxuMoney;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool PovolPridavatVNovymTextBoxu
		{
			get
			{
				return povolPridavatVNovymTextBoxu;
			}
			set
			{
				povolPridavatVNovymTextBoxu = value;
			}
		}


		private void AvTextBoxMoney_KeyUp(object sender, KeyEventArgs e)
		{
			int podkladY,
				podkladX;
            Control podkladContainer;


			try
			{
				
				// Both numpad Multiply and Shift+8 trigger the popup, and a read-only box never
				// opens it.
				if (povolCelyAplikaciPridavatVNovymTextBoxuMoney && !this.ReadOnly && povolPridavatVNovymTextBoxu && (e.KeyCode == Keys.Multiply || (e.KeyCode == Keys.D8 && e.Shift))) 
				{
					podkladY = 0;
					podkladX = 0;

					try
					{
						// Vyplnim pocatecni pozici frmTextBoxMoneyAdd
						podkladContainer=this;

						// Adds up Left/Top of every control up the parent chain, plus the Thisform
						// offset of any AvFormBasedOnUserControl. For example, a box at Left 10 in
						// a panel at Left 50 gives X = 60.
						while (podkladContainer.Parent != null)
						{
							podkladY += podkladContainer.Top;
							podkladX += podkladContainer.Left;

							if (podkladContainer is AvFormBasedOnUserControl)
							{
								if (((AvFormBasedOnUserControl)podkladContainer).Thisform != null)
								{
									podkladY += ((AvFormBasedOnUserControl)podkladContainer).Thisform.Top;
									podkladX += ((AvFormBasedOnUserControl)podkladContainer).Thisform.Left;
								}
							}

							podkladContainer = podkladContainer.Parent;
						}
					}
					catch (Exception ex)
					{
						// If the position walk throws, both coordinates become Int32.MinValue, the
						// error goes to the developer-only report, and the popup is still shown.
						podkladX = Int32.MinValue;
						podkladY = Int32.MinValue;
						CYVETOErrors.UserErrorsDeveloperOnly(ex);
					}

					this.puvodniEnabled = this.Enabled;
					this.Enabled = false;
					// Zobrazim frmTextBoxMoneyAdd
					this.frmTBMA = new frmTextBoxMoneyAdd();
					// ToUpper runs before replacing K and Z with O, so lowercase sign letters are
					// caught too. The popup then accepts both signs whatever this box's sign
					// restriction is.
					this.frmTBMA.NastavMasku(Mask.ToUpper().Replace('K','O').Replace('Z','O'));
					this.frmTBMA.Closing += new System.ComponentModel.CancelEventHandler(this.frmTBMA_Closing);
					this.frmTBMA.ZobrazSe(podkladX, podkladY, this.Width);
					// Returning here skips e.Handled at the end, so the key is marked handled only
					// when no popup was opened.
					return;
				}
			}
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
			e.Handled  = true;
		}
		private void frmTBMA_Closing(object sender, CancelEventArgs e)
		{
			try
			{
				this.Enabled = this.puvodniEnabled;
              
				// The popup's value is added only when it reports VemSiHodnotu, and its flag is
				// then reset. The sum passes through the Hodnota setter, so in Kladna mode 5 +
				// (-8) = -3 is shown as "0".
				if (this.frmTBMA.VemSiHodnotu)
				{
					if (this.frmTBMA.Hodnota != 0)
					{
						this.Hodnota += this.frmTBMA.Hodnota;
					}
					this.frmTBMA.NastavVemSiHodnotu(false);
				}
				this.Focus();
			}
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
            // Runs even after a caught error, letting pending window messages process after the
            // popup closes.
            Utils.Utils.AvApplicationDoEvents();
		}

        public enum KladneZaporneOboji
        {
            PouzeKladna,
            PouzeZaporna,
            Oboji,
            kladneIZaporne = Oboji,
            Pouze_Kladne = PouzeKladna
        }

        public KladneZaporneOboji RozsahHodnot
        {
            get
            {
                // IndexOf > 0 ignores a letter at position 0, and K wins over Z if both appear.
                // The default mask "%#15,2OF " has neither, so the result is Oboji.
                if (Mask.IndexOf('K') > 0)
                    return AvTextBoxMoney.KladneZaporneOboji.PouzeKladna;
                else if (Mask.IndexOf('Z') > 0)
                    return AvTextBoxMoney.KladneZaporneOboji.PouzeZaporna;
                return AvTextBoxMoney.KladneZaporneOboji.Oboji;
            }
            set
            {
                // Replace changes every occurrence of the letter in the mask. PouzeKladna turns
                // "%#15,2OF " into "%#15,2KF ".
                switch (value)
                {

                    case KladneZaporneOboji.PouzeKladna:
                        Mask = Mask.Replace('Z', 'K').Replace('O', 'K');
                        break;
                    case KladneZaporneOboji.PouzeZaporna:
                        Mask = Mask.Replace('K', 'Z').Replace('O', 'Z');
                        break;
                    default:
                        Mask = Mask.Replace('Z', 'O').Replace('K', 'O');
                        break;

                }
            }
        }

        public event EventHandler ValueChanged
        {
            add { valueChanged += value; }
            remove { valueChanged -= value; }
        }      
        private void AvTextBoxMoney_TextChanged(object sender, EventArgs e)
        {
            // Fires on every text change, including those made by the Hodnota setter.
            if (valueChanged != null)
                valueChanged(this, e);
        }

        [DefaultValue(false)]
        public bool IsZeroValid
        {
            get
            {
                return nulaJeValidni;
            }
            set
            {
                nulaJeValidni = value;
            }
        }

        /// <summary>
        /// Has a side effect: a null value is replaced by 0 before returning false. Zero is invalid
        /// unless IsZeroValid is set.
        /// </summary>
        public override bool IsValid()
        {
            if (this.Hodnota.IsNull)
            {
                this.Hodnota = (DBDecimal)0;
                return false;
            }
            else
            {
                if (Hodnota.ToDecimal() == 0)
                    if (!nulaJeValidni)
                        return false;                
            }

            return true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual DBDecimal Hodnota
        {
            set
            {
                if (value.IsNull)
                {
                    this.Text = "";
                }
                else
                {
                    
                    // The clamp follows the base class's KladnaZapornaOboji, not RozsahHodnot. A
                    // value of the wrong sign is written as "0" instead of being rejected.
                    switch (this.KladnaZapornaOboji)
                    {
                        case CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.Kladna:
                            if (value < (DBDecimal)0)
                                this.Text = "0";
                            else
                                this.Text = value.ToDecimal().ToString();
                            break;
                        case CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.Zaporna:
                            if (value > (DBDecimal)0)
                                this.Text = "0";
                            else
                                this.Text = value.ToDecimal().ToString();
                            break;
                        default:
                            this.Text = value.ToDecimal().ToString();
                            break;
                    }
                }
            }

            get
            {
                DBDecimal d = DBDecimal.Null;
                // The numeric value is converted through its string form into a DBDecimal.
                d = (DBDecimal)CiselnaHodnota.ToString();
                return d;
            }
        }       
	}

    public class AvTextBoxMoney3DP : AvTextBoxMoney
    {
        public AvTextBoxMoney3DP()
        {
            // Same control with 3 decimal places and PriLostFocusDoplnDleMasky turned off.
            Mask = "%#15,3OF ";
            this.ZobrazitMasku = false;
            PriLostFocusDoplnDleMasky = false;
        }
    }
}
