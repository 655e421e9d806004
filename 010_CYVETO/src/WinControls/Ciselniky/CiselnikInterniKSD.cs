/*
 * Configures an AvCiselnik lookup over "cInterniKSD", keyed on id, displaying kod with text as the
 * detail. Its popup shows kod and uzivatelskyText.
 */
using System.ComponentModel;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// CiselnikInterniKSD.
	/// </summary>
	public class CiselnikInterniKSD : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// CiselnikInterniKSD
		/// </summary>
		public CiselnikInterniKSD()
		{
			// Exceptions are caught and dropped silently, so a failed setup leaves the control
			// partly configured with no message.
			try 
			{
				InitializeComponent();

				KeyField = "id";
				DisplayField = "kod";
				DetailField = "text";

				AddPopupColumn("kod", "Kód", 30);
				AddPopupColumn("uzivatelskyText", "Popis", 150);

				Init("cInterniKSD");
			}
			catch {}
		}

		/// <summary>
		/// všechny komponenty
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary>
		/// nepoužívá se - designer
		/// </summary>
		private void InitializeComponent()
		{
            this.Name = "CiselnikInterniKSD";
            this.Size = new System.Drawing.Size(279, 23);
		}
		#endregion
	}
}
