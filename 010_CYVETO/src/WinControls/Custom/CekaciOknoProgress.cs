/*
 * A waiting window for long operations, with two text lines and two progress bars. progressBar
 * counts items within the current action, and progressBarCelk counts overall steps, staying hidden
 * while its maximum is 0. Callers set MaxCountItems and MaxCountSteps, then advance with
 * CurrentPosition, CurrentStep or IncValue; with PocitatKrokyAutomaticky on, item progress also
 * moves the overall bar. ShowMe fades the window in on its first showing. ShowMe and CloseMe set
 * CekaciOkno.IsHidden, and the members call AvApplicationDoEvents so the window repaints while the
 * caller's work runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.Sys;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils;
using CYVETO.CYVETOFramework.Interfaces;
using System.Threading;

namespace CYVETO.WinControls.Custom
{
	public class CekaciOknoProgress : AvForm, IProgressForm
	{
		private AvPanel PsaciPanel;
		public AvLabel lblInfo;
		public AvLabel lblInfoMain;
		private ProgressBar progressBar;
		private PictureBox pictLanbeVan;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private ProgressBar progressBarCelk;

		/// <summary>
		/// Shortcut that requests a topmost window.
		/// </summary>
		public CekaciOknoProgress(string main_text, int max):this(main_text, max, true)
		{

		}
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// A fresh identifier for each window, readable and replaceable through Progress_id.
		/// </summary>
		private System.Guid progress_id = Guid.NewGuid();
		/// <summary>
		/// Set by the first ShowMe so the fade-in runs only once; later calls show the window at
		/// its current opacity.
		/// </summary>
		private bool uzSemSeUkazal = false;
		private bool isHidden = false;
		/// <summary>
		/// When true, increases of CurrentPosition are also added to the overall step bar.
		/// </summary>
		private bool pocitatKrokyAutomaticky = true;

		public CekaciOknoProgress(string main_text, int max, bool topMost)
		{
			InitializeComponent();

			StartPosition = FormStartPosition.Manual;
			// Centred horizontally and one third of the way down the primary screen's working
			// area; for example, 1920 pixels wide with this roughly 406-pixel window gives x of
			// about 755.
			Location = new Point(Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2, Screen.PrimaryScreen.WorkingArea.Height / 3);
			// Starts fully transparent, so the window is not seen until ShowMe fades it in.
			Opacity = 0;

			// jen pokud se loguji jako ostrej - v demoverzi nesmi byt TopMost
			if (AvTrace.UserType != AvTrace.UserTypeEnum.User) TopMost = topMost;

			lblInfo.BackColor = Color.FromArgb(0, 78, 152);
			lblInfoMain.BackColor = Color.FromArgb(0, 78, 152);
			pictLanbeVan.BackColor = Color.FromArgb(0, 78, 152);

			MaxCountItems = max;
			CurrentActionText = main_text;
			Utils.Utils.AvApplicationDoEvents();
		}
		

		public Guid Progress_id
		{
			get { return progress_id; }
			set { progress_id = value; }
		}


		// IProgress
		public void ShowMe()
		{
			// Opacity is reset only before the first showing, so the fade always starts from 0.
			if (!uzSemSeUkazal) Opacity = 0;
			Show();
			Cursor.Current = Cursors.WaitCursor;
			Refresh();
			if (!uzSemSeUkazal)
			{
				// Target opacity is fully opaque, or 0.33 for the User type. Steps of 0.15 every
				// 50 ms pass 0.33 after three steps (0.45) and reach 1 after about seven.
				double nakonec = 1;
				if (AvTrace.UserType == AvTrace.UserTypeEnum.User) nakonec = 0.33;
				while (this.Opacity < nakonec)
				{
					Opacity = Opacity + 0.15;
					Refresh();
					System.Threading.Thread.Sleep(50);
				}
				Refresh();
			}
			uzSemSeUkazal = true;
			CekaciOkno.IsHidden = true;
			Utils.Utils.AvApplicationDoEvents();
		}

		public void HideMe()
		{
			// A changed item text is also forwarded to CekaciOkno.nastavTextOstatnimPrvkum, so
			// clearing it here passes the empty string on.
			CurrentProgressItemText = "";
			Hide();
			Cursor.Current = Cursors.Default;
			Utils.Utils.AvApplicationDoEvents();
		}

		/// <summary>
		/// Setting the flag shows or hides the window; the getter returns only the last value set
		/// here, not the effect of direct HideMe or ShowMe calls.
		/// </summary>
		public bool IsHidden
		{
			get { return isHidden; }
			set
			{
				isHidden = value;
				if (isHidden) HideMe();
				else ShowMe();
				Utils.Utils.AvApplicationDoEvents();
			}
		}

		public void CloseMe()
		{
			CekaciOkno.IsHidden = false;
			CurrentProgressItemText = "";
			Close();
			Utils.Utils.AvApplicationDoEvents();
		}

		/// <summary>
		/// Overall percent, in integer arithmetic: finished steps plus the current step's item
		/// percent divided by the step count. For 4 steps, step 1 and items at 50%: 100*1/4 = 25,
		/// plus 50/4 = 12, gives 37. Zero steps gives 0.
		/// </summary>
		public int PercentDoneSteps
		{
			get
			{
				int procenta = 0;
				if (MaxCountSteps != 0)
				{
					procenta = (100 * CurrentStep) / MaxCountSteps;
					procenta += PercentDoneItems/MaxCountSteps;
				}
				return procenta;
			}
		}

		/// <summary>
		/// Integer percent of items done: 1 of 3 gives 33, and a maximum of 0 gives 0.
		/// </summary>
		public int PercentDoneItems
		{
			get
			{
				if (MaxCountItems == 0) return 0;
				return (100 * CurrentPosition) / MaxCountItems;
			}
		}

		/// <summary>
		/// The overall bar is visible only while its maximum is above 0; an unchanged value returns
		/// early.
		/// </summary>
		public int MaxCountSteps
		{
			get { return progressBarCelk.Maximum; }
			set 
			{
				if (progressBarCelk.Maximum == value) return;
				progressBarCelk.Maximum = value;
				progressBarCelk.Visible = progressBarCelk.Maximum > 0;
			}
		}

		
		public int MaxCountItems
		{
			get { return progressBar.Maximum; }
			set { if (progressBar.Maximum != value) progressBar.Maximum = value; }
		}

		/// <summary>
		/// Out-of-range values are clamped to the bar's limits instead of throwing; any other
		/// exception is written to the main label with the prefix "CP:".
		/// </summary>
		public int CurrentStep
		{
			get { return progressBarCelk.Value; }
			set
			{
				try
				{
					if (progressBarCelk.Value == value) return;
					int hod = value;
					if (hod > progressBarCelk.Maximum) hod = progressBarCelk.Maximum;
					if (hod < progressBarCelk.Minimum) hod = progressBarCelk.Minimum;
			
					progressBarCelk.Value = hod;
				}
				catch (Exception e)
				{
					try
					{
						lblInfoMain.Text = "CP: " + e.Message;
					}
					catch {}
				}
			}
		}

		public bool PocitatKrokyAutomaticky
		{
			get { return pocitatKrokyAutomaticky; }
			set { pocitatKrokyAutomaticky = value; }
		}
		

		/// <summary>
		/// Clamped like CurrentStep. Only forward moves feed the overall bar: going from 3 to 7
		/// adds 4 to progressBarCelk, capped at its maximum, while going back leaves it unchanged.
		/// </summary>
		public int CurrentPosition
		{
			get { return progressBar.Value; }
			set
			{
				try
				{
					if (progressBar.Value == value) return;
					int hod = value;
					if (hod > progressBar.Maximum) hod = progressBar.Maximum;
					if (hod < progressBar.Minimum) hod = progressBar.Minimum;
					int rozdil = hod - progressBar.Value;
					progressBar.Value = hod;
					if (pocitatKrokyAutomaticky && rozdil > 0 && progressBarCelk.Maximum > 0)
					{
						if (progressBarCelk.Value + rozdil > progressBarCelk.Maximum) progressBarCelk.Value = progressBarCelk.Maximum;
						else
							progressBarCelk.Value += rozdil;
					}
				}
				catch (Exception e)
				{
					try
					{
						lblInfoMain.Text = "CP: " + e.Message;
					}
					catch {}
				}
			}
		}

		/// <summary>
		/// Advances the item bar by one and, while the overall bar is visible with a maximum above
		/// 0, also the step bar. With PocitatKrokyAutomaticky on, the item advance has already
		/// moved the step bar, so it can move by two.
		/// </summary>
		public void IncValue()
		{
			CurrentPosition++;
			if (progressBarCelk.Visible && progressBarCelk.Maximum > 0) CurrentStep++;
		}


		/// <summary>
		/// Main text line; Refresh paints a changed value before control returns to the caller.
		/// Errors go to the same label with the prefix "CAT:".
		/// </summary>
		public string CurrentActionText
		{
			get	{ return lblInfoMain.Text; }
			set
			{
				try
				{
					if (lblInfoMain.Text != value)
					{
						lblInfoMain.Text = value;
						this.Refresh();
					}
				}
				catch (Exception e)
				{
					try
					{
						lblInfoMain.Text = "CAT: " + e.Message;
					}
					catch {}
				}
			}
		}

		/// <summary>
		/// Second text line; a changed value is repainted at once and forwarded to
		/// CekaciOkno.nastavTextOstatnimPrvkum. Errors appear on the main label with the prefix
		/// "CPIT:".
		/// </summary>
		public string CurrentProgressItemText
		{
			get { return lblInfo.Text; }
			set
			{
				try
				{
					if (lblInfo.Text != value)
					{
						lblInfo.Text = value;
						this.Refresh();
						CekaciOkno.nastavTextOstatnimPrvkum(value);
					}
				}
				catch (Exception e)
				{
					try
					{
						lblInfoMain.Text = "CPIT: " + e.Message;
					}
					catch {}
				}

			}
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

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CekaciOknoProgress));
			this.PsaciPanel = new CYVETO.WinControls.Basic.AvPanel();
			this.lblInfo = new CYVETO.WinControls.Basic.AvLabel();
			this.lblInfoMain = new CYVETO.WinControls.Basic.AvLabel();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.pictLanbeVan = new System.Windows.Forms.PictureBox();
			this.progressBarCelk = new System.Windows.Forms.ProgressBar();
			this.PsaciPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictLanbeVan)).BeginInit();
			this.SuspendLayout();
			// 
			// PsaciPanel
			// 
			this.PsaciPanel.BackColor = System.Drawing.SystemColors.Desktop;
			this.PsaciPanel.Controls.Add(this.lblInfo);
			this.PsaciPanel.Controls.Add(this.lblInfoMain);
			this.PsaciPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PsaciPanel.Location = new System.Drawing.Point(0, 102);
			this.PsaciPanel.Name = "PsaciPanel";
			this.PsaciPanel.Size = new System.Drawing.Size(406, 40);
			this.PsaciPanel.TabIndex = 1;
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = false;
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblInfo.ForeColor = System.Drawing.SystemColors.Info;
			this.lblInfo.Location = new System.Drawing.Point(0, 24);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(406, 16);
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
			this.lblInfoMain.Location = new System.Drawing.Point(0, 0);
			this.lblInfoMain.Name = "lblInfoMain";
			this.lblInfoMain.Size = new System.Drawing.Size(406, 24);
			this.lblInfoMain.TabIndex = 1;
			this.lblInfoMain.Text = "Moment, prosím.";
			this.lblInfoMain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(-1, 88);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(408, 16);
			this.progressBar.TabIndex = 0;
			// 
			// pictLanbeVan
			// 
			this.pictLanbeVan.BackColor = System.Drawing.SystemColors.Desktop;
			this.pictLanbeVan.Image = ((System.Drawing.Image)(resources.GetObject("pictLanbeVan.Image")));
			this.pictLanbeVan.Location = new System.Drawing.Point(-32, -136);
			this.pictLanbeVan.Name = "pictLanbeVan";
			this.pictLanbeVan.Size = new System.Drawing.Size(440, 224);
			this.pictLanbeVan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictLanbeVan.TabIndex = 3;
			this.pictLanbeVan.TabStop = false;
			// 
			// progressBarCelk
			// 
			this.progressBarCelk.Maximum = 0;
			this.progressBarCelk.Location = new System.Drawing.Point(-1, 72);
			this.progressBarCelk.Name = "progressBarCelk";
			this.progressBarCelk.Size = new System.Drawing.Size(408, 16);
			this.progressBarCelk.TabIndex = 4;
			this.progressBarCelk.Visible = false;
			// 
			// CekaciOknoProgress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(406, 142);
			this.ControlBox = false;
			this.Controls.Add(this.progressBarCelk);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.PsaciPanel);
			this.Controls.Add(this.pictLanbeVan);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "CekaciOknoProgress";
			this.ShowInTaskbar = false;
			this.PsaciPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictLanbeVan)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
