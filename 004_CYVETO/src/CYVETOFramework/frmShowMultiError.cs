/*
 * Dialog that lists the exceptions of an ExceptionCollection, one row each, under the collection's
 * own column titles. Each row shows the exception's message and the message of its deepest inner
 * exception, and stores the exception's UID in its Tag. Selecting a row remembers that UID, and
 * Detail looks the exception up again by UID to open the single-error report for its inner
 * exception. Save writes the visible rows as tab-separated text. The form registers itself with
 * KontrolaPameti under a per-instance guid when built and removes that entry when disposed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using System.IO;

namespace CYVETO.CYVETOFramework
{
	public class frmShowMultiError : System.Windows.Forms.Form, IKontrolaPameti
	{
		private PanelProXPStyle pnlHorni;
		protected System.Windows.Forms.ColumnHeader colText;
		private System.Windows.Forms.Button btnDetail;
		private System.Windows.Forms.Button btnEnd;
		private System.Windows.Forms.Button btnSave;
		private PraAgenda Agenda;
		private DBGuid Session;
		private DBString LoginName;
        private ExceptionCollection ExCollection;
		protected System.Windows.Forms.ColumnHeader colObject;
		private PanelProXPStyle pnlDolni;
		private System.Windows.Forms.ListView lstErrors;
		private string UID = null;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor prislusici zobrazeni chybove hlasky
		/// </summary>
		public frmShowMultiError(ExceptionCollection exCollection,
			PraAgenda agenda, DBGuid session, DBString loginName)
		{
			InitializeComponent();
            // The guid field initializer has already run before the constructor body, so the
            // registration key is set here and matches the one Dispose removes.
            KontrolaPameti.ZapisObjektDoTabulky(this.guid, "frmShowMultiError ");
            Closing += new CancelEventHandler(frmShowMultiError_Closing);
			Icon = IcoManager.LoadIconFromResource("Images", "error.TraficRed.ico");
			Agenda = agenda;
			Session = session;
			LoginName = loginName;
			ExCollection = exCollection;
			string vnitrniChyba = "-";
			if (exCollection.Count > 0)
			{
                HromadnaZmenaException ex;
                lstErrors.Columns[0].Text = exCollection.Polozka;
                lstErrors.Columns[1].Text = exCollection.Popis;
                
				for (int i = 0; i < exCollection.Count; i++)
				{
                    vnitrniChyba = "-";
                    // Every item is cast to HromadnaZmenaException, so a collection holding any
                    // other exception type throws InvalidCastException while the form is built.
                    ex = (HromadnaZmenaException)exCollection[i];
                    ListViewItem itemDoSeznamu = lstErrors.Items.Add(ex.Message.ToString());
					if (exCollection[i].InnerException != null)
					{
						Exception innerEx = ex.InnerException;
						// Walks to the innermost exception; its message has line breaks flattened
						// so it fits one list cell, and a row without an inner exception shows
						// "-".
						while (innerEx.InnerException != null)
						{
							innerEx = innerEx.InnerException;
						}
						vnitrniChyba = innerEx.Message.ToString().Replace("\n", " ").Replace("\r", "");
					}
					itemDoSeznamu.SubItems.AddRange(new string[] { vnitrniChyba });
					// Tag keeps the UID as text, so selection and Detail can find the exception
					// again without relying on the list index.
					itemDoSeznamu.Tag = ex.UID.ToString();
				}
                
			}
		}

        private string guid = Guid.NewGuid().ToString();
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            try
            { 
                // A failure to remove the registry entry is reported only in the client process
                // and never stops the rest of the disposal.
                KontrolaPameti.OdmazniObjektZTabulky(this.guid); 
            }
            catch (Exception ex)
            {
                if (CYVETO.CYVETOFramework.Session.IsClient) CYVETOError.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName); 
            }

			if( disposing )
			{
				if (components != null) 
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
			this.pnlHorni = new PanelProXPStyle();
			this.lstErrors = new System.Windows.Forms.ListView();
			this.colObject = new System.Windows.Forms.ColumnHeader();
			this.colText = new System.Windows.Forms.ColumnHeader();
			this.pnlDolni = new PanelProXPStyle();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnDetail = new System.Windows.Forms.Button();
			this.btnEnd = new System.Windows.Forms.Button();
            this.pnlHorni.SuspendLayout();
            this.pnlDolni.SuspendLayout();
            this.SuspendLayout();
			// 
			// pnlHorni
			// 
			this.pnlHorni.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlHorni.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlHorni.Controls.Add(this.lstErrors);
			this.pnlHorni.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlHorni.Location = new System.Drawing.Point(0, 0);
			this.pnlHorni.Name = "pnlHorni";
			this.pnlHorni.Size = new System.Drawing.Size(628, 194);
			this.pnlHorni.TabIndex = 0;
			// 
			// lstErrors
			// 
			this.lstErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.colObject,
																						this.colText});
			this.lstErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstErrors.FullRowSelect = true;
			this.lstErrors.GridLines = true;
			this.lstErrors.HideSelection = false;
			this.lstErrors.HoverSelection = true;
			this.lstErrors.Location = new System.Drawing.Point(0, 0);
			this.lstErrors.MultiSelect = false;
			this.lstErrors.Name = "lstErrors";
			this.lstErrors.Size = new System.Drawing.Size(624, 190);
			this.lstErrors.TabIndex = 1;
			this.lstErrors.View = System.Windows.Forms.View.Details;
			this.lstErrors.SelectedIndexChanged += new System.EventHandler(this.lstErrors_SelectedIndexChanged);
			// 
			// colObject
			// 
			this.colObject.Text = "Objekt";
			this.colObject.Width = 116;
			// 
			// colText
			// 
			this.colText.Text = "Popis";
			this.colText.Width = 501;
			// 
			// pnlDolni
			// 
			this.pnlDolni.BackColor = System.Drawing.SystemColors.Control;
			this.pnlDolni.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlDolni.Controls.Add(this.btnSave);
			this.pnlDolni.Controls.Add(this.btnDetail);
			this.pnlDolni.Controls.Add(this.btnEnd);
			this.pnlDolni.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDolni.Location = new System.Drawing.Point(0, 194);
			this.pnlDolni.Name = "pnlDolni";
			this.pnlDolni.Size = new System.Drawing.Size(628, 32);
			this.pnlDolni.TabIndex = 0;
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSave.Location = new System.Drawing.Point(84, 3);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(68, 23);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "&Ulož";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnDetail
			// 
			this.btnDetail.BackColor = System.Drawing.SystemColors.Control;
			this.btnDetail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDetail.Location = new System.Drawing.Point(12, 3);
			this.btnDetail.Name = "btnDetail";
			this.btnDetail.Size = new System.Drawing.Size(68, 23);
			this.btnDetail.TabIndex = 2;
			this.btnDetail.Tag = "pnlGeneral";
			this.btnDetail.Text = "&Detail";
			this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
			// 
			// btnEnd
			// 
			this.btnEnd.BackColor = System.Drawing.SystemColors.Control;
			this.btnEnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEnd.Location = new System.Drawing.Point(156, 3);
			this.btnEnd.Name = "btnEnd";
			this.btnEnd.Size = new System.Drawing.Size(68, 23);
			this.btnEnd.TabIndex = 1;
			this.btnEnd.Text = "&Konec";
			this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
			// 
			// frmShowMultiError
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(628, 226);
			this.Controls.Add(this.pnlHorni);
			this.Controls.Add(this.pnlDolni);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "frmShowMultiError";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Seznam chybových hlášek";
			this.Resize += new System.EventHandler(this.frmShowMultiError_Resize);
            this.pnlHorni.ResumeLayout(false);
            this.pnlDolni.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void frmShowMultiError_Resize(object sender, System.EventArgs e)
		{
			// Gives the remaining form width to the second column: a form 640 wide with a
			// 116-pixel first column gives 514.
			this.lstErrors.Columns[1].Width = this.Width-this.lstErrors.Columns[0].Width-10;
		}

		private void lstErrors_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so at most one item is visited; when the selection is cleared
			// the loop does nothing and the previous UID stays.
			foreach (ListViewItem itemSeznamu in lstErrors.SelectedItems)
			{
				UID = itemSeznamu.Tag.ToString();
			}
		}

		private void btnDetail_Click(object sender, System.EventArgs e)
		{
			// Nothing happens until a row has been selected. The first exception with a matching
			// UID is used, and its last SQL command is handed to CYVETOError before the report
			// opens.
			if (UID != null)
			{
                HromadnaZmenaException ex;
				for (int i = 0; i < ExCollection.Count; i++)
				{
                    ex = (HromadnaZmenaException)ExCollection[i];
					if (ex.UID.Equals(UID))
					{
						CYVETOError.LastExec = ex.LastSqlCommand;
						CYVETOError.UserErrors(ex.InnerException, Session, LoginName, Agenda, true, 0, false, true, false);
						break;
					}
				}
			}
		}

		private void btnEnd_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Title = "Uložit protokol";
			sfd.RestoreDirectory = true;
			sfd.Filter = "prostý textový (*.txt)|*.txt|všechny soubory (*.*)|*.*";
			sfd.FilterIndex = 1;
			sfd.ValidateNames = true;
			sfd.FileName = frmShowError.exceptionFileName();
			DialogResult dialogResult = sfd.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				if (sfd.FileName != null)
				{
					// The output is a header with the two column titles, a dashed line, then one
					// tab-separated line per row.
					System.Text.StringBuilder SW = new System.Text.StringBuilder();
					SW.Append(this.lstErrors.Columns[0].Text+"\t"+this.lstErrors.Columns[1].Text+Environment.NewLine+
										"-----------------------------------------------------------------------------------------"+Environment.NewLine);
					foreach (ListViewItem itemSeznamu in lstErrors.Items)
					{
						SW.Append(itemSeznamu.SubItems[0].Text+"\t"+itemSeznamu.SubItems[1].Text+Environment.NewLine);
					}

					// FileMode.Create replaces an existing file. BinaryWriter writes the char
					// array as UTF-8 without a length prefix, so the file is plain text.
					FileStream fs = new FileStream(sfd.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
					BinaryWriter w = new BinaryWriter(fs);
					w.Write(SW.ToString().ToCharArray());
					w.Close();
					fs.Close();
					SW = null;
					System.Windows.Forms.MessageBox.Show("Soubor byl uložen.", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				}
			}
			// Reset clears the dialog's settings after use; a new dialog is created on every
			// click.
			sfd.Reset();
		}

        private void frmShowMultiError_Closing(object sender, CancelEventArgs e)
        {
            frmHlaseniUradove.VyhazejRekVsechnyCtrlNaCtrl(this);
        }
	}

}
