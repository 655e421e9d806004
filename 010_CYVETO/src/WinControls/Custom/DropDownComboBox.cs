/*
 * Wraps an AvComboBox filled with DDItem entries from a DropDownSeznam and exposes the selected
 * entry's code and description. Callers can add or remove entries by code, and an optional
 * EmptyValue entry can be put into the list. RefreshSecurityStatus asks the session rights about
 * GuidProPravo and sets Pristup, whose setter calls refreshniZobrazeni. That method combines the
 * requested Enabled flag with the access level and, when there are no rights, swaps the combo for
 * an access-denied text box. The control also serves as a DataGridView editing control: its
 * formatted value is Kod, and a value change marks the grid's current cell dirty.
 */
namespace CYVETO.WinControls.Custom
{
	using System;
	using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using CYVETO.WinControls.Basic;
    using CYVETO.WinControls.Interfaces;
    using CYVETO.CYVETOFramework.Security;

    /// <summary> An adapter that turns a <code>DropDownSeznam</code>
	/// into a combo box.
	/// </summary>
    [CYVETO.Sys.XamlPrizpusobeni.MDAName("CYVETOCustom:DDItemsComboBox")]
    public class DropDownComboBox : AvUserControlProPrvky, IDataGridViewEditingControl, ICheckable, ISecurityWinControl, IUID
	{
		/// <summary>
		/// Inner combo that holds the entries; most members of this control read or write it.
		/// </summary>
		private CYVETO.WinControls.Basic.AvComboBox ComboBox;
        /// <summary>
        /// Hidden text box docked over the control that shows the access-denied text;
        /// refreshniZobrazeni shows it instead of ComboBox when Pristup is NemaPrava.
        /// </summary>
        private CYVETO.WinControls.Basic.AvTextBox txtPanelAcces;

        public bool NenastavovatNahodnouHodnotu
        {
            get{return ComboBox.NenastavovatNahodnouHodnotu;}
            set{ComboBox.NenastavovatNahodnouHodnotu = value;}
        }

        public virtual bool NastavSiNahodnouHodnotu()
        {
            return ComboBox.NastavSiNahodnouHodnotu();
        }

		/// <summary>
		/// Called when the current value is changed. 
		/// </summary>
		public event EventHandler ValueChanged;
 
		private System.ComponentModel.Container components = null;

		bool povinne = false;
		string guidProPravo = null;
		/// <summary>
		/// Starts at Zapis, so a control whose rights are never refreshed stays writable.
		/// </summary>
		CYVETO.CYVETOFramework.Security.Pristupnosti pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Zapis;
		/// <summary>
		/// Enabled value requested by the caller, kept apart from the effective state because
		/// refreshniZobrazeni combines it with pristup.
		/// </summary>
		bool enabled = true;

		public DropDownComboBox()
		{
			InitializeComponent();
			// ValueChanged is raised from SelectedIndexChanged, with the inner combo passed as
			// sender.
			ComboBox.SelectedIndexChanged += new System.EventHandler(zmena);
            ComboBox.SelectedValueChanged += new EventHandler(ComboBox_SelectedValueChanged);
        }

        /// <summary>
        /// When the control is hosted as a grid editor, tells the grid, which is cast to
        /// AvGridView, that the current cell has unsaved changes.
        /// </summary>
        void ComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if(this.EditingControlDataGridView!=null)
                ((AvGridView)EditingControlDataGridView).NotifyCurrentCellDirty(true);
        }

		/// <summary>
		/// Hides Control.Focus; returns false without focusing while the combo is hidden, which
		/// happens when the access-denied box is shown.
		/// </summary>
		public bool Focus()
		{
			if (ComboBox.Visible)
				return ComboBox.Focus();
			else
				return false;
		}

        private string uid = null;
        [DefaultValue(null)]
        public string UID
        {
            get 
            {
                return uid;
            } 
            set 
            {
                uid = value;
            } 
        }

		private void zmena(object sender, EventArgs e)
		{
			if (ValueChanged != null)
			{
				ValueChanged(sender, e);
			}

		}

