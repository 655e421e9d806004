namespace CYVETO.WinControls.BasicForms
{
	using System.ComponentModel;
	using CYVETO.WinControls.Ciselniky;
	using CYVETO.CYVETOFramework;
	using System.Data;
	using CYVETO.WinControls.Interfaces;

	/// <summary>
	/// Pouzivá se pro sestavování celé formy detailu každé ne-zákaznické položky 
	/// </summary>
	public class usrDetailRadku2 :  frmUlozAPridej, IDetailForm
	{
		/// <summary>
		/// Reference na formu na které je zobrazena tato detailní forma
		/// </summary>
		private frmDoklad2 dokladForm;

		private System.ComponentModel.Container components = null;

		public usrDetailRadku2() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region IDetailForm Members
		public void Nacti(string uid, DataRow dr)
		{
			try
			{
				NactiRadek(uid, dr);
			}
			catch(System.Data.RowNotInTableException ex)
			{
				CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
		}

		/// <summary>
		/// Subclasses fill in loading the row; the base does nothing.
		/// </summary>
		public virtual void NactiRadek(string id, DataRow dr)
		{
		}

		/// <summary>
		/// The base version always reports success; subclasses add the saving and any checks.
		/// </summary>
		public virtual bool UlozRadek()
		{
			return true;
		}


		private bool bylaZmena = false;

		[System.ComponentModel.DefaultValue(false)]
		public virtual bool BylaZmena
		{
			get
			{
				return bylaZmena;
			}
			set
			{
				bylaZmena = value;
			}
		}


		/// <summary>
		/// Reference na formu na které je zobrazena tato detailní forma
		/// </summary>
		public virtual frmDoklad2 DokladForm
		{
			get
			{
				return dokladForm;
			}
			set
			{
				dokladForm = value;
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
