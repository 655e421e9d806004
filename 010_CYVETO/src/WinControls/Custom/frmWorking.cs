/*
 * A waiting form that is shown at zero opacity and, after a delay, fades in from a background
 * thread, which hands each opacity step to the form through AvInvoke. ShowSe marks the form as
 * wanted and starts that thread. HideSe stops the refresh timer, aborts the thread and clears the
 * wanted flag. IsHidden is a separate switch that suppresses the form: it is actually shown only
 * while it is wanted and not suppressed. Once faded in, a one-minute timer refreshes it and sets
 * the wait cursor again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using CYVETO.WinControls.Utils;
using CYVETO.WinControls.Basic;
using CYVETO.Sys;

namespace CYVETO.WinControls.Custom
{
	internal class frmWorking : CYVETO.WinControls.Basic.AvForm
	{
		private CYVETO.WinControls.Basic.AvPanel PsaciPanel;
		public CYVETO.WinControls.Basic.AvLabel lblInfo;
		public CYVETO.WinControls.Basic.AvLabel lblInfoMain;
		private System.Windows.Forms.PictureBox pictLanbeVan;
		private CYVETO.WinControls.Basic.AvPictureBox pictMovingBarRL;
		private Timer timerProRefresh;
		private System.Threading.Thread threadTimers;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public bool ukonciSe					= false;
		bool	isHidden = false;
		/// <summary>
		/// Set by ShowSe and cleared by HideSe; Nahozeno exposes it, and the IsHidden setter, the
		/// fade and the timer tick all check it.
		/// </summary>
		private bool mamBytVidet = false;
		/// <summary>
		/// Delay before the fade starts; ShowSe overwrites it and raises values below 1 to 1 ms.
		/// </summary>
		private int zaJakDlouho_ms = 1000;

		public frmWorking()
		{
			InitializeComponent();

			StartPosition       = FormStartPosition.Manual;
			// Centred horizontally on the primary working area, with its top a third of the way
			// down; for example, a 1080-pixel-high working area puts the top at 360.
			Location			=new Point(Screen.PrimaryScreen.WorkingArea.Width/2-this.Width/2, Screen.PrimaryScreen.WorkingArea.Height/3);
			this.Opacity = 0; //V ramci zrychleni nezobrazujeme zprvu najednou, ale postupne
			if (AvTrace.UserType != AvTrace.UserTypeEnum.ProUsera) this.TopMost = true; //Pokud jsem na proseku, zobrazuju ho navrchu všeho. Jinak ne.

			timerProRefresh = new Timer();
			timerProRefresh.Interval = 60000; //1 minuta
			timerProRefresh.Tick += new EventHandler(timerProRefresh_Tick);
		}
		private void timerProRefresh_Tick(object sender, EventArgs e)
		{
			if (mamBytVidet && !isHidden)
			{
				Cursor.Current = Cursors.WaitCursor;
				this.Refresh();
			}
		}

		public bool IsHidden
		{
			get { return isHidden; }
			set
			{
				isHidden = value;

				if (isHidden) Cursor.Current = Cursors.Default;
				else          Cursor.Current = Cursors.WaitCursor;

				//Pokud je isHidden  == false -> zobrazÌm pokud mám komu... -)
				if (!isHidden && mamBytVidet) AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(vyvolejShow));
				else                          AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(vyvolejHide));

				// Lets pending messages run, so the show or hide and the cursor change take effect
				// before the setter returns.
				Utils.Utils.AvApplicationDoEvents();
			}
		}
		private void vyvolejShow()
		{
			this.Show();
		}
		private void vyvolejHide()
		{
			this.Hide();
		}

		public bool Nahozeno
		{
			get { return mamBytVidet; }
		}

		 
		public void HideSe()
		{
			timerProRefresh.Stop();
			// Aborting a pending fade keeps it from raising the opacity after the form is hidden.
			if (threadTimers != null) { threadTimers.Abort(); threadTimers = null; }
			this.Hide();
			mamBytVidet = false;
		}

		public void ShowSe(int zaJakDlouho_ms)
		{
			this.zaJakDlouho_ms = zaJakDlouho_ms;
			mamBytVidet = true;
			// Opacity goes back to 0, so every show starts the fade from invisible.
			this.Opacity = 0;
			this.Show();
			this.Refresh();

			if (this.zaJakDlouho_ms < 1) this.zaJakDlouho_ms = 1;
			// A thread is created only when none is stored, and started only if it is not already
			// running; a second ShowSe during a fade reuses the running thread.
			if(threadTimers == null) threadTimers = new System.Threading.Thread(spustTimery);
			if(!threadTimers.IsAlive) threadTimers.Start();
		}

		private void spustTimery()
		{
			try
			{
				invokespustTimery();
			}
			catch (System.ObjectDisposedException)
			{
				//nic nedelej
			}
			catch (System.Threading.ThreadAbortException)
			{
				SharedFramework.ResetAbort();
				// Clearing the reference lets the next ShowSe build a fresh thread.
				threadTimers = null;
			}
			catch (System.Exception exc)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(exc);
			}
			threadTimers = null;
		}

		private void invokespustTimery()
		{
			try
			{
				if (mamBytVidet && !isHidden) //Ale jen pokud bych jeste mel byt videt...
				{
					// The delay runs on the background thread, so the UI stays responsive
					// meanwhile.
					System.Threading.Thread.Sleep(zaJakDlouho_ms);

					double maxZobOpacity = 1;
					if (AvTrace.UserType == AvTrace.UserTypeEnum.ProUsera) maxZobOpacity = 0.33;//V ramci provozu to tak opravu nezobrazujeme

					// Each step adds 0.15 to the opacity, 50 ms apart. Full opacity takes 7 steps
					// (1.05 is capped at 1), about 350 ms. The 0.33 cap is passed after 3 steps,
					// at 0.45.
					while (this.Opacity < maxZobOpacity)
					{
						AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(opacity015Refresh));
						System.Threading.Thread.Sleep(50);
					}

					Utils.Utils.AvApplicationDoEvents();

					this.timerProRefresh.Start();

					if (threadTimers != null) threadTimers.Abort();
					threadTimers = null;
				}
			}
			catch (System.ObjectDisposedException)
			{
				//nic nedelej
			}
			catch (System.Threading.ThreadAbortException)
			{
				SharedFramework.ResetAbort();
				threadTimers = null;
			}
			catch (System.Exception exc)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(exc);
			}
			threadTimers = null;
		}

		private void opacity015Refresh()
		{
			this.Opacity += 0.15;
			this.Refresh();
		}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorking));
			this.PsaciPanel = new CYVETO.WinControls.Basic.AvPanel();
			this.lblInfo = new CYVETO.WinControls.Basic.AvLabel();
			this.lblInfoMain = new CYVETO.WinControls.Basic.AvLabel();
			this.pictLanbeVan = new System.Windows.Forms.PictureBox();
			this.pictMovingBarRL = new CYVETO.WinControls.Basic.AvPictureBox();
			this.PsaciPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictLanbeVan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictMovingBarRL)).BeginInit();
			this.SuspendLayout();
			// 
			// PsaciPanel
			// 
			this.PsaciPanel.BackColor = System.Drawing.SystemColors.Desktop;
			this.PsaciPanel.Controls.Add(this.lblInfo);
			this.PsaciPanel.Controls.Add(this.lblInfoMain);
			this.PsaciPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PsaciPanel.Location = new System.Drawing.Point(0, 94);
			this.PsaciPanel.Name = "PsaciPanel";
			this.PsaciPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.PsaciPanel.Size = new System.Drawing.Size(406, 48);
			this.PsaciPanel.TabIndex = 1;
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = false;
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblInfo.ForeColor = System.Drawing.SystemColors.Info;
			this.lblInfo.Location = new System.Drawing.Point(0, 29);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(406, 19);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "Na požadavku se právě pracuje.";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblInfoMain
			// 
			this.lblInfoMain.AutoSize = false;
			this.lblInfoMain.BackColor = System.Drawing.SystemColors.Desktop;
			this.lblInfoMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblInfoMain.ForeColor = System.Drawing.SystemColors.Info;
			this.lblInfoMain.Location = new System.Drawing.Point(0, 5);
			this.lblInfoMain.Name = "lblInfoMain";
			this.lblInfoMain.Size = new System.Drawing.Size(406, 24);
			this.lblInfoMain.TabIndex = 1;
			this.lblInfoMain.Text = "Moment, prosím.";
			this.lblInfoMain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictLanbeVan
			// 
			this.pictLanbeVan.BackColor = System.Drawing.SystemColors.Desktop;
			this.pictLanbeVan.Image = ((System.Drawing.Image)(resources.GetObject("pictLanbeVan.Image")));
			this.pictLanbeVan.Location = new System.Drawing.Point(-32, -136);
			this.pictLanbeVan.Name = "pictLanbeVan";
			this.pictLanbeVan.Size = new System.Drawing.Size(440, 224);
			this.pictLanbeVan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictLanbeVan.TabIndex = 2;
			this.pictLanbeVan.TabStop = false;
			// 
			// pictMovingBarRL
			// 
			this.pictMovingBarRL.BackColor = System.Drawing.SystemColors.Desktop;
			this.pictMovingBarRL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictMovingBarRL.Image = ((System.Drawing.Image)(resources.GetObject("pictMovingBarRL.Image")));
			this.pictMovingBarRL.Location = new System.Drawing.Point(0, 84);
			this.pictMovingBarRL.Name = "pictMovingBarRL";
			this.pictMovingBarRL.Size = new System.Drawing.Size(408, 9);
			this.pictMovingBarRL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictMovingBarRL.Skryta = true;
			this.pictMovingBarRL.TabIndex = 3;
			this.pictMovingBarRL.TabStop = false;
			// 
			// frmWorking
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(406, 142);
			this.ControlBox = false;
			this.Controls.Add(this.pictMovingBarRL);
			this.Controls.Add(this.PsaciPanel);
			this.Controls.Add(this.pictLanbeVan);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmWorking";
			this.ShowInTaskbar = false;
			this.PsaciPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictLanbeVan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictMovingBarRL)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