		[DefaultValue(false)]
		public bool Povinne
		{
			get {return povinne;}
			set {povinne = value;}
		}

		/// <summary>
		/// Validuje, jestli je zaznam v poradku
		/// </summary>
		/// <returns>TRUE prvek je v poradku, FALSE neni</returns>
		public virtual bool IsValid()
		{
			bool betaValid = false;

			if (ComboBox.SelectedItem != null)
				betaValid = true;
			
			return betaValid;
		}

        private DropDownSeznam ddItems = null;
		[DefaultValue(null)]
		public DropDownSeznam DDItems
		{
            get { return ddItems; }
			// Outside design mode, every item of the list is appended to the combo without
			// clearing it first, so Obnovit is the member that clears before setting. In design
			// mode the value is ignored and the getter keeps returning the previous list.
			set 
			{
				if (NotDesignMode)
				{
					foreach (DropDownSeznam.DDItem ddItem in value.Items)
					{
						ComboBox.Items.Add(ddItem);
					}
					ddItems = value;
				}
			}
		}

		public int VisibleCount
		{
			// Counts the entries currently in the combo, including the EmptyValue entry, not the
			// full ddItems list.
			get{return ComboBox.Items.Count;}
		}

		/// <summary>
		/// Metoda prida do combo boxu znovu polozky se zadanymi kody
		/// </summary>
		/// <param name="ktery">pole kodu polozek k pridani</param>
		public void PridejKody(string[] ktery)
		{
			// Does nothing until DDItems has been set. Each item of ddItems whose Kod is in ktery
			// and that the combo lacks is added with Items.Add, in ddItems order.
			if (ComboBox.Items != null && ddItems != null)
			{
				//samotne pridavani polozek (ty, ktere v combo boxu uz jsou, se nepridavaji znovu)
				foreach (DropDownSeznam.DDItem polozka in ddItems.Items)
					if (Array.IndexOf(ktery, polozka.Kod, 0)>-1 && !ComboBox.Items.Contains(polozka))
						ComboBox.Items.Add(polozka);

			}
		}

		/// <summary>
		/// Metoda odstrani z combo boxu polozky se zadanymi kody
		/// </summary>
		/// <param name="ktery">pole polozek ke smazani ze seznamu</param>
		public void OdstranKody(string[] ktery)
		{
			if (ComboBox.Items != null)
			{
				// Matches are collected first and removed afterwards, because removing inside the
				// index loop would shift later indexes; unmatched slots stay null.
				DropDownSeznam.DDItem[] fieldsToMove = new DropDownSeznam.DDItem[ComboBox.Items.Count];

				//inicializace pole
				for (int i = 0; i < ComboBox.Items.Count; i++)
				{
					// Skips the EmptyValue string entry, which is not a DDItem and could not be
					// cast.
					if (ComboBox.Items[i].ToString() != EmptyValue)
					{
						if (Array.IndexOf(ktery, ((DropDownSeznam.DDItem)ComboBox.Items[i]).Kod, 0)>-1)
							fieldsToMove[i] = (DropDownSeznam.DDItem)ComboBox.Items[i];
					}
				}

				//samotne odstraneni polozek
				foreach (DropDownSeznam.DDItem polozka in fieldsToMove)
					if (polozka != null)
						ComboBox.Items.Remove(polozka);


			}
		}

		public void Obnovit(DropDownSeznam seznam)
		{
			// Clears the combo and adds the empty entry first when allowed, so it sits at index 0,
			// then refills it through the DDItems setter.
			ComboBox.Items.Clear();
			if (povolitPrazdne)
				ComboBox.Items.Add(EmptyValue);
			DDItems = seznam;
		}

		private bool povolitPrazdne;
		[DefaultValue(false)]
		public bool PovolitPrazdne 
		{ 
			get {return povolitPrazdne;} 
			set 
			{
				// Only a change from false to true appends the empty entry, after any existing
				// items; switching back to false leaves an added entry in place.
				if (povolitPrazdne != value)
				{
					povolitPrazdne = value;
					if (PovolitPrazdne)
					{
						ComboBox.Items.Add(EmptyValue);
					}
				}
			}
		}

