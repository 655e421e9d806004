/*
 * Shows a borderless, topmost splash form kept as one static instance that Thisform creates on
 * first access. ShowForm optionally loads the picture from an assembly resource, writes a caption
 * through PisText and shows the form. HideForm hides it, calls
 * CekaciOkno.ZobrazOknoPoSchovaniSpashe, then disposes the instance and clears the reference so
 * the next access builds a new one. For tester users the form is never topmost and is shown
 * semi-transparent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Utils;
using System.Reflection;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils.InvokeDelegates;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Splash screen
	/// </summary>
	public class SplashScreen : CYVETO.WinControls.Basic.AvForm
	{
		private CYVETO.WinControls.Basic.AvLabel avLabel1;
		protected System.Windows.Forms.PictureBox pictureBoxHlavniObrazek;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected SplashScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs before any image is loaded, so the client area takes the designer size of the
			// picture box, 452x302.
			ClientSize = pictureBoxHlavniObrazek.Size;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Any exception from disposing components or the base form is swallowed.
			try
			{
				if( disposing )
				{
					if( components != null )
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch {}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
			this.avLabel1 = new CYVETO.WinControls.Basic.AvLabel();
			this.pictureBoxHlavniObrazek = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHlavniObrazek)).BeginInit();
			this.SuspendLayout();
			// 
			// avLabel1
			// 
			this.avLabel1.BackColor = System.Drawing.Color.White;
			this.avLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.avLabel1.ForeColor = System.Drawing.SystemColors.Desktop;
			this.avLabel1.Location = new System.Drawing.Point(8, 280);
			this.avLabel1.Name = "avLabel1";
			this.avLabel1.Size = new System.Drawing.Size(88, 13);
			this.avLabel1.TabIndex = 1;
			// 
			// pictureBoxHlavniObrazek
			// 
			this.pictureBoxHlavniObrazek.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxHlavniObrazek.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxHlavniObrazek.Name = "pictureBoxHlavniObrazek";
			this.pictureBoxHlavniObrazek.Size = new System.Drawing.Size(452, 302);
			this.pictureBoxHlavniObrazek.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxHlavniObrazek.TabIndex = 2;
			this.pictureBoxHlavniObrazek.TabStop = false;
			// 
			// SplashScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 304);
			this.Controls.Add(this.avLabel1);
			this.Controls.Add(this.pictureBoxHlavniObrazek);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SplashScreen";
			this.Text = "SplashScreen";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHlavniObrazek)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Null until Thisform is first read, and again after HideForm.
		/// </summary>
		static SplashScreen thisform;
		/// <summary>
		/// Odkaz na tuto formu pro použití jako statická forma.
		/// </summary>
		static public SplashScreen Thisform
		{
			get
			{
				// Lazy creation means ShowForm, PisText and HideForm all act on one instance, and
				// whichever runs first builds it.
				if (thisform ==null) thisform = new SplashScreen();
				return thisform;
			}
			set {thisform = value;}
		}

		/// <summary>
		/// Zobrazí formu
		/// </summary>
		/// <param name="assembly">Assembly, ve kterém je bitmapa uložená</param>
		/// <param name="pictureName">Bitmapa Splashe.</param>
		static public void ShowForm(string assembly, string pictureName, string nadpis)
		{
			// The image changes only when both names are given; otherwise the current one stays.
			if (assembly != null && pictureName != null)
				Thisform.pictureBoxHlavniObrazek.Image = CYVETO.CYVETOFramework.IcoManager.LoadBitmapFromResource(assembly, pictureName);
			PisText(nadpis);
			ShowForm();
		}

		/// <summary>
		/// Schovej Spashe pokud zjistíme, že jsme v testovacím prostředí
		/// </summary>
		static public bool IsTopMost
		{
			get
			{
				bool result = false;
				// Reads the field, not Thisform, so querying never creates the form; returns false
				// when none exists.
				if (thisform != null)
					result = thisform.TopMost;
				return result;
			}
			set
			{
				if (thisform != null)
				{
					// Testers never get a topmost splash, whatever value is assigned.
					if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Tester) 
						thisform.TopMost = false;
					else
						thisform.TopMost = value;
				}
			}
		}

		static public bool IsShowed = false;

		/// <summary>
		/// Zobrazí formu
		/// </summary>
		static public void ShowForm()
		{
			Cursor.Current = Cursors.WaitCursor;
			Thisform.Cursor = Cursors.WaitCursor;
			// Testers see the form shown at opacity 0 and raised to 0.33 only after Show, so it is
			// never displayed opaque.
			if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Tester)
			{
				Thisform.TopMost = false;
				Thisform.Opacity = 0;
			}
			Thisform.Show();
			IsShowed = true;
			if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Tester)
				Thisform.Opacity = 0.33;
			Utils.Utils.AvApplicationDoEvents();
		}

		/// <summary>
		/// Close me.
		/// </summary>
		static public void HideForm()
		{
			Thisform.Hide();
			IsShowed = false;
			Utils.Utils.AvApplicationDoEvents();
			Custom.CekaciOkno.ZobrazOknoPoSchovaniSpashe();
			try 
			{
				Thisform.Dispose();
				// Clearing the reference makes the next Thisform access build a fresh form instead
				// of reusing the disposed one.
				Thisform = null;
			}
			catch (Exception ex)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
		}

		static public void PisText(string str)
		{
			// The caption goes through AvInvoke into nastavNovyText, followed by
			// AvApplicationDoEvents.
			Thisform.AvInvoke(new StringDelegate(Thisform.nastavNovyText),new object[] {str});
			Utils.Utils.AvApplicationDoEvents();
		}

		private void nastavNovyText(string txt)
		{
			avLabel1.Text = txt;		
		}
	}
}
