/*
 * Dialog that lists optional texts for one module and agenda and returns the chosen text. The
 * constructor sets up the grid's data source and columns, loads the rows, and reads layout
 * settings stored under a key that includes the agenda. Clicking OK copies the volitelnyText
 * column of the current row into VolitelnyText and closes the form. The grid layout is saved when
 * the form is closing.
 */
#region using

using System;
using System.Drawing;
using System.Collections;
using CYVETO.WinControls.BasicForms;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
#endregion

namespace CYVETO.LanbeVan.SharedClasses
{
	public class frmVolitelnyTextVyber : frmOkZrus
	{
		#region Konstruktor, dispose, inicializace
		private System.ComponentModel.IContainer components;
		private CYVETO.WinControls.Agendy.AvSeznamSCudly grid;
		public frmVolitelnyTextVyber(AgVolitelneTexty.Modul modulTextu, AgVolitelneTexty.Agenda agendaTextu)
		{
			InitializeComponent();

			this.NadpisNadForm = "Volitelné texty";

			// Rows come from the "cGcText" source for the current session. The module and agenda
			// are passed as additional parameters.
			CYVETO.WinControls.Agendy.DataProSeznam data=new CYVETO.WinControls.Agendy.DataProSeznam("cGcText",CYVETO.CYVETOFramework.Session.Current.ID);
			Hashtable hash=new Hashtable ();
			// For the GC module the "modul" parameter is null instead of the module name. The
			// agenda name is always passed.
			if (!modulTextu.Equals (AgVolitelneTexty.Modul.GC)) hash.Add ("modul",modulTextu.ToString());
			else hash.Add ("modul",null);
			hash.Add ("agenda",agendaTextu.ToString());
			data.AdditionalParms=hash;
			this.grid.ColumnMapping(AgVolitelneTexty.DataSetNames(),AgVolitelneTexty.PublicNames(), AgVolitelneTexty.DataSetNames());
			this.grid.ObjektProLoad = data;
			this.grid.GroupingEnabled =false;
			this.grid.FilterTabPageVisible =false;
			this.grid.IsMultiSelect = false;
			this.grid.Requery();
			// The layout key depends on the agenda, for example "frmVolitelnyTextVyber_" followed
			// by the agenda name. It is set before the options are read, so each agenda keeps its
			// own layout.
			this.grid.GuidForXML="frmVolitelnyTextVyber_"+agendaTextu.ToString();
			grid.ReadOptionFromXML ();

			// The OK handler is attached here rather than in InitializeComponent, so it is wired
			// only when the form is built through this constructor.
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.ClosingForm += new System.ComponentModel.CancelEventHandler (frmVolitelnyTextVyber_ClosingForm);
		}

		private void frmVolitelnyTextVyber_ClosingForm(object sender, System.ComponentModel.CancelEventArgs e)
		{
			grid.SaveOptionToXML ();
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
			this.components = new System.ComponentModel.Container();
			this.grid = new CYVETO.WinControls.Agendy.AvSeznamSCudly(this.components);
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(134, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 20;
			// 
			// btnZrus
			// 
			this.btnZrus.Location = new System.Drawing.Point(346, 9);
			this.btnZrus.Visible = true;
			// 
			// DolniPanel
			// 
			this.DolniPanel.Size = new System.Drawing.Size(688, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.grid});
			this.HorniPanel.Size = new System.Drawing.Size(688, 272);
			// 
			// grid
			// 
			this.grid.ColorStyles = null;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FilterEnabled = true;
			this.grid.GroupingEnabled = true;
			this.grid.CheckBoxColumns = null;
			this.grid.IsMultiSelect = false;
			this.grid.ItemForDoubleClick = null;
			this.grid.LoadKeyValue = null;
			this.grid.Name = "grid";
			this.grid.ObjektProSynchronizaci = null;
			this.grid.Size = new System.Drawing.Size(688, 272);
			this.grid.SortEnabled = true;
			this.grid.TabIndex = 0;
			this.grid.UID = null;
			// 
			// frmVolitelnyTextVyber
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.HorniPanel,
																		  this.DolniPanel});
			this.Name = "frmVolitelnyTextVyber";
			this.Size = new System.Drawing.Size(688, 312);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Metody

		#region Metody na čtení

		/// <summary>
		/// Stays null unless OK was clicked. A caller can read it after the dialog closes and treat
		/// null as no selection.
		/// </summary>
		public string VolitelnyText
		{
			get
			{
				return this.volitelnyText;
			}
			private set
			{
				this.volitelnyText = value;
			}
		}
		#endregion



		private string volitelnyText=null;
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Only the current row's volitelnyText column is copied, because multi-select is
			// turned off above.
			VolitelnyText = grid.CurrentDataRow["volitelnyText"].ToString();
			this.Thisform.Close();
		}

		#endregion
	}
}
