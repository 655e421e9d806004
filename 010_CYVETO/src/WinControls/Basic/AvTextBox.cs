/*
 * A WinForms text box that adds a required-field check, a highlight colour, a permission-driven
 * access level that can mask its text, clipboard shortcut insertion and fixed answers for the
 * filter-source members, and that can also serve as a DataGridView editing control. Every Text
 * assignment goes through the override, which stores the value in the text field and shows
 * DBString.AccessDeny instead while Pristup is Zakaz. RefreshSecurityStatus sets Pristup from the
 * session rights; the Pristup setter and the hiding Enabled property both call refreshniZobrazeni,
 * which combines the requested enabled state with the access level. When hosted in a grid, every
 * text change marks the grid's current cell dirty.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Textbox pro zadani dat
	/// </summary>
	public class AvTextBox : TextBox, CYVETO.WinControls.Interfaces.ICheckable, CYVETO.WinControls.Interfaces.ISecurityWinControl, CYVETO.WinControls.Interfaces.IUID, CYVETO.CYVETOFramework.Interfaces.ISourceProFiltry, CYVETO.WinControls.Interfaces.IDeveloperToolTip, IDataGridViewEditingControl
	{
		#region tridni promene
	    /// <summary>
	    /// When true, NastavSiNahodnouHodnotu leaves Text alone and returns false.
	    /// </summary>
	    private bool nenastavovatNahodnouHodnotu = false;
		/// <summary>
		/// This field and the next two are set only by the three-string constructor; with any other
		/// constructor they stay null.
		/// </summary>
		private  string[] povoleneOperatory = null;
		private string prednastavitOperator = null;
		private string hodnotaKPredvyplneni = null;
		private CYVETO.Sestavy.DefiniceSestavy definiceSestavy;
		public static string ErrorMessageProNevyplnenyGlobal = "Některé povinné položky nejsou vyplněny.";
		public static string ErrorMessageToolTipProNevyplneneControlkyGlobal = "Špatně či neúplně vyplněno.";
		/// <summary>
		/// Copied from the static default when the instance is created, so later changes to
		/// ErrorMessageProNevyplnenyGlobal do not reach existing boxes.
		/// </summary>
		private string errorMessageProNevyplneny = ErrorMessageProNevyplnenyGlobal;
		private int textLines = 1;
		/// <summary>
		/// Becomes true the first time Zvyraznit applies a colour; from then on every ReadOnly
		/// change re-applies the colour.
		/// </summary>
		private bool nastalaZmenaBackColor = false;
		private bool povinne = false;
		private bool zvyraznit = false;
		private CYVETO.CYVETOFramework.DBString textDB = null;
		private string guidProPravo = null;
		private string textProDeveloperToolTip;
		/// <summary>
		/// Defaults to write access, so a box whose rights are never refreshed stays enabled and
		/// shows its real text.
		/// </summary>
		private CYVETO.CYVETOFramework.Security.Pristupnosti pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Zapis;
		private CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty objektVyplneneHodnoty;
		private AvPictureBox pictureBoxProNevyplneny;
		private string uid;
		#endregion

		public bool NenastavovatNahodnouHodnotu
		{
			get
			{
				return this.nenastavovatNahodnouHodnotu;
			}
			set
			{
				this.nenastavovatNahodnouHodnotu = value;
			}
		}
		/// <summary>
		/// Random.Next excludes its upper bound, so the number runs from 999999 to 99999998 (six to
		/// eight digits), giving text such as "4821937 automat"; returns true only when the text
		/// was set.
		/// </summary>
		public virtual bool NastavSiNahodnouHodnotu()
		{
			bool b = false;
			if (this.nenastavovatNahodnouHodnotu == false)
			{
				Random r = new Random();
				this.Text = r.Next(999999, 99999999).ToString() + " automat";
				b = true;
			}
			return b;
		}

		#region zaklad druhy a sablony
		[Browsable (false), DefaultValue((string)null),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CYVETO.Sestavy.DefiniceSestavy DefiniceSestavy
		{
			get
			{
				return this.definiceSestavy;
			}
			set
			{
				this.definiceSestavy = value;
			}
		}

		#endregion

		#region IDeveloperToolTip

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TextProDeveloperToolTip
		{
			get
			{
				// A fallback is built only when the text is empty and the parent is an
				// AvTextBoxDatum: "GrandparentName.ParentName", or just the parent name when there
				// is no grandparent. The result is stored in the field, so later renames are not
				// picked up.
				if ((this.textProDeveloperToolTip == null || this.textProDeveloperToolTip == "")
					&& this.Parent != null && this.Parent is AvTextBoxDatum)
				{
					if (this.Parent.Parent != null)
						this.textProDeveloperToolTip = this.Parent.Parent.Name + ".";
					this.textProDeveloperToolTip += this.Parent.Name;
				}
				return this.textProDeveloperToolTip;
			}
			set { this.textProDeveloperToolTip = value; }
		}
		#endregion

		#region ISourceProFiltry ---------------------------------------------------------------------

		/// <summary>
		/// The filter-source members return fixed answers (no code list, single select, no temp
		/// table, no names or fields); only DataProCiselnik is virtual and can be overridden.
		/// </summary>
		public virtual System.Data.DataView DataProCiselnik
		{
			get{ return null; }
		}

		public bool Multiselect
		{
			get{ return false; }
		}

		public bool UseTempTable
		{
			get { return false; }
		}

		public bool NewWindow
		{
			get { return false; }
		}

		public string[] DataSetNames
		{
			get { return null;}
		}

		public string[] PublicNames
		{
			get { return null;}
		}

		public string DetailField
		{
			get { return null;} 
		}

		public string DisplayField
		{
			get { return null;} 
		}

		public string KeyField
		{
			get { return null; }
		}

		/// <summary>
		/// The filter XML key is the same value as UID.
		/// </summary>
		public string GuidProXML
		{
			get { return this.UID; }
		}


		public virtual void ZpracujZmenuPriZadani()
		{
		}

		public CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty ObjektVyplneneHodnoty
		{
			get { return this.objektVyplneneHodnoty; }
			set { this.objektVyplneneHodnoty = value; }
		}

		#endregion

		/// <summary>
		/// Each command key is first mapped through usrClipBoard; a non-empty result is inserted as
		/// if typed, and the key then continues to normal processing.
		/// </summary>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			string clipBoardValue = CYVETO.WinControls.Basic.usrClipBoard.VratUsrClipFromKey(keyData);

			if (clipBoardValue != "")
				this.nastavSiHodnotu(clipBoardValue);

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Implementace viz nadrazena metoda
		/// </summary>
		protected virtual void nastavSiHodnotu(string hodnota)
		{
			// A masked box takes the whole value. Otherwise the selection is replaced and the
			// caret placed after the insert: "abcdef" with SelectionStart 2 and SelectionLength 2
			// plus "XY" gives "abef", then "abXYef", with the caret at 4.
			if (this is AvTextBoxMask)
				this.Text = hodnota;
			else
			{
				int kde = this.SelectionStart;
				this.Text = Text.Remove(kde, this.SelectionLength);
				this.Text = Text.Insert(kde, hodnota);
				this.SelectionStart = kde + hodnota.Length;
			}
		}

		public string[] PovoleneOperatory
		{
			get { return this.povoleneOperatory; }
		}

		public string PrednastavitOperator
		{
			get { return this.prednastavitOperator; }
		}

		public string HodnotaKPredvyplneni
		{
			get { return this.hodnotaKPredvyplneni; }
		}

		/// <summary>
		/// In each argument the literal "null", in any case, means the field stays null; arguments
		/// must not be null, because ToLower is called on each. Operators are split on '|':
		/// "=|&lt;|&gt;" gives three entries, while "=" gives a one-element array.
		/// </summary>
		public AvTextBox(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) : this()
		{
			if (_povoleneOperatory.ToLower() != "null")
			{
				if (_povoleneOperatory.IndexOf("|") == -1)
					this.povoleneOperatory = new string[] { _povoleneOperatory };
				else
					this.povoleneOperatory = _povoleneOperatory.Split(new char[] { '|' });
			}
			if (_prednastavitOperator.ToLower() != "null")
				this.prednastavitOperator = _prednastavitOperator;
			if (_hodnotaKPredvyplneni.ToLower() != "null")
				this.hodnotaKPredvyplneni = _hodnotaKPredvyplneni;
		}
 
		#region PovinnePoleMarkers

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(null)]
		public AvPictureBox PictureBoxProNevyplneny
		{
			get { return this.pictureBoxProNevyplneny; }
			set { this.pictureBoxProNevyplneny = value; }
		}

		public virtual string ErrorMessageProNevyplneny
		{
			get { return this.errorMessageProNevyplneny; }
			set { this.errorMessageProNevyplneny = value; }
		}

		public virtual string ErrorMessageToolTipNadVykricnikemProNevyplneny
		{
			get { return ErrorMessageToolTipProNevyplneneControlkyGlobal; }
		}
		#endregion

		#region basic

		/// <summary>
		/// Constructor bez vstupnich parametru. Pri zmene readonly aktivuje zvyraznit a zmeni BackColor
		/// </summary>
		public AvTextBox() : base()
		{
			this.ReadOnlyChanged += new EventHandler(readOnlyChange);
			this.TextChanged += new EventHandler(AvTextBox_TextChanged);
		}

		/// <summary>
		/// Obsluha event textove zmeny. Informuje Grid o tom ,ze textova bunka byla zmenena
		/// </summary>
		private void AvTextBox_TextChanged(object sender, EventArgs e)
		{
			// Only set while hosted as a grid editing control; marking the cell dirty lets the
			// grid know there is an uncommitted edit.
			if(this.EditingControlDataGridView != null)
				this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
		}

		/// <summary>
		/// Pocet radku, max 10. Min 1.
		/// Je zakazano je pouzit v designeru. V prubehu behu se chova jako property
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int TextLines
		{
			get { return this.textLines; }
			set
			{
				// Values below 1 become 1. Height is lines × 19: 3 lines give 57 pixels, with
				// multiline mode and a vertical scroll bar; 1 line gives 19 pixels and a
				// single-line box without scroll bars.
				this.textLines = value;
				if (this.textLines < 1)
					this.textLines = 1;
				this.Height = this.textLines * 19;
				if (this.textLines > 1)
				{
					this.Multiline = true;
					this.ScrollBars = ScrollBars.Vertical;
				}
				else
				{
					this.Multiline = false;
					this.ScrollBars = ScrollBars.None;
				}
			}
		}

		/// <summary>
		/// Pokud je v true zobrazi textbox text na vice radku. Defaultne false
		/// </summary>
		[DefaultValue(false)]
		public override bool Multiline
		{
			get { return base.Multiline; }
			set
			{
				base.Multiline = value;
				// AcceptsReturn follows Multiline, so Enter inserts a line break only in a
				// multi-line box.
				this.AcceptsReturn = value;
			}
		}

		/// <summary>
		/// pomocna metoda pro natavovani property Zvyraznit 
		/// </summary>
		private void readOnlyChange(object sender, EventArgs e)
		{
			// Assigning the same value passes the Zvyraznit guard because nastalaZmenaBackColor is
			// set, which recolours the box for its new ReadOnly state.
			if (this.nastalaZmenaBackColor)
				this.Zvyraznit = this.zvyraznit;
		}

		/// <summary>
		/// Jedinecny identifikator. Pouzity defaultne jako klic v po iniciaci v DataProAgendu . Property je DefaultValueAttribute(null)
		/// </summary>
		[DefaultValue(null)]
		public string UID
		{
			get
			{
				return this.uid;
			}
			set
			{
				this.uid = value;
			}
		}

		/// <summary>
		/// Muze byt rozepsano. V tom pripade bude odpovidajici metoda pro validaci volana. Defaultne false
		/// </summary>
		[DefaultValue(false)]
		public bool Povinne
		{
			get { return this.povinne; }
			set
			{
				this.povinne = value;
			}
		}

		/// <summary>
		/// Je universalni na pro povinme controly
		/// </summary>
		public virtual bool IsValid()
		{
			// Whitespace-only text counts as empty.
			return ( this.Text.Trim().Length > 0);
		}

		/// <summary>
		/// Textbox je zobrazen s jinou barvou pozadi. Nepouzivat!
		/// </summary>
		[DefaultValue(false)]
		public bool Zvyraznit
		{
			get { return this.zvyraznit; }
			set
			{
				// The guard also lets an unchanged value through once a colour has been applied,
				// which is what readOnlyChange relies on. A read-only box gets the Control colour
				// whatever the highlight is.
				if (this.zvyraznit != value || this.nastalaZmenaBackColor)
				{
					this.zvyraznit = value;
					this.nastalaZmenaBackColor = true;
					if (this.ReadOnly == false)
					{
						if (this.zvyraznit)
						{
							this.BackColor = AvStyle.Zvyraznit;
						}
						else
						{
							this.BackColor = System.Drawing.SystemColors.Window;
						}
					}
					else
					{
						this.BackColor = System.Drawing.SystemColors.Control;
					}
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(null)]
		public CYVETO.CYVETOFramework.DBString TextDB
		{
			get { return this.textDB; }
			set {
				this.textDB = value;

				// Vložím nebo vrátím buď název osoby nebo instituce
				this.Text = this.TextDB.ToString();
			}
		}

		[DefaultValue(null)]
		public string GuidProPravo
		{
			get { return this.guidProPravo; }
			set { this.guidProPravo = value; }
		}

		/// <summary>
		/// Utils.PravaSPodminkama receives this list and decides whether RefreshSecurityStatus uses
		/// the rights checks that take conditions.
		/// </summary>
		CYVETO.CYVETOFramework.Security.ConditionList condList = CYVETO.CYVETOFramework.Security.ConditionList.Test;

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CYVETO.CYVETOFramework.Security.ConditionList CondList
		{
			get { return condList; }
			set { condList = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CYVETO.CYVETOFramework.Security.Pristupnosti Pristup
		{
			set
			{
				this.pristup = value;
				// Changing the access level updates the enabled state and border at once.
				this.refreshniZobrazeni();
			}
			get { return this.pristup; }
		}

		private void refreshniZobrazeni()
		{
			// Effective enabled state = requested Enabled AND write access, so Cteni and Zakaz
			// both disable the box; only Zakaz gets the flat border.
			if (this.enabled && this.pristup.Equals(CYVETO.CYVETOFramework.Security.Pristupnosti.Zapis))
			{
				base.Enabled = true;
			}
			else
			{
				base.Enabled = false;
			}
			if (this.pristup.Equals(CYVETO.CYVETOFramework.Security.Pristupnosti.Zakaz))
			{
				this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			}
			else
			{
				this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}

		public void RefreshSecurityStatus()
		{
			// Without GuidProPravo nothing changes. Write, read and deny are checked in that order
			// and the first that is granted wins; if none is granted, Pristup keeps its earlier
			// value. Example: read but no write right gives Cteni, which disables the box.
			if (GuidProPravo != null)
			{
				bool next = true;
                // Chooses between the rights overloads with and without CondList.
                bool pravaSPodminkama = CYVETO.WinControls.Utils.Utils.PravaSPodminkama(CondList);

				if (pravaSPodminkama == false)
				{

					if (next)
						if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessWrite(GuidProPravo))
						{
							this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Zapis;
							next = false;
						}
					if (next)
						if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessRead(GuidProPravo))
						{
							this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Cteni;
							next = false;
						}
					if (next)
						if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessDeny(GuidProPravo))
						{
							this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Zakaz;
							next = false;
						}
				}
				else
				{
					if (next)
						if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessWrite(GuidProPravo, this.CondList))
						{
							this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Zapis;
							next = false;
						}
					if (next)
						if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessRead(GuidProPravo, this.CondList))
						{
							this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Cteni;
							next = false;
						}
					if (next)
						if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessDeny(GuidProPravo, this.CondList))
						{
							this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Zakaz;
							next = false;
						}

				}
				// Assigning Text to itself reruns the Text setter so the access-denied text is
				// shown or removed for the new access level; while that text is shown, the value
				// held in text is assigned instead.
				string s = base.Text == CYVETO.CYVETOFramework.DBString.AccessDenyText ? this.text : Text;
				Text = s;
			}
		}

		/// <summary>
		/// Last value assigned through Text, kept even while base.Text shows the access-deny text.
		/// </summary>
		private string text = "";
		[DefaultValue(true)]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				this.enabled = value;
				this.refreshniZobrazeni();
			}
		}

		private bool enabled = true;

		[DefaultValue("")]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				// The value is stored before it is masked, so granting access later can bring it
				// back.
				this.text = value;
				if (this.Pristup.Equals(CYVETO.CYVETOFramework.Security.Pristupnosti.Zakaz))
					base.Text = CYVETO.CYVETOFramework.DBString.AccessDeny;
				else
					base.Text = text;
			}
		}
		#endregion

		#region IDataGridViewEditingControl Members

		public void ApplyCellStyleToEditingControl(System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Only the cell style's font is applied.
			this.Font = dataGridViewCellStyle.Font;
		}
		private DataGridView p_DataGridView=null;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.DataGridView EditingControlDataGridView
		{
			get
			{
				return this.p_DataGridView;
			}
			set
			{
				this.p_DataGridView= value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object EditingControlFormattedValue
		{
			get
			{
				object newtext = this.Text;
				
				// When empty or whitespace inside an AvGridView, the current column's default
				// empty value (null becomes "") replaces the text and is written back to Text, so
				// reading this property can change the box. In other grids the text is returned
				// unchanged.
				if (string.IsNullOrEmpty(this.Text.ToString().Trim()))
				{	
					if (this.EditingControlDataGridView is CYVETO.WinControls.Custom.AvGridView)
					{
						newtext = ((CYVETO.WinControls.Custom.AvGridView)EditingControlDataGridView).GetColumnDefaultEmptyValue(EditingControlDataGridView.CurrentCell.OwningColumn.DataPropertyName);
						if(newtext == null)
							newtext ="";
						
						this.Text = newtext.ToString();
					}
				}
	
				return newtext;
			}
			set
			{
				// The value must not be null, because ToString is called on it.
				this.Text = value.ToString();
			}
		}

		private int p_EditingRowIndex=0;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int EditingControlRowIndex
		{
			get
			{
				return p_EditingRowIndex;
			}
			set
			{
				p_EditingRowIndex = value;
			}
		}

		private bool p_changed=false;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EditingControlValueChanged
		{
			get
			{
				return p_changed;
			}
			set
			{
				p_changed = value;
			}
		}

		public bool EditingControlWantsInputKey(System.Windows.Forms.Keys key, bool dataGridViewWantsInputKey)
		{
			// Masking with KeyCode drops modifiers, so Shift+Left counts as Left. The navigation
			// keys stay in the box to move the caret; every other key returns false and is left to
			// the grid.
			switch (key & Keys.KeyCode) 
			{
				case Keys.Prior:
				case Keys.Next:
				case Keys.End:
				case Keys.Home:
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					return true;
				default:
					return false;
			}
		}

		public System.Windows.Forms.Cursor EditingPanelCursor
		{
			get
			{
				return Cursors.Arrow;
			}
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return this.EditingControlFormattedValue;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{

		}

		public bool RepositionEditingControlOnValueChange
		{
			get
			{
				return false;
			}
		}


		#endregion
	}
}
