/*
 * Combines a CiselnikPSC lookup with a pair of text boxes for PSC and Obec, and ShowCiselnik picks
 * which side is visible and carries the required flags. SelectedPSC and SelectedObec read and
 * write whichever side is active. NastavPSCAObec first tries to match the pair against the
 * lookup's loaded rows and selects a matching row by id. Key changes in the lookup are forwarded
 * through PSCChanged. The fields showCiselnik, povinnePSC and povinneObec are shared by the
 * properties, so switching modes reapplies the stored required flags.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikObecPSC.
	/// </summary>
	public class CiselnikObecPSC : CYVETO.WinControls.Custom.AvFormBasedOnUserControl
	{
		/// <summary>
		/// The explicit accessors keep handlers in the private pscChanged delegate, which
		/// OnPSCChanged invokes.
		/// </summary>
		public event PSCChangedHandler PSCChanged
		{
			add
			{
				pscChanged += value;
			}
			remove
			{
				pscChanged -= value;
			}
		}
		/// <summary>
		/// With no handler attached, the call does nothing.
		/// </summary>
		protected virtual void OnPSCChanged(object sender, string key)
		{
			if (pscChanged != null)
				pscChanged(sender, key);
		}

		public CYVETO.WinControls.Basic.AvLabel lblObec;
		public CiselnikPSC cisPSC;
		public CYVETO.WinControls.Basic.AvTextBoxMask txtPSC;
		public CYVETO.WinControls.Basic.AvTextBox txtObec;

		public delegate void PSCChangedHandler(object sender, string key);
		private PSCChangedHandler pscChanged = null;
	
		private bool fillTextPSC = false;
		private bool fillTextObec = false;
		private bool povinnePSC = false;
		private bool povinneObec = false;
		/// <summary>
		/// Because showCiselnik starts false, SelectedPSC and SelectedObec use the text boxes until
		/// ShowCiselnik is set to true, whatever the designer's visibility.
		/// </summary>
		private bool showCiselnik = false;

		public override void OdstranSiObjekty()
		{
			base.OdstranSiObjekty ();
		}

		private System.ComponentModel.Container components = null;

        public CiselnikObecPSC()
        {
            try
            {

                InitializeComponent();

                // The lookup's key changes are routed to PSCChanged. The following lines limit its
                // masked input to five digits, using the regular expression [0-9]{5} and MaxLength
                // 5, which replaces the designer's 32767.
                cisPSC.AfterKeyChangeEvent += new AvCiselnik.KeyChangeEventHandler(cisPSC_AfterKeyChangeEvent);
                cisPSC.UseMaskBox = true;
                cisPSC.MaskType = AvCiselnik.MaskTypes.Regular;
                cisPSC.MaxLength = 5;
                cisPSC.EditMask = "[0-9]{5}";
            }
            catch
            {
            }
        }

		/// <summary>
		/// Only cisPSC receives the flag; the text boxes are unaffected.
		/// </summary>
		public void NastavAktual(bool Aktual)
		{
			cisPSC.Aktual=Aktual;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            this.lblObec = new CYVETO.WinControls.Basic.AvLabel();
            this.cisPSC = new CYVETO.WinControls.Ciselniky.CiselnikPSC();
            this.txtPSC = new CYVETO.WinControls.Basic.AvTextBoxMask();
            this.txtObec = new CYVETO.WinControls.Basic.AvTextBox();
            this.SuspendLayout();
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, -16);
            this.DolniPanel.Size = new System.Drawing.Size(448, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Size = new System.Drawing.Size(448, 0);
            // 
            // lblObec
            // 
            this.lblObec.GuidProText = "CiselnikObecPSC.lblObec";
            this.lblObec.Location = new System.Drawing.Point(0, 4);
            this.lblObec.Name = "lblObec";
            this.lblObec.Size = new System.Drawing.Size(62, 13);
            this.lblObec.TabIndex = 25;
            this.lblObec.Text = "PSČ/Obec:";
            // 
            // cisPSC
            // 
            this.cisPSC.CurrentDataView = null;
            this.cisPSC.DisplayWidth = 90;
            this.cisPSC.EditingControlDataGridView = null;
            this.cisPSC.EditingControlFormattedValue = null;
            this.cisPSC.EditingControlRowIndex = 0;
            this.cisPSC.EditingControlValueChanged = false;
            this.cisPSC.FillText = true;
            this.cisPSC.JsemVeFiltru = false;
            this.cisPSC.Key = null;
            this.cisPSC.Location = new System.Drawing.Point(64, 0);
            this.cisPSC.LookupText = "";
            this.cisPSC.MaxLength = 32767;
            this.cisPSC.ModAddParams = false;
            this.cisPSC.MultiCiselnikVSestave = null;
            this.cisPSC.Name = "cisPSC";
            this.cisPSC.NenastavovatNahodnouHodnotu = false;
            this.cisPSC.ObjektVyplneneHodnoty = null;
            this.cisPSC.ParametryProAgendu = null;
            this.cisPSC.PictureBoxProNevyplneny = null;
            this.cisPSC.PolozkaContextMenu = null;
            this.cisPSC.PopisekVisible = true;
            this.cisPSC.Povinne = true;
            this.cisPSC.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
            this.cisPSC.Size = new System.Drawing.Size(348, 20);
            this.cisPSC.TabIndex = 26;
            this.cisPSC.VsechnyVyrazy = false;
            this.cisPSC.WHEre = null;
            // 
            // txtPSC
            // 
            this.txtPSC.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.Kladna;
            this.txtPSC.Location = new System.Drawing.Point(64, 0);
            this.txtPSC.MaxLength = 20;
            this.txtPSC.Name = "txtPSC";
            this.txtPSC.NenastavovatNahodnouHodnotu = false;
            this.txtPSC.ObjektVyplneneHodnoty = null;
            this.txtPSC.OddelovacTisicu = " ";
            this.txtPSC.Povinne = true;
            this.txtPSC.Size = new System.Drawing.Size(88, 20);
            this.txtPSC.TabIndex = 28;
            this.txtPSC.Visible = false;
            // 
            // txtObec
            // 
            this.txtObec.Location = new System.Drawing.Point(172, 0);
            this.txtObec.Name = "txtObec";
            this.txtObec.NenastavovatNahodnouHodnotu = false;
            this.txtObec.ObjektVyplneneHodnoty = null;
            this.txtObec.Povinne = true;
            this.txtObec.Size = new System.Drawing.Size(240, 20);
            this.txtObec.TabIndex = 29;
            this.txtObec.Visible = false;
            // 
            // CiselnikObecPSC
            // 
            this.Controls.Add(this.txtPSC);
            this.Controls.Add(this.txtObec);
            this.Controls.Add(this.cisPSC);
            this.Controls.Add(this.lblObec);
            this.Name = "CiselnikObecPSC";
            this.Size = new System.Drawing.Size(448, 24);
            this.Controls.SetChildIndex(this.DolniPanel, 0);
            this.Controls.SetChildIndex(this.HorniPanel, 0);
            this.Controls.SetChildIndex(this.lblObec, 0);
            this.Controls.SetChildIndex(this.cisPSC, 0);
            this.Controls.SetChildIndex(this.txtObec, 0);
            this.Controls.SetChildIndex(this.txtPSC, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


		public string SelectedPSC
		{
            get
            {
                if (showCiselnik)
                    return cisPSC.Display;
                else
                    return txtPSC.Text.ToString();
            }
            set
            {
                if (showCiselnik)
                {
                    // A null value clears the selection through Key; any other value is assigned
                    // to Display.
                    if (value == null)
                        cisPSC.Key = null;
                    else
                        cisPSC.Display = value;
                }
				else
					txtPSC.Text = value;
            }
		}

		public string SelectedObec
		{
			get
			{
				if (showCiselnik)
					return cisPSC.DisplayDetail;
				else
					return txtObec.Text.ToString();
			}
			set
			{
				// In lookup mode the value is ignored, because the getter then reads Obec from
				// cisPSC.DisplayDetail.
				if (!showCiselnik)
					txtObec.Text = value;
			}
		}

		public void NastavPSCAObec(string psc, string obec)
		{
			NastavPSCAObec(psc, obec, true);
		}

		public void NastavPSCAObec(string psc, string obec, bool isDefaultStat)
		{
			// osekani bilych znaku
			if (psc != null)
				psc = psc.Trim();

			if (obec != null)
				obec = obec.Trim();


			// When isDefaultStat is false, the lookup search is skipped and both values go
			// straight to the active side.
			if (!isDefaultStat)
			{
				SelectedObec = obec;
				SelectedPSC = psc;
			}
			else
			{
				if (cisPSC != null && cisPSC.CurrentDataView != null)
				{
					// Single quotes are doubled so the values fit inside the quoted literals of
					// the DataTable.Select filter.
					string pscFiltr = psc == null ? null : psc.Replace("'", "''");
					string obecFiltr = obec == null ? null : obec.Replace("'", "''");
					// Tries both the "psc,obec" and "psc, obec" forms of pscObecVzdy. For psc
					// 12345 and obec Abc, it matches '12345,Abc' or '12345, Abc', and the first
					// match's id becomes the Key.
					DataRow[] rows = cisPSC.CurrentDataView.Table.Select("pscObecVzdy = '" + pscFiltr + "," + obecFiltr + "' or pscObecVzdy='" + pscFiltr + ", " + obecFiltr + "'");
					if (rows != null && rows.Length > 0)
					{
						cisPSC.Key = rows[0]["id"].ToString();
					}
					else
					{
						// When nothing matches, the code falls back to the setters. In lookup mode
						// that assigns psc to Display and drops obec.
						SelectedObec = obec;
						SelectedPSC = psc;
					}
				}
				else
				{
					SelectedObec = obec;
					SelectedPSC = psc;
				}
			}
		}

		[DefaultValue(true)]
		public bool FillTextPSC
		{
            get
            {
                return fillTextPSC;
            }
            set
            {
                fillTextPSC = value;
                cisPSC.FillText = fillTextPSC;
            }
		}

		[DefaultValue(true)]
		public bool FillTextObec
		{
            get
            {
                return fillTextObec;
            }
            // FillTextPSC and FillTextObec both write the same cisPSC.FillText, so whichever was
            // set last decides it.
            set
            {
                fillTextObec = value;
                cisPSC.FillText = fillTextObec;
            }
		}

		[DefaultValue(true)]
		public bool PovinnePSC
		{
			get
			{
				return povinnePSC;
			}
			// Only the active side gets the flag; the hidden side is forced to false.
			set
			{
				povinnePSC = value;
				if (showCiselnik)
				{
					cisPSC.Povinne = povinnePSC;
					txtPSC.Povinne = false;
				}
				else
				{
					txtPSC.Povinne = povinnePSC;
					cisPSC.Povinne = false;
				}
			}
		}

		[DefaultValue(true)]
		public bool PovinneObec
		{
			get
			{
				return povinneObec;
			}
			// In lookup mode no control receives povinneObec. It stays in the field and is applied
			// when ShowCiselnik becomes false.
			set
			{
				povinneObec = value;
				if (showCiselnik)
				{
					txtObec.Povinne = false;
				}
				else
				{
					txtObec.Povinne = povinneObec;
				}
			}
		}

		public bool ShowCiselnik
		{
			get
			{
				return showCiselnik;
			}
			// For example, with povinnePSC true, setting ShowCiselnik to false makes txtPSC
			// required and cisPSC optional, then shows the text boxes and hides cisPSC.
			set
			{
				showCiselnik = value;
				if (showCiselnik)
				{
					cisPSC.Povinne = povinnePSC;
					txtObec.Povinne = false;
					txtPSC.Povinne = false;
				}
				else
				{
					txtObec.Povinne = povinneObec;
					txtPSC.Povinne = povinnePSC;
					cisPSC.Povinne = false;
				}
                cisPSC.Visible = showCiselnik;
                txtPSC.Visible = !showCiselnik;
                txtObec.Visible = !showCiselnik;
			}
		}

		/// <summary>
		/// Handlers receive the lookup's current data row as sender, not the control.
		/// </summary>
		private void cisPSC_AfterKeyChangeEvent(object sender, string newKey)
		{
			this.OnPSCChanged(cisPSC.CurrentDataRow, newKey);
		}

		private void ciselnikObecPSC1_RefreshButtonClick(object sender, System.EventArgs e)
		{
            cisPSC.RefreshClasic();
		}
	}
}
