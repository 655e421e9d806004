namespace CYVETO.WinControls.Basic {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using CYVETO.WinControls.Agendy;
	using CYVETO.CYVETOFramework;
	using CYVETO.WinControls.Filter;


	/// <summary>
	/// Summary description for AvTextBoxButton.
	/// </summary>
	public class AvTextBoxButton : AvUserControl, CYVETO.WinControls.Interfaces.ICheckable, CYVETO.CYVETOFramework.IKontrolaPameti
	{
		private AvTextBoxButton.myButtonEdit locButtonEdit;
		private System.EventHandler buttonClickEventHandler;
		private System.EventHandler textChangedEventHandler;


			private bool nenastavovatNahodnouHodnotu = false;

			public bool NenastavovatNahodnouHodnotu
			{get{ return nenastavovatNahodnouHodnotu;}set{ nenastavovatNahodnouHodnotu = value;}}
			/// <summary>
			/// This always returns false, and unless NenastavovatNahodnouHodnotu is set it also
			/// shows a developer-only message.
			/// </summary>
			public virtual bool NastavSiNahodnouHodnotu()
			{
				bool result = false;
				//nechat pokud chceme aby na default nenastavovalo
				if(!nenastavovatNahodnouHodnotu) OnlyDevelopers.MessageBoxShow("AvTextBoxButton: neni zvolen zpusob nastaveni nahodne hodnoty");
				return result;
			}

		
		
		/// <summary>
		/// Handlers are detached before the editor is disposed, so it can no longer call back into
		/// this control. A failure here goes only to the developer error report, and the base
		/// cleanup still runs in its own try.
		/// </summary>
		public override void OdstranSiObjekty()
		{
			Nasilnik = true;
			try
			{
				this.locButtonEdit.ButtonClick -= new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonClick);
				this.locButtonEdit.TextChanged -= new EventHandler(this.onTextChanged);
				this.locButtonEdit.Properties.Buttons.Clear();
				if(locButtonEdit != null) locButtonEdit.Dispose();
				locButtonEdit = null;
			}
			catch(Exception ex)
			{
				try{CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);}catch{}
			}
			try{base.OdstranSiObjekty();}catch(Exception ex){CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);}
		
		}

		/// <summary>
		/// Událost kliknutí na tlačítko
		/// </summary>
		public event EventHandler ButtonClick
		{
			// Subscriptions are kept in a private delegate. Combining with a null list yields just
			// the new handler, and removing a handler that was never added leaves the list
			// unchanged.
			add
			{
				buttonClickEventHandler = (EventHandler)System.Delegate.Combine(buttonClickEventHandler, value);
			}
			remove
			{
				buttonClickEventHandler = (EventHandler)System.Delegate.Remove(buttonClickEventHandler, value);

			}

		}

		/// <summary>
		/// Událost změny textu
		/// </summary>
		public event System.EventHandler TextChanged
		{
			add
			{
				textChangedEventHandler = (System.EventHandler)System.Delegate.Combine(textChangedEventHandler, value);
			}
			remove
			{
				textChangedEventHandler = (System.EventHandler)System.Delegate.Remove(textChangedEventHandler, value);

			}

		}

		

		#region Runtime

		/// <summary>
		/// GUID FormCache
		/// </summary>
		private string guid = System.Guid.NewGuid().ToString();
		private System.ComponentModel.Container components = null;

		public AvTextBoxButton()
		{
			// Each instance registers under its own guid. Dispose removes that entry whether or
			// not disposing is true.
			CYVETO.CYVETOFramework.KontrolaPameti.ZapisObjektDoTabulky(guid, "AvTextBoxButton");
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Only the Windows XP client visual style switches the border to HotFlat; every other
			// style keeps the Style3D set in InitializeComponent.
			if(CYVETO.CYVETOFramework.Enviroment.VisualStyleClient == CYVETO.CYVETOFramework.Enviroment.VisualStyleEnum.WindowsXP)
				this.locButtonEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			
			this.locButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonClick);
			this.locButtonEdit.TextChanged += new EventHandler(this.onTextChanged);
		}

		/// <summary>
		/// OnTextChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void onTextChanged(object sender, System.EventArgs e)
		{
			// The inner editor is passed on as sender, unlike ButtonClick, which passes this
			// control.
			if(this.textChangedEventHandler != null)
				this.textChangedEventHandler(sender, e);
		}

		#region Properties

		/// <summary>
		/// Zda je prvek povinny
		/// </summary>
		[DefaultValue(false)]
		public bool Povinne
		{
			get
			{
				return this.locButtonEdit.Povinne;
			}
			set
			{
				this.locButtonEdit.Povinne = value;
			}
		}

		/// <summary>
		/// Provadi validaci prvku
		/// </summary>
		/// <returns>Vraci logickou promennou podle toho, jestli je validace v poradku</returns>
		public virtual bool IsValid()
		{
			return this.locButtonEdit.IsValid();
		}

		/// <summary>
		/// Hodnota textu
		/// </summary>
		public string Text
		{
			get
			{
				return this.locButtonEdit.Text;
			}
			set
			{
				this.locButtonEdit.Text = value;
			}
		}

		/// <summary>
		/// Property Enabled
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return this.locButtonEdit.Enabled;
			}
			// Both the editor and its Properties are switched. Because this property hides the
			// base Enabled with new, setting Enabled through a base-class reference does not reach
			// the editor.
			set
			{
				this.locButtonEdit.Enabled = value;
				this.locButtonEdit.Properties.Enabled = value;
			}
		}



		/// <summary>
		/// Zruší highliting daného prvku
		/// </summary>
		[DefaultValue(false)]
		public bool Zvyraznit
		{
			get
			{
				return this.locButtonEdit.Zvyraznit;
			}
			set
			{
				this.locButtonEdit.Zvyraznit = value;
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// ButtonClick
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Subscribers get this control as sender and null event arguments, so handlers must
			// not read e.
			if(this.buttonClickEventHandler != null)
				this.buttonClickEventHandler(this, null);
		}



		private bool enableEdit;
		/// <summary>
		/// Nastavuje, zda půjde text ve společném buttonu napsat.
		/// </summary>
		[DefaultValue(false)]
		public bool EnableEdit
		{
			get
			{
					// The value is read back from the editor's style, not from the enableEdit
					// field. The designer starts with HideTextEditor, so the default reads false,
					// matching DefaultValue.
					return (this.locButtonEdit.Properties.TextEditStyle != DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor);
			}
			set
			{
				enableEdit = value;
				this.locButtonEdit.Properties.TextEditStyle = value 
					?DevExpress.XtraEditors.Controls.TextEditStyles.Standard
					:DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			}
		}



		/// <summary>
		/// Nastavuje vzhled Ramu
		/// </summary>
		[DefaultValue(AvBorderStyles.Style3D )]
		public AvBorderStyles BorderStyle
		{
			get
			{
				return this.locButtonEdit.BorderStyle;
			}
			set
			{
				this.locButtonEdit.BorderStyle = value;
			}
		}



		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			CYVETO.CYVETOFramework.KontrolaPameti.OdmazniObjektZTabulky(guid);
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Zda je text pouze pro čtení
		/// </summary>
		public bool ReadOnly
		{
			get{ return this.locButtonEdit.Properties.ReadOnly; }
			set
			{
				this.locButtonEdit.Properties.ReadOnly = value;

				// The background follows the flag, light gray when read-only and white otherwise,
				// and overwrites any back colour set earlier.
				if(this.locButtonEdit.Properties.ReadOnly)
				{
					this.locButtonEdit.Properties.Style.BackColor = Color.LightGray;
				}
				else
				{
					this.locButtonEdit.Properties.Style.BackColor = Color.White;
				}

					
			}
		}



		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.locButtonEdit = new myButtonEdit();
			((System.ComponentModel.ISupportInitialize)(this.locButtonEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// locButtonEdit
			// 
			this.locButtonEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.locButtonEdit.Name = "locButtonEdit";
			this.locButtonEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.locButtonEdit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
			this.locButtonEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.locButtonEdit.Size = new System.Drawing.Size(152, 21);
			this.locButtonEdit.TabIndex = 0;
			// 
			// AvTextBoxButton
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.locButtonEdit});
			this.Name = "AvTextBoxButton";
			this.Size = new System.Drawing.Size(152, 24);
			((System.ComponentModel.ISupportInitialize)(this.locButtonEdit.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private class myButtonEdit : AvButtonEditM, CYVETO.WinControls.Interfaces.ICheckable
		{
			public myButtonEdit()
			{
			}
		}

	}

	public abstract class AvButtonEditM : DevExpress.XtraEditors.ButtonEdit, CYVETO.WinControls.Interfaces.ICheckable
	{
		#region	TextBoxPlus:

		#region Definice konstant

		


			private bool nenastavovatNahodnouHodnotu = false;

			public bool NenastavovatNahodnouHodnotu
			{get{ return nenastavovatNahodnouHodnotu;}set{ nenastavovatNahodnouHodnotu = value;}}
			/// <summary>
			/// This always returns false; the developer message appears unless
			/// NenastavovatNahodnouHodnotu is set.
			/// </summary>
			public virtual bool NastavSiNahodnouHodnotu()
			{
				bool result = false;
				//nechat pokud chceme aby na default nenastavovalo
				if(!nenastavovatNahodnouHodnotu) OnlyDevelopers.MessageBoxShow("AvButtonEditM: neni zvolen zpusob nastaveni nahodne hodnoty");
				return result;
			}

		

		/// <summary>
		/// Text errorprovideru
		/// </summary>
		public virtual string ErrorMessageProNevyplneny { get{return AvTextBox.ErrorMessageProNevyplnenyGlobal;} }

		/// <summary>
		/// Text errorprovideru
		/// </summary>
		public virtual string ErrorMessageToolTipNadVykricnikemProNevyplneny { get{return AvTextBox.ErrorMessageToolTipProNevyplneneControlkyGlobal;} }


		#endregion

		#region Definice promenych

			private AvPictureBox pictureBoxProNevyplneny;

			/// <summary>
			/// Obrazek zobrazí jen v případě, že je kontrolka vyplněná a prázdná.
			/// </summary>
			public AvPictureBox PictureBoxProNevyplneny
			{
				get { return pictureBoxProNevyplneny; }
				set { pictureBoxProNevyplneny = value; }
			}

		

		private string uid = null;

		/// <summary>
		/// UID
		/// </summary>
		[DefaultValue((string)null)]
		public string UID
		{
			get {return uid;}
			set
			{
				uid = value;				
			}
		}

		/// <summary>
		/// _povinne
		/// </summary>	
		private bool povinne = false;

		/// <summary>
		/// Nastavuje a zjišťuje, zda je kontrolka povinně vyplněná
		/// </summary>
		[DefaultValue(false)]
		public bool Povinne
		{
			get
			{
				return povinne;
			}
			set
			{
				povinne = value;
			}
		}

		


		#endregion

		#region Definice metod

		/// <summary>
		/// Provadi kontrolu prvku
		/// </summary>
		/// <returns>Vraci true, prvek je vyplnen</returns>
		public virtual bool IsValid()
		{
			// Any non-empty text counts as filled, spaces included. Povinne is not consulted here,
			// so callers have to combine the two.
			return this.Text.Length > 0;
		}

		/// <summary>
		/// Zruší highliting daného prvku
		/// </summary>
		[DefaultValue(false)]
		public bool Zvyraznit
		{
			get
			{
				return zvyraznit;
			}
			set
			{
				zvyraznit = value;
				// Clearing the highlight restores SystemColors.Window, not whatever colour was
				// there before.
				if(zvyraznit)
				{
					this.BackColor = AvStyle.Zvyraznit;
				}
				else
				{
					this.BackColor = SystemColors.Window;
				}
			}
		}

		#endregion
		private bool zvyraznit = false;

		#endregion

		/// <summary>
		/// Nastavuje vzhled Ramu
		/// </summary>
		[DefaultValue(AvBorderStyles.Style3D )]
		public AvBorderStyles BorderStyle
		{
			// This returns the stored value, so a border changed directly on
			// Properties.BorderStyle is not reflected here.
			get{	return borderStyle;	}
			set
			{
				borderStyle = value;
				this.Properties.BorderStyle = value;
			}
		}
		private AvBorderStyles borderStyle = AvBorderStyles.Style3D;

		protected AvButtonEditM()
		{
			
		}
	}
}
