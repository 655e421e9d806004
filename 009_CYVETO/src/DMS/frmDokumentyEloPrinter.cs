/*
 * A printer variant of the document form that adds no file content; instead it prints a barcode
 * label for the container so the paper document can be matched later. ProcessDokument still saves
 * the record, and the label layout is set through a settings dialog opened by the extra button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.DMS;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.DMS
{
  public class frmDokumentyEloPrinter : frmDokumentyElo
  {
    IContainer components = null;
    private AvButton btnShowSettingForm;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Design
    private void InitializeComponent()
    {
      this.btnShowSettingForm = new CYVETO.WinControls.Basic.AvButton();
      this.panelPotomek.SuspendLayout();
      this.DolniPanel.SuspendLayout();
      this.HorniPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelPotomek
      // 
      this.panelPotomek.Controls.Add(this.btnShowSettingForm);
      this.panelPotomek.Size = new System.Drawing.Size(574, 31);
      // 
      // cancelbutton
      // 
      this.btnUloz.Location = new System.Drawing.Point(187, 9);
      this.btnZrus.Location = new System.Drawing.Point(312, 9);
      // 
      // DolniPanel
      // 
      this.DolniPanel.Location = new System.Drawing.Point(0, 109);
      this.DolniPanel.Size = new System.Drawing.Size(574, 40);
      // 
      // HorniPanel
      // 
      this.HorniPanel.Size = new System.Drawing.Size(574, 109);
      // 
      // btnShowSettingForm
      // 
      this.btnShowSettingForm.Location = new System.Drawing.Point(187, 0);
      this.btnShowSettingForm.Name = "btnShowSettingForm";
      this.btnShowSettingForm.Size = new System.Drawing.Size(200, 23);
      this.btnShowSettingForm.TabIndex = 12;
      this.btnShowSettingForm.Text = "Nastavení tisku štítku";
      this.btnShowSettingForm.TriTecky = false;
      this.btnShowSettingForm.Click += new System.EventHandler(this.btnPageLayout_Click);
      // 
      // frmDokumentyEloPrinter
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Name = "frmDokumentyEloPrinter";
      this.Size = new System.Drawing.Size(574, 149);
      this.panelPotomek.ResumeLayout(false);
      this.DolniPanel.ResumeLayout(false);
      this.HorniPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// One dialog instance serves both label printing and the layout button, so settings made there
    /// apply to the next print.
    /// </summary>
    private frmDokumentyEloPrinterSettings settingsDialog = new frmDokumentyEloPrinterSettings();

    public frmDokumentyEloPrinter()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The base constructor runs first, checking the printer right and filling the fields before
    /// this class adds its button.
    /// </summary>
    public frmDokumentyEloPrinter(EloDocFrmParametr epad)
      : base(epad)
    {
      InitializeComponent();
    }

    protected override void StartNewAcquiring()
    {
    }

    public override bool Validate()
    {
      return true;
    }

    protected override EloDocumentContainer PopulateDocument(EloDocument doc, cDokumentDMS cdoc)
    {
      EloDocumentContainer c = doc.Container;
      // Drops the empty document so the container carries no file. Print errors are shown but do
      // not stop the save.
      c.RemoveDocument(doc);

      // Tisk stitku pro primy CheckIn
      try
      {
        settingsDialog.Print(c.IdForBarCode, c.Name);
      }
      catch (Exception ex)
      {
        AvMessageBox.Show("Při tisku štítku došlo k chybě: " + ex.Message, "Chyba při tisku");
      }

      return c;
    }

    private void btnPageLayout_Click(object sender, EventArgs e)
    {
      settingsDialog.ShowAsDialog();
    }
  }
}
