using System;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using CYVETO.WinControls.Interfaces;
namespace CYVETO.WinControls.Basic {
	/// <summary>
	/// Label :-)
	/// </summary>
	[CYVETO.Sys.XamlPrizpusobeni.MDAName("CYVETOBasic:CYVETOLabel")]
	public class AvLabel : Label, IDynamicText, IUID {
		#region PristPropertynastaveni

		private String uid;
		[DefaultValue((string)null)]
		public String UID
		{
			get { return uid; }
			set { uid = value; }
		}

		/// <summary>
		/// Redeclared only so the designer treats true as the default, matching
		/// InitializeComponent.
		/// </summary>
		[DefaultValue(true)]
		public new Boolean AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			}
		}
		
		private String guidProText;
		/// <summary>
		/// GUID pro vyhledani dynamickeho textu v XMLu - neni totozne z GUIDem zobrazeneho textu
		/// </summary>
		[DefaultValue((string)null)]
    public string GuidProText {
      get { return guidProText; }
      set {
        guidProText = value;
        // Re-assigning Text re-runs the setter so the dynamic text is looked up with the new GUID;
        // null or empty leaves Text untouched.
        if (guidProText != null && guidProText.Length > 0)
          Text = Text;
      }
    }

		private Boolean ignore = false;
		/// <summary>
		/// Pokud je nastavena na JOP (JeOtevrenyProzkouseni) musi po aplikaci estisteideformulare byt Ignore nastaven na JOP
		/// </summary>
		[DefaultValue(false)]
		public Boolean Ignore
		{
			get { return ignore; }
			set { ignore = value; }
		}
		#endregion
		#region Konstruktory
		/// <summary>
		/// Konstruktor - nastavuje inicialni hodnoty, vola InitializeComponent
		/// </summary>
		public AvLabel() {
			// Registers before InitializeComponent, because InitializeComponent sets Text and that
			// setter updates this guid's table entry.
			CYVETO.CYVETOFramework.KontrolaPameti.ZapisObjektDoTabulky(this.guid, "AvLabel");
			InitializeComponent();
		}
		/// <summary>
		/// Unikatni GUID pro hidden ovladani kontroly pameti
		/// </summary>
		private string guid = Guid.NewGuid().ToString();
		protected override void Dispose(bool disposing) {
			// Removes the table entry registered in the constructor before the base disposes.
			CYVETO.CYVETOFramework.KontrolaPameti.OdmazniObjektZTabulky(this.guid);
			base.Dispose(disposing);
		}
		#endregion Konstruktory

		#region PropertyText
		private String text;
		[DefaultValue("Novej popisek")]
		public new String Text
		{
			get
			{
				return text;
			}
			set
			{
				try
				{
					Control cParent = Parent;
					// Builds the description outward, for example "form.panel.lbl | Caption".
					String sParent = Name + " | " + value;
					while (cParent != null)
					{
						sParent = cParent.Name + "." + sParent;
						cParent = cParent.Parent;
					}
					CYVETO.CYVETOFramework.KontrolaPameti.ObnovPopisVTabulce(this.guid, "AvLabel | " + sParent);
				}
				catch(Exception err)
				{
					// Errors are reported only when JsemNaProseku is true; otherwise they are
					// swallowed so setting Text never throws from here.
					if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
						CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(err);
				}
				if (CYVETO.WinControls.Utils.Texty.NacitatPopiskyZTextyXml)
				{
					string stext = "";
					// The design surface, labels without a GUID and ignored labels keep the
					// assigned value.
					if (!DesignMode && GuidProText != null && !Ignore)
					{
						ForeColor = AvStyle.DynamicTextColor;
						stext = CYVETO.WinControls.Utils.Texty.VratText(this);
					}
					// An empty lookup result falls back to the assigned value.
					text = (stext.Length > 0) ? stext : value;
				}
				else
					text = value;
				base.Text = text;
			}
		}
		#endregion PropertyText

		/// <summary>
		/// Inicialiace vsech komponent pridanych do Labelu
		/// </summary>
		private void InitializeComponent() {
			this.AutoSize = true;
			this.Text = "Novej popisek";
		}
	}
}
