/*
 * Defines two lookups derived from AvCiselnik. Each sets its key, display and detail fields and
 * its popup columns, and calls base.Init with its data object name as the last step.
 */
namespace CYVETO.WinControls.Ciselniky
{
	using System;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Interfaces;

	/// <summary>
	/// Komponenta:    CiselnikFADokladISOPStav
	/// </summary>
	public class CiselnikFADokladISOPStav: AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.IContainer components = null;

		public CiselnikFADokladISOPStav() : base()
		{
			// Any exception during setup, including one from Init, is caught and shown in a
			// message box. The constructor therefore never throws, and the control may be left
			// partly configured.
			try
			{
				InitializeComponent();

				this.KeyField = "id";
				this.DisplayField = "kod";
				this.DetailField = "popis";

				// Only popis is added as a popup column, while kod is the DisplayField.
				this.AddPopupColumn("popis", "Popis", 80);
				base.Init("cFaPrijatyDokladISOPStav");
			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		#region Designer
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}

	/// <summary>
	/// Komponenta:    CiselnikSazby
	/// </summary>
	public class CiselnikSazby: AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Unlike CiselnikFADokladISOPStav, this constructor has no catch, so failures from Init
		/// propagate to the caller.
		/// </summary>
		public CiselnikSazby() : base()
		{
			this.KeyField = "id";
			// popisDruhu is both the DisplayField and the first popup column. The DetailField
			// popisPlatnosti is not among the popup columns.
			this.DisplayField = "popisDruhu";
			this.DetailField = "popisPlatnosti";
			this.AddPopupColumn("popisDruhu", "Popis druhu ", 80);
			this.AddPopupColumn("obdobiOd", "Obdobi od", 40);
			this.AddPopupColumn("obdobiDo", "Obdobi Do", 40);
			this.AddPopupColumn("sazba", "Sazba", 40);

			base.Init("cVsCiselnikSazby");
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