		/// <summary>
		/// Values: " "
		/// </summary>
		public static string EmptyValue = " ";

		[DefaultValue(null)]
		public string Kod
		{
			get
			{
				// Three outcomes: null with no selection, EmptyValue when the empty entry is
				// selected, otherwise the selected DDItem's Kod.
				if (ComboBox.SelectedItem == null)
					return null;
				else if (ComboBox.SelectedItem.ToString() == EmptyValue)
					return EmptyValue;
				else
					return ((DropDownSeznam.DDItem)this.ComboBox.SelectedItem).Kod;
			}
			set
			{
				// Looks the code up through the DropDownSeznam indexer.
				ComboBox.SelectedItem = DDItems[value];
				
				//pokud kod je vyplhnou prazdnotu a uzivatel ma povoleno prazdne
				//pak hodnota pro ocitnuti v comboboxu je " "
				if (value != null) 
				{
                    // For " ", index 0 is selected; it holds the empty entry when that entry was
                    // added by Obnovit, or by PovolitPrazdne before any items.
                    if (value == " ")
						ComboBox.SelectedIndex = 0;
				}
			}
		}

		[DefaultValue(true)]
		public bool ZobrazKod
		{
			set
			{
				// Write-only: changes ZobrazPopis on the selected item only, and Refresh repaints
				// so its text is redrawn.
				DropDownSeznam.DDItem vybrana = this.ComboBox.SelectedItem as DropDownSeznam.DDItem;
				if (vybrana != null)
					vybrana.ZobrazPopis = value;
				this.ComboBox.Refresh();
			}
		}

		public string Popis
		{
			get
			{
				// Same three cases as Kod, returning Popis for a DDItem.
				if (ComboBox.SelectedItem == null)
					return null;
				else if (ComboBox.SelectedItem.ToString() == EmptyValue)
					return EmptyValue;
				else
					return ((DropDownSeznam.DDItem)this.ComboBox.SelectedItem).Popis;
			}
		}

