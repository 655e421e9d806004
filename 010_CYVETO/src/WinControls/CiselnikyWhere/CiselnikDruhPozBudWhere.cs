/*
 * A filter row that turns an operator combo and one or two code pickers into an SQL condition on
 * the column named by UID. VratVyrazWhere reads the chosen operator and the From/To display texts
 * and builds the condition text. RozeberVyraz goes the other way, parsing such text back into the
 * pickers and the combo. Any change of operator, picker text or picker key runs
 * cmdWhereOperators_SelectedIndexChanged, which shows or hides the To picker, enables or clears
 * the From picker, and raises AfterValueChange. Smaz returns the control to its first operator
 * with empty pickers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Filter;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Summary description for CiselnikDruhPozBudWhere.
	/// </summary>
	public class CiselnikDruhPozBudWhere : CYVETO.WinControls.Basic.AvUserControl, 
		CYVETO.WinControls.Interfaces.IWhereAbleControl, System.ICloneable, 
		CYVETO.WinControls.Interfaces.IUID
	{
		private CYVETO.WinControls.Filter.cmdWhereOperators cmdWhereOperators;
        private CYVETO.WinControls.Ciselniky.CiselnikDruhPozBud txtOd;
        private CYVETO.WinControls.Ciselniky.CiselnikDruhPozBud txtDo;
		private CYVETO.WinControls.Basic.AvLabel lblOdDo;

		private System.ComponentModel.Container components = null;

		[DefaultValue(FilterRezim.Simple)]
		private FilterRezim rezim = FilterRezim.Simple;
		/// <summary>
		/// Layout values for the simple and detail filter modes; this class only stores them.
		/// </summary>
		private int topProSimple = -1;
		private int tabIndexProSimple = 0;
		private int topProDetail = 0;
		private int tabIndexProDetail = 0;
		private string uid = null;

		public FilterRezim Rezim
		{
			get { return rezim; }
			set { rezim = value; }
		}
		public int TopProSimple
		{
			get	{ return topProSimple; }
			set { topProSimple = value; }
		}
		public int TabIndexProSimple
		{
			get	{ return tabIndexProSimple; }
			set { tabIndexProSimple = value; }
		}
		public int TopProDetail
		{
			get	{ return topProDetail; }
			set { topProDetail = value; }
		}
		public int TabIndexProDetail
		{
			get	{ return tabIndexProDetail; }
			set { tabIndexProDetail = value; }
		}

		/// <summary>
		/// Returns a new default control; Rezim, UID, layout values and entered values are not
		/// copied.
		/// </summary>
		public object Clone()
		{
			CiselnikDruhPozBudWhere ctrl = new CiselnikDruhPozBudWhere();
			return ctrl;
		}

		public CiselnikDruhPozBudWhere()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The operator list can only be filled after InitializeComponent has created the
			// combo.
			cmdWhereOperators.SestavComboBox();
		}

		// IWhereAbleControl
		public event System.EventHandler AfterValueChange;

		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		/// <summary>
		/// No extra WHERE text and no added parameters; the whole condition comes from
		/// VratVyrazWhere.
		/// </summary>
		public string DalsiWhere { get { return null; } }

		public bool ModAddParams { get { return false; } }

		/// <summary>
		/// addp is not touched here; the result is the same as VratVyrazWhere(cesky).
		/// </summary>
		public string PridejAddParams(ref System.Collections.Hashtable addp, bool cesky)
		{
			return VratVyrazWhere(cesky);
		}

		public string VratVyrazWhere(bool cesky)
		{
			string vratka = null;
			string cmdVyhled = cmdWhereOperators.VratOperatorZComboBoxu();

			// A condition is built when UID is set and From has text, or whenever the operator is
			// a null test, which needs no value.
			if (
				(UID != null && txtOd.Display != null && txtOd.Display.Length > 0 && 
				 (cmdVyhled != "is null" || cmdVyhled != "is not null"))
				|| cmdVyhled == "is null" || cmdVyhled == "is not null"
				)
			{
				vratka = UID;
				switch (cmdVyhled)
				{
					case "between":
						// Example: UID [priorita], From 22 and To 23 give [priorita] >= '22' AND
						// [priorita] <= '23'; with To empty only the lower bound is written.
						// Single quotes are doubled, so O'K becomes 'O''K'.
						vratka += " >= '" + txtOd.Display.ToString().Replace("'", "''") + "'";
						if (txtDo.Display != null && txtDo.Display.Length > 0)
							vratka += " AND " + UID + " <= '" + txtDo.Display.ToString().Replace("'", "''") + "'";
						break;
					case "is null":
					case "is not null":
						vratka += " " + cmdVyhled;
						break;
					case "like":
						vratka += " " + cmdVyhled;
						// pokud uzivatel zadal sam procenta, pak se nepridava pred a za text %
						if (txtOd.Display.IndexOf("%") > -1)
						{
							vratka += " '" + txtOd.Display.Replace("'", "''") + "'";
						}
						else
						{
							// Without a user-typed % the value is wrapped, so ab becomes like
							// '%ab%'.
							vratka += " '%" + txtOd.Display.Replace("'", "''") + "%'";
						}
						break;
					default:
						// Any other operator, e.g. =, is written followed by the quoted From
						// value.
						vratka += " " + cmdVyhled;
						vratka += " '" + txtOd.Display.ToString().Replace("'", "''") + "'";
						break;
				}
			}
			// Null when no condition applies.
			return vratka;
		}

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



		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmdWhereOperators = new CYVETO.WinControls.Filter.cmdWhereOperators();
            this.txtOd = new CYVETO.WinControls.Ciselniky.CiselnikDruhPozBud();
            this.txtDo = new CYVETO.WinControls.Ciselniky.CiselnikDruhPozBud();
            this.lblOdDo = new CYVETO.WinControls.Basic.AvLabel();
            this.SuspendLayout();
            // 
            // cmdWhereOperators
            // 
            this.cmdWhereOperators.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdWhereOperators.DropDownWidth = 120;
            this.cmdWhereOperators.Name = "cmdWhereOperators";
            this.cmdWhereOperators.Size = new System.Drawing.Size(80, 21);
            this.cmdWhereOperators.TabIndex = 2;
            this.cmdWhereOperators.SelectedIndexChanged += new System.EventHandler(this.cmdWhereOperators_SelectedIndexChanged);
            // 
            // txtOd
            // 
            this.txtOd.DetailField = "nazev";
            this.txtOd.Display = "";
            this.txtOd.DisplayField = "cislo";
            this.txtOd.DisplayWidth = 50;
            this.txtOd.DruhDruhu = "P";
            this.txtOd.FillText = false;
            this.txtOd.KeyField = "id";
            this.txtOd.Location = new System.Drawing.Point(88, 0);
            this.txtOd.Name = "txtOd";
            this.txtOd.PolozkaContextMenu = null;
            this.txtOd.Size = new System.Drawing.Size(216, 20);
            this.txtOd.TabIndex = 0;
            this.txtOd.WHEre = null;
            this.txtOd.AfterTextChanged += new System.EventHandler(this.txtOd_AfterTextChanged);
            this.txtOd.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.txtOd_AfterKeyChangeEvent);
            // 
            // txtDo
            // 
            this.txtDo.DetailField = "nazev";
            this.txtDo.Display = "";
            this.txtDo.DisplayField = "cislo";
            this.txtDo.DisplayWidth = 50;
            this.txtDo.DruhDruhu = "P";
            this.txtDo.FillText = false;
            this.txtDo.KeyField = "id";
            this.txtDo.Location = new System.Drawing.Point(328, 0);
            this.txtDo.Name = "txtDo";
            this.txtDo.PolozkaContextMenu = null;
            this.txtDo.Size = new System.Drawing.Size(216, 20);
            this.txtDo.TabIndex = 1;
            this.txtDo.WHEre = null;
            this.txtDo.AfterTextChanged += new System.EventHandler(this.txtOd_AfterTextChanged);
            this.txtDo.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.txtOd_AfterKeyChangeEvent);
            // 
            // lblOdDo
            // 
            this.lblOdDo.Location = new System.Drawing.Point(312, 4);
            this.lblOdDo.Name = "lblOdDo";
            this.lblOdDo.Size = new System.Drawing.Size(8, 13);
            this.lblOdDo.TabIndex = 6;
            this.lblOdDo.Text = "-";
            // 
            // CiselnikDruhPozBudWhere
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.lblOdDo,
                                                                          this.txtDo,
                                                                          this.txtOd,
                                                                          this.cmdWhereOperators});
            this.Name = "CiselnikDruhPozBudWhere";
            this.Size = new System.Drawing.Size(584, 21);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Also reached from both pickers' text and key changes with null EventArgs, so
		/// AfterValueChange handlers can receive e == null.
		/// </summary>
		private void cmdWhereOperators_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string cmdVyhled = cmdWhereOperators.VratOperatorZComboBoxu();
			if (cmdVyhled == "between")
			{
				// The visibility of lblOdDo serves as the marker of whether the To picker is
				// currently shown.
				if (!lblOdDo.Visible)
				{
					txtOd.Enabled = true;
					lblOdDo.Visible = true;
					txtDo.Visible = true;
				}
			}
			else 
			{
				if (cmdVyhled == "is null" || cmdVyhled == "is not null")
				{
					// A null test takes no value, so From is disabled and both texts are cleared.
					txtOd.Enabled = false;
					txtOd.Text = null;
					txtDo.Text = null;
				}
				else
					txtOd.Enabled = true;

				if (lblOdDo.Visible)
				{
					lblOdDo.Visible = false;
					txtDo.Visible = false;
				}
			}
			if (AfterValueChange != null)
				AfterValueChange(this, e);
		}

		public void RozeberVyraz(string vyraz)
		{
			//	where ([priorita]= '22')
			//	where ([priorita] between '22' and '23')
			//	where ([priorita] is null)
			//	where ([priorita] is not null)
				
			int prvniMezera = vyraz.IndexOf(" ",1);
			// Expects the column name, operator and value separated by spaces, with the first
			// space after index 0; with fewer than two spaces the Substring calls throw. Example:
			// [priorita] >= '22' AND [priorita] <= '23' gives operator >= and value '22' AND
			// [priorita] <= '23'.
			int druhMezera = vyraz.IndexOf(" ",prvniMezera+1);
			string operatorr = vyraz.Substring(prvniMezera+1, druhMezera-prvniMezera-1);
			string hodnota = vyraz.Substring(druhMezera + 1);

			if (operatorr != "is")
				// pokud se nejedna o where typu (prixty is not null) nebo (prixty is null)
			{
				//	(prixty between '22' and '25')
				if (vyraz.IndexOf("AND",1) >= 0)
				{
					// The upper-case AND matches the between form that VratVyrazWhere writes; the
					// first quoted text goes to From (22) and the second to To (23).
					int prvniOd = hodnota.IndexOf("'",0);
					int prvniDo = hodnota.IndexOf("'",prvniOd + 1);
					txtOd.Display = hodnota.Substring(prvniOd+1,prvniDo - prvniOd - 1);
					
					int druhaOd = hodnota.IndexOf("'",prvniDo+1);
					int druhaDo = hodnota.IndexOf("'",druhaOd + 1);
					txtDo.Display = hodnota.Substring(druhaOd+1, druhaDo - druhaOd - 1);
					operatorr = "between";
				}
				else	// jedna se o obyč operátor (4 znaky =,<,>,<>,...)
					txtOd.Display = hodnota.Replace("'","");
			}
			else 
				operatorr = operatorr + " " + hodnota;
			// A null test becomes is null or is not null. Every operator is wrapped, e.g. (>=) or
			// (between), so it can be matched inside the combo item texts.
			operatorr = "(" + operatorr + ")";
			
			// There is no break, so the last item whose text contains the wrapped operator is
			// selected.
			for (int i = 0; i < cmdWhereOperators.Items.Count; i++)
			{
				if (cmdWhereOperators.Items[i].ToString().IndexOf(operatorr,0) >= 0)
					cmdWhereOperators.SelectedIndex = i;
			}
		}

		private void txtOd_AfterKeyChangeEvent(object sender, string newKey)
		{
			cmdWhereOperators_SelectedIndexChanged(sender,null);
		}

		private void txtOd_AfterTextChanged(object sender, System.EventArgs e)
		{
			cmdWhereOperators_SelectedIndexChanged(sender,null);
		}

        public void Smaz()
        {
            // Changing SelectedIndex can run the operator handler, which raises AfterValueChange
            // before the pickers below are cleared.
            cmdWhereOperators.SelectedIndex = 0;
            txtOd.Display = "";
            txtOd.Enabled = true;
            txtDo.Display = "";
            txtDo.Visible = false;
            lblOdDo.Visible = false;
        }
    }
}
