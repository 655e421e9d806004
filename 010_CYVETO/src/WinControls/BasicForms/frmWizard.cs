/*
 * A step-by-step wizard form. InicializujSeznamZalozek takes an array of IWizardControl steps,
 * links each one to the wizard and lists their names as labels on the left, and the current step's
 * control is docked into the central panel. The Back, Next and Finish buttons first raise
 * cancellable events and only then move or close. PohniSe changes the step index, aktualizujOkno
 * recolours the labels and swaps the shown control, and aktualizujCudlyPod sets which buttons are
 * enabled. A step with MusiSePovolitDalsi keeps Next, or Finish on the last step, disabled until
 * it calls PovolDalsiKrok. InicializujSeznamZalozek must run before navigation or
 * NastavEnabledKroku, because both read its arrays.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils;

namespace CYVETO.WinControls.BasicForms
{
    public class frmWizard : CYVETO.WinControls.Basic.AvForm
    {
        private CYVETO.WinControls.Basic.AvPanel panelHorniNadpis;
        private CYVETO.WinControls.Basic.AvLabel lblHlavniNadpis;
        private CYVETO.WinControls.Basic.AvPanel panelSpodekMain;
        private CYVETO.WinControls.Basic.AvPanel panelSeznamZalozek;
        private CYVETO.WinControls.Basic.AvPanel panelSCudly;
        private CYVETO.WinControls.Basic.AvPanel panelZalozky;
        public object Definice = null;
        /// <summary>
        /// Steps in display order. enabledZalozky has the same length and a zero-based index.
        /// </summary>
        private CYVETO.WinControls.Interfaces.IWizardControl[] seznamZalozek;
        private bool[] enabledZalozky = null;
        private CYVETO.WinControls.Basic.AvButton btnZrus;
        private CYVETO.WinControls.Basic.AvButton btnZpet;
        private CYVETO.WinControls.Basic.AvButton btnDalsi;
        private CYVETO.WinControls.Basic.AvButton btnDokoncit;

        /// <summary>
        /// Highest zero-based step index shown so far. It is only raised, in aktualizujOkno, and
        /// reset puts it back to -1.
        /// </summary>
        private int kamAzDosel = -1;
        /// <summary>
        /// Zero-based index of the shown step, set by aktualizujOkno from the matching label and
        /// changed by PohniSe.
        /// </summary>
        private int cisloAktualnihoKroku = -1;

        private CYVETO.WinControls.Interfaces.IWizardControl aktualniZalozka;

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.PictureBox picWizard;

        /// <summary>
        /// hashObjekty is a key-value store shared by the steps and survives reset.
        /// hashObjektyPotvrzene maps a step's WUID to the step once that step has allowed moving
        /// on, and reset recreates it.
        /// </summary>
        private Hashtable hashObjekty;
        private Hashtable hashObjektyPotvrzene;


        /// <summary>
        /// When false, Next still raises DalsiClicked but never moves.
        /// </summary>
        public bool dalsiKrok = true ;


        public event CancelEventHandler ZpetClicked;
        public event CancelEventHandler DalsiClicked;
        public event CancelEventHandler DokoncitClicked;

        public event EventHandler ZalozkaBylaZmenena;
        private void vyvolejZalozkaBylaZmenena()
        {
            // Raised with null arguments, and only when a different step control is placed into
            // the panel.
            if (ZalozkaBylaZmenena != null)
                ZalozkaBylaZmenena(this, null);
        }

        #region HlavniNadpis            
        public string HlavniNadpis
        {
            get { return lblHlavniNadpis.Text; }
            set { lblHlavniNadpis.Text = value; }
        }
        #endregion


        private System.ComponentModel.IContainer components;

        public frmWizard()
        {
            //
            // Required for Windows Form Designer support
            //
            hashObjekty = new Hashtable();
            hashObjektyPotvrzene = new Hashtable();
            InitializeComponent();

        }

        /// <summary>
        /// Hashtable.Add throws on a duplicate key, so an existing entry is removed first and the
        /// value is replaced.
        /// </summary>
        public void SetObject(string key, object o)
        {
            if (hashObjekty[key] != null) // už je tam
                hashObjekty.Remove(key);

            hashObjekty.Add(key, o);
        }

        // getér
        public object GetObject(string key)
        {
            return hashObjekty[key];
        }

        public void NastavEnabledKroku(int krok, bool enabled)
        {
            // krok is one-based, so krok 1 sets index 0. The window is then refreshed so the label
            // colour and the buttons follow.
            enabledZalozky[krok - 1] = enabled;
            aktualizujOkno();
        }

        /// <summary>
        /// Needs at least one step, because inicializujNazvyKroku reads seznamZalozek[0]. Every
        /// step starts enabled, and the first one becomes current.
        /// </summary>
        public virtual void InicializujSeznamZalozek(CYVETO.WinControls.Interfaces.IWizardControl[] zalozky)
        {
            reset();

            enabledZalozky = new bool[zalozky.Length];

            seznamZalozek = zalozky;
            int pole = 0;
            foreach (CYVETO.WinControls.Interfaces.IWizardControl control in seznamZalozek)
            {
                control.ParentWizard = this;
                enabledZalozky[pole] = true;
                pole++;
            }

            inicializujNazvyKroku();


            aktualizujOkno();
        }

        public CYVETO.WinControls.Interfaces.IWizardControl AktualniZalozka
        {
            get { return aktualniZalozka; }
        }

        private void inicializujNazvyKroku()
        {
            int pole = 1;
            // The picture is put back first so the AvLabels that follow keep step order. For
            // example, the third step's label gets Tag 3 and Top 72.
            panelSeznamZalozek.Controls.Clear();
            panelSeznamZalozek.Controls.Add(picWizard);

            aktualniZalozka = seznamZalozek[0];

            foreach (CYVETO.WinControls.Interfaces.IWizardControl control in seznamZalozek)
            {
                AvLabel label = new AvLabel();
                label.Tag = pole;
                label.UID = control.WUID;
                label.Text = control.NazevKroku;
                label.Left = 8;
                label.Top = pole * 24;
                label.Font = new Font(label.Font.FontFamily.Name, label.Font.Size, FontStyle.Bold);

                toolTip.SetToolTip(label, control.VysvetleniKroku);
                panelSeznamZalozek.Controls.Add(label);

                pole++;
            }
        }



        /// <summary>
        /// Kde najde aktuální krok, tak tam aktivuje danou zálžku a počet pod záložkami 
        /// Aktualizuje zvýrazněný krok vlevo
        /// </summary>
        private void aktualizujOkno()
        {
            int pole = 0;
            // pole counts only AvLabel children and skips picWizard, so it matches the step's
            // array index as long as the labels stay in step order.
            foreach (Control control in panelSeznamZalozek.Controls)
            {
                if (control is AvLabel)
                {
                    if (enabledZalozky[pole])
                        ((AvLabel)control).ForeColor = Color.Black;
                    else
                        ((AvLabel)control).ForeColor = Color.DarkGray;

                    // Labels are matched to the step by UID against WUID. Blue overrides the black
                    // or gray enabled colour.
                    if (((AvLabel)control).UID == aktualniZalozka.WUID)
                    {
                        cisloAktualnihoKroku = pole;

                        kamAzDosel = Math.Max(cisloAktualnihoKroku, kamAzDosel);

                        ((AvLabel)control).ForeColor = Color.Blue;
                        // The panel is cleared only when a different step is shown, so repeated
                        // refreshes of the same step neither re-add it nor raise the change event.
                        if (panelZalozky.Controls.Count > 0 && !panelZalozky.Controls[0].Equals(aktualniZalozka))
                            panelZalozky.Controls.Clear();


                        if (panelZalozky.Controls.Count == 0)
                        {
                            panelZalozky.Controls.Add((Control)aktualniZalozka);
                            ((Control)aktualniZalozka).Dock = DockStyle.Fill;

                            vyvolejZalozkaBylaZmenena();
                        }
                    }
                    pole++;
                }
            }

            aktualizujCudlyPod();
        }

        private void aktualizujCudlyPod()
        {
            btnZpet.Enabled = true;
            btnDalsi.Enabled = true;

            // Back is off on the first step. On the last step Next is off, and Finish turns on if
            // the step needs no permission or has been confirmed. On other steps a step that needs
            // permission blocks Next unless its WUID is in hashObjektyPotvrzene.
            if (aktualniZalozka == seznamZalozek[0])
                btnZpet.Enabled = false;

            if (aktualniZalozka == seznamZalozek[seznamZalozek.Length - 1])
            {
                btnDalsi.Enabled = false;
                if (!aktualniZalozka.MusiSePovolitDalsi)
                    btnDokoncit.Enabled = true;
                if (hashObjektyPotvrzene[aktualniZalozka.WUID] != null)
                    btnDokoncit.Enabled = true;
            }
            else
            {
                if (aktualniZalozka.MusiSePovolitDalsi)
                    btnDalsi.Enabled = false;
                if (hashObjektyPotvrzene[aktualniZalozka.WUID] != null)
                    btnDalsi.Enabled = true;
            }
        }

        public void PovolDalsiKrok(CYVETO.WinControls.Interfaces.IWizardControl ctrl, bool enabledDalsi, bool enabledDokoncit)
        {
            // The caller's values are applied first. On enabling, the step is recorded and
            // aktualizujCudlyPod runs again, which can override Next, for example turning it back
            // off on the last step.
            btnDalsi.Enabled = enabledDalsi;
            btnDokoncit.Enabled = enabledDokoncit;

            if (enabledDalsi)
            {
                if (hashObjektyPotvrzene[ctrl.WUID] == null)
                    hashObjektyPotvrzene.Add(ctrl.WUID, ctrl);

                aktualizujCudlyPod();
            }
            else // zakázáno, tak odstraň
            {
                // Disabling removes the confirmation, so a later refresh blocks Next again for a
                // step that needs permission.
                if (hashObjektyPotvrzene[ctrl.WUID] != null)
                    hashObjektyPotvrzene.Remove(ctrl.WUID);
            }
        }

        public void PovolDalsiKrok(CYVETO.WinControls.Interfaces.IWizardControl ctrl)
        {
            // Shorthand that enables Next and leaves Finish disabled.
            PovolDalsiKrok(ctrl, true, false);
        }

        public void ProvedDalsiKrok(CYVETO.WinControls.Interfaces.IWizardControl ctrl)
        {
            // Lets a step advance by code through the same path as the button, so DalsiClicked is
            // still raised and can cancel. Nothing happens while Next is disabled.
            if (btnDalsi.Enabled)
                btnDalsi_Click(null, null);

        }


        private void PohniSe(bool dopredu)
        {
            // Moves one step and skips at most one disabled step. For example, with three steps at
            // index 0 and step index 1 disabled, it lands on index 2. The bounds checks keep the
            // index in range, and at either end only a refresh happens.
            if (dopredu && cisloAktualnihoKroku < seznamZalozek.Length - 1)
            {
                cisloAktualnihoKroku++;
                if (!enabledZalozky[cisloAktualnihoKroku] && cisloAktualnihoKroku < seznamZalozek.Length - 1)
                    cisloAktualnihoKroku++;
            }

            if (!dopredu && cisloAktualnihoKroku > 0)
            {
                cisloAktualnihoKroku--;
                if (!enabledZalozky[cisloAktualnihoKroku] && cisloAktualnihoKroku > 0)
                    cisloAktualnihoKroku--;
            }

            aktualniZalozka = seznamZalozek[cisloAktualnihoKroku];
            aktualizujOkno();
        }


        /// <summary>
        /// Clears the navigation state, the step arrays and the confirmations but not hashObjekty.
        /// </summary>
        private void reset()
        {
            kamAzDosel = -1;
            cisloAktualnihoKroku = -1;
            seznamZalozek = null ;
            enabledZalozky = null ;
            btnDokoncit.Enabled = false;
            hashObjektyPotvrzene = new Hashtable();
        }



        #region Dispose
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
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWizard));
            this.panelHorniNadpis = new CYVETO.WinControls.Basic.AvPanel();
            this.lblHlavniNadpis = new CYVETO.WinControls.Basic.AvLabel();
            this.panelSpodekMain = new CYVETO.WinControls.Basic.AvPanel();
            this.panelZalozky = new CYVETO.WinControls.Basic.AvPanel();
            this.panelSCudly = new CYVETO.WinControls.Basic.AvPanel();
            this.btnDokoncit = new CYVETO.WinControls.Basic.AvButton();
            this.btnDalsi = new CYVETO.WinControls.Basic.AvButton();
            this.btnZpet = new CYVETO.WinControls.Basic.AvButton();
            this.btnZrus = new CYVETO.WinControls.Basic.AvButton();
            this.panelSeznamZalozek = new CYVETO.WinControls.Basic.AvPanel();
            this.picWizard = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelHorniNadpis.SuspendLayout();
            this.panelSpodekMain.SuspendLayout();
            this.panelSCudly.SuspendLayout();
            this.panelSeznamZalozek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWizard)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHorniNadpis
            // 
            this.panelHorniNadpis.BackColor = System.Drawing.Color.White;
            this.panelHorniNadpis.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelHorniNadpis.Controls.Add(this.lblHlavniNadpis);
            this.panelHorniNadpis.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHorniNadpis.Location = new System.Drawing.Point(0, 0);
            this.panelHorniNadpis.Name = "panelHorniNadpis";
            this.panelHorniNadpis.Size = new System.Drawing.Size(768, 32);
            this.panelHorniNadpis.TabIndex = 0;
            // 
            // lblHlavniNadpis
            // 
            this.lblHlavniNadpis.BackColor = System.Drawing.Color.White;
            this.lblHlavniNadpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblHlavniNadpis.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.lblHlavniNadpis.Location = new System.Drawing.Point(16, 4);
            this.lblHlavniNadpis.Name = "lblHlavniNadpis";
            this.lblHlavniNadpis.Size = new System.Drawing.Size(197, 20);
            this.lblHlavniNadpis.TabIndex = 0;
            this.lblHlavniNadpis.Text = "Průvodce vybranou akcí";
            // 
            // panelSpodekMain
            // 
            this.panelSpodekMain.Controls.Add(this.panelZalozky);
            this.panelSpodekMain.Controls.Add(this.panelSCudly);
            this.panelSpodekMain.Controls.Add(this.panelSeznamZalozek);
            this.panelSpodekMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSpodekMain.Location = new System.Drawing.Point(0, 32);
            this.panelSpodekMain.Name = "panelSpodekMain";
            this.panelSpodekMain.Size = new System.Drawing.Size(768, 447);
            this.panelSpodekMain.TabIndex = 1;
            // 
            // panelZalozky
            // 
            this.panelZalozky.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelZalozky.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelZalozky.Location = new System.Drawing.Point(153, 0);
            this.panelZalozky.Name = "panelZalozky";
            this.panelZalozky.Size = new System.Drawing.Size(615, 399);
            this.panelZalozky.TabIndex = 3;
            // 
            // panelSCudly
            // 
            this.panelSCudly.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSCudly.Controls.Add(this.btnDokoncit);
            this.panelSCudly.Controls.Add(this.btnDalsi);
            this.panelSCudly.Controls.Add(this.btnZpet);
            this.panelSCudly.Controls.Add(this.btnZrus);
            this.panelSCudly.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSCudly.Location = new System.Drawing.Point(153, 399);
            this.panelSCudly.Name = "panelSCudly";
            this.panelSCudly.Size = new System.Drawing.Size(615, 48);
            this.panelSCudly.TabIndex = 2;
            // 
            // btnDokoncit
            // 
            this.btnDokoncit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.btnDokoncit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDokoncit.Enabled = false;
            this.btnDokoncit.Location = new System.Drawing.Point(523, 12);
            this.btnDokoncit.Name = "btnDokoncit";
            this.btnDokoncit.Size = new System.Drawing.Size(75, 23);
            this.btnDokoncit.TabIndex = 3;
            this.btnDokoncit.Text = "Do&končit";
            this.btnDokoncit.TriTecky = false;
            this.btnDokoncit.Click += new System.EventHandler(this.btnDokoncit_Click);
            // 
            // btnDalsi
            // 
            this.btnDalsi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.btnDalsi.Location = new System.Drawing.Point(443, 12);
            this.btnDalsi.Name = "btnDalsi";
            this.btnDalsi.Size = new System.Drawing.Size(75, 23);
            this.btnDalsi.TabIndex = 2;
            this.btnDalsi.Text = "&Další >>";
            this.btnDalsi.TriTecky = false;
            this.btnDalsi.Click += new System.EventHandler(this.btnDalsi_Click);
            // 
            // btnZpet
            // 
            this.btnZpet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.btnZpet.Location = new System.Drawing.Point(363, 12);
            this.btnZpet.Name = "btnZpet";
            this.btnZpet.Size = new System.Drawing.Size(75, 23);
            this.btnZpet.TabIndex = 1;
            this.btnZpet.Text = "<< &Zpět";
            this.btnZpet.TriTecky = false;
            this.btnZpet.Click += new System.EventHandler(this.btnZpet_Click);
            // 
            // btnZrus
            // 
            this.btnZrus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.btnZrus.Location = new System.Drawing.Point(283, 12);
            this.btnZrus.Name = "btnZrus";
            this.btnZrus.Size = new System.Drawing.Size(75, 23);
            this.btnZrus.TabIndex = 0;
            this.btnZrus.Text = "Z&rušit";
            this.btnZrus.TriTecky = false;
            this.btnZrus.Click += new System.EventHandler(this.btnZrus_Click);
            // 
            // panelSeznamZalozek
            // 
            this.panelSeznamZalozek.AutoScroll = true;
            this.panelSeznamZalozek.BackColor = System.Drawing.Color.White;
            this.panelSeznamZalozek.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSeznamZalozek.Controls.Add(this.picWizard);
            this.panelSeznamZalozek.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSeznamZalozek.Location = new System.Drawing.Point(0, 0);
            this.panelSeznamZalozek.Name = "panelSeznamZalozek";
            this.panelSeznamZalozek.Size = new System.Drawing.Size(153, 447);
            this.panelSeznamZalozek.TabIndex = 1;
            // 
            // picWizard
            // 
            this.picWizard.BackColor = System.Drawing.Color.Gray;
            this.picWizard.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.picWizard.Image = ((System.Drawing.Image)(resources.GetObject("picWizard.Image")));
            this.picWizard.Location = new System.Drawing.Point(0, 186);
            this.picWizard.Name = "picWizard";
            this.picWizard.Size = new System.Drawing.Size(149, 257);
            this.picWizard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picWizard.TabIndex = 0;
            this.picWizard.TabStop = false;
            // 
            // frmWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(768, 479);
            this.Controls.Add(this.panelSpodekMain);
            this.Controls.Add(this.panelHorniNadpis);
            this.Name = "frmWizard";
            this.Text = "Průvodce";
            this.panelHorniNadpis.ResumeLayout(false);
            this.panelHorniNadpis.PerformLayout();
            this.panelSpodekMain.ResumeLayout(false);
            this.panelSCudly.ResumeLayout(false);
            this.panelSeznamZalozek.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picWizard)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region btnZrus_Click
        private void btnZrus_Click(object sender, System.EventArgs e)
        {
            // Closes only after the user confirms cancelling the wizard.
            if (AvMessageBox.Show("Skutečně si přejete zrušit akci před dokončením?",
                                    "Dotaz",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                Close();
        }
        #endregion
        #region btnDokoncit_Click
        private void btnDokoncit_Click(object sender, System.EventArgs e)
        {
            CancelEventArgs eArgs = new CancelEventArgs();

            if (DokoncitClicked != null)
                DokoncitClicked(this, eArgs);

            // btnDokoncit has DialogResult OK. When a handler cancels, resetting DialogResult to
            // None keeps the form open.
            if (!eArgs.Cancel)
                Close();
            else
                this.DialogResult = System.Windows.Forms.DialogResult.None;

        }
        #endregion
        #region btnZpet_Click
        private void btnZpet_Click(object sender, System.EventArgs e)
        {
            CancelEventArgs eArgs = new CancelEventArgs();

            if (ZpetClicked != null)
                ZpetClicked(this, eArgs);

            if (!eArgs.Cancel)
                PohniSe(false);
        }
        #endregion
        #region btnDalsi_Click
        private void btnDalsi_Click(object sender, System.EventArgs e)
        {
            CancelEventArgs eArgs = new CancelEventArgs();

            if (DalsiClicked != null)
                DalsiClicked(this, eArgs);

            // Moves forward only if dalsiKrok is set and no DalsiClicked handler cancelled.
            if (dalsiKrok)
                if (!eArgs.Cancel)
                    PohniSe(true);

        }
        #endregion


        /// <summary>
        /// Zmení obrázek, který se zobrazuej u průvodce na levé straně
        /// </summary>
        public void ZmenObrazek(string AssemblyName, string bitMapName)
        {
            picWizard.Image = IcoManager.LoadBitmapFromResource(AssemblyName, bitMapName);
        }

    }
}
