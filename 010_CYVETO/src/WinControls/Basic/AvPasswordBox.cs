/*
 * Text box for password entry that masks its input with a bullet character. It exposes the same
 * text as plain Password and as CryptedText, which goes through a Cipher on every read and every
 * write.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework.Security;
using CYVETO.Sys.XamlPrizpusobeni;
namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Textbox pro zadavani hesel.
	/// </summary>
	[MDAName("CYVETOBasic:CYVETOPasswordBox")]
    public class AvPasswordBox : AvTextBox
	{
        /// <inheritdoc/>
        public AvPasswordBox()
		{
			PasswordChar = Convert.ToChar("●");
        }

        /// <inheritdoc/>
        public string Password
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <inheritdoc/>
        public string CryptedText
        {
            get
            {
                Cipher ciph = new Cipher();
                // A new Cipher encrypts the current plain text on each read, so the encrypted form
                // is never kept.
                string CryptedText = ciph.Encrypt(this.Password);
                return CryptedText;
            }
            set
            {
                Cipher ciph = new Cipher();
                // The setter decrypts the given value and stores the plain result, so Password
                // then returns it unencrypted.
                string DecryptText = ciph.Decrypt(value);
                this.Password = DecryptText;
            }
        }

	}
}