        [DefaultValue(false)]
        public bool Zvyraznit
        {
            get
            {
                return this.ComboBox.Zvyraznit;
            }
            set
            {
                this.ComboBox.Zvyraznit = value;
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
            this.ComboBox = new CYVETO.WinControls.Basic.AvComboBox();
            this.txtPanelAcces = new CYVETO.WinControls.Basic.AvTextBox();
            this.SuspendLayout();
            // 
            // txtPanelAcces
            // 
            this.txtPanelAcces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPanelAcces.Visible = false;
            this.txtPanelAcces.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPanelAcces.Text = CYVETO.CYVETOFramework.DBString.AccessDeny;
            this.txtPanelAcces.TabStop = false;
            // 
            // ComboBox
            // 
            this.ComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox.DropDownWidth = 154;
            this.ComboBox.Name = "ComboBox";
            this.ComboBox.Size = new System.Drawing.Size(154, 21);
            this.ComboBox.TabIndex = 0;
            // 
            // DropDownComboBox
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.txtPanelAcces,
            this.ComboBox});
            this.Name = "DropDownComboBox";
            this.Size = new System.Drawing.Size(152, 21);
            this.ResumeLayout(false);

		}
		#endregion

		[DefaultValue(null)]
		public string GuidProPravo
		{
			get{return guidProPravo;}
			set{guidProPravo = value;}
		}

        private CYVETO.CYVETOFramework.Security.ConditionList condList = CYVETO.CYVETOFramework.Security.ConditionList.Test;
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CYVETO.CYVETOFramework.Security.ConditionList CondList
        {
            get {return condList;}
            set {condList = value;}
        }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Pristupnosti Pristup
		{	get {return pristup;}
			set 
			{
				pristup = value;
				refreshniZobrazeni();
			}
		}
	
		private void refreshniZobrazeni()
		{
			// The access level is passed to the inner combo before the enabled and visible states
			// are set.
			ComboBox.Pristup = Pristup;
			
			//enabled na celek se meni jen v pripade "nemam prava" nebo v pripade "povoleno"
			if (enabled && pristup.Equals(Pristupnosti.Zapis))
			{
				// Only write access together with a true enabled flag leaves the control usable;
				// Cteni and NemaPrava disable it whatever Enabled was set to.
				base.Enabled = true;
				ComboBox.Enabled = true;
			}
			else
			{
				base.Enabled = false;
				ComboBox.Enabled = false;
			}
			
			// NemaPrava swaps the combo for the access-denied box; Cteni keeps the combo visible
			// but disabled.
			if (pristup.Equals(Pristupnosti.NemaPrava))
			{
				txtPanelAcces.Visible = true;
                ComboBox.Visible = false;
			}
			else
			{
				txtPanelAcces.Visible = false;
				ComboBox.Visible = true;
			}
		}		

		/// <summary>
		/// Does nothing while GuidProPravo is null. Otherwise it checks write, then read, then
		/// deny, and the first one granted sets Pristup; probehnoTo skips the later checks once one
		/// matches.
		/// </summary>
		public void RefreshSecurityStatus()
		{
			if (guidProPravo != null)
			{
                bool probehnoTo = true;

                // The result decides whether the rights queries below receive condList.
                bool test = CYVETO.WinControls.Utils.Utils.PravaSPodminkama(condList);
                if (test == false)
                {
                    if (probehnoTo && CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessWrite(guidProPravo))
                    {
                        this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Zapis;
                        probehnoTo = false;
                    }

                    if (probehnoTo && CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessRead(guidProPravo))
                    {
                        this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Cteni;
                        probehnoTo = false;
                    }

                    if (probehnoTo && CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessDeny(guidProPravo))
                    {
                        this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.NemaPrava;
                        probehnoTo = false;
                    }
                }
                else
                {
                    if (probehnoTo && CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessWrite(guidProPravo, condList))
                    {
                        this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Zapis;
                        probehnoTo = false;
                    }

                    if (probehnoTo && CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessRead(guidProPravo, condList))
                    {
                        this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Cteni;
                        probehnoTo = false;
                    }

                    if (probehnoTo && CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessDeny(guidProPravo, condList))
                    {
                        this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.NemaPrava;
                        probehnoTo = false;
                    }
                }
				// Pristup's setter already refreshes after a match; this call also covers the case
				// where no check matched and Pristup kept its value.
				refreshniZobrazeni();
			}
		}

		[DefaultValue(true)]
		public override bool Enabled
		{
			// Returns the inner combo's state, which depends on both enabled and pristup, so after
			// Enabled = true on a read-only control it reads back false.
			get {return ComboBox.Enabled;}
			set 
			{
				// Stores the request; the effective state is recomputed right after.
				enabled = value;
				refreshniZobrazeni();
			}
		}

        #region IEditingControl_specific

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
        }

        System.Windows.Forms.DataGridView ecdv = null;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get { return ecdv; }
            set { ecdv = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object EditingControlFormattedValue
        {
            get { return Kod; }
            // Written through Kod, so the string is looked up via DDItems like any other code.
            set { Kod = value.ToString(); }
        }

        int ri = 0;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EditingControlRowIndex
        {
            get { return ri; }
            set { ri = value; }
        }

        bool ecvc = false;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditingControlValueChanged
        {
            get { return ecvc; }
            set { ecvc = value; }
        }

        public bool EditingControlWantsInputKey(System.Windows.Forms.Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Modifier bits are masked off. Return, Down and Up stay with the combo, while every
            // other key, such as Tab, Left or Right, goes to the grid; dataGridViewWantsInputKey
            // is not consulted.
            switch (keyData & System.Windows.Forms.Keys.KeyCode)
            {
                case System.Windows.Forms.Keys.Return:
                case System.Windows.Forms.Keys.Down:
                case System.Windows.Forms.Keys.Up:
                    return true;
            }
            return false;
        }

        public System.Windows.Forms.Cursor EditingPanelCursor
        {
            get { return this.Cursor; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object GetEditingControlFormattedValue(System.Windows.Forms.DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            // The grid does not reposition this editor after a value change.
            get { return false; }
        }

        #endregion IEditingControl_specific
    }
}
