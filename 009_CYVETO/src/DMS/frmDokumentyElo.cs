/*
 * A Windows Forms base form that saves a document into the document store, either as the primary
 * document of a record or as an additional document attached to it. The constructors check the
 * rights for the printer and mailbox subclasses, count the existing attachments, and call
 * UpravitPodleParam to fill the captions and suggested names from the shared edfp parameter. Both
 * save buttons run Validate and then ProcessDokument. ProcessDokument picks or creates a
 * container, lets the subclass fill it through PopulateDocument, checks it in unless its source is
 * local, saves the record, links the primary entity and refreshes the lists. Subclasses must
 * override StartNewAcquiring, Validate and PopulateDocument, because the base versions throw.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.DMS
{
  public class frmDokumentyElo : frmUlozAPridej
  {
    private IContainer components = null;
    private AvTextBox txtPrimaryEntityName;
    private AvTextBox txtPrimaryDocName;
    protected AvPanel panelPotomek;
    private AvPanel panelRodic;
    private AvLabel lblPrimaryEntityName;
    private AvLabel lblPrimaryDocName;
    private AvTextBox txtAttachmentName;
    private AvLabel lblAtachmentName;
    private AvCheckBox chckZaraditDoElVypravny;
    private AvLabel avLabel1;
    /// <summary>
    /// When true, ProcessDokument saves only if kontrolaElektronickehoPodpis returns true; the base
    /// version returns false, so without an override nothing is saved.
    /// </summary>
    public bool KontrolovatElektronickyPodpis = false;

    /// <summary>
    /// Its ID is passed to the dispatch call when the checkbox is visible; a null entity passes
    /// null.
    /// </summary>
    internal IObjectDMS entity;
    /// <summary>
    /// State shared by the whole save flow: UpravitPodleParam reads it, and ProcessDokument and
    /// ItemUlozAPridej_Click change its containers, records and primaryContainerDone.
    /// </summary>
    public EloDocFrmParametr edfp;

    /// <summary>
    /// Points to whichever text box supplies the container name in the current mode;
    /// UpravitPodleParam sets it and ProcessDokument reads its Text, so it must be set before any
    /// save.
    /// </summary>
    private AvTextBox txtProNazev;
    /// <summary>
    /// Captured before the label is overwritten, so every UpravitPodleParam call formats from the
    /// designer text rather than from an already formatted caption.
    /// </summary>
    private string lblPrimaryEntityNameFormatString;

    public bool JeToElektronickaFaktura = false;

    public frmDokumentyElo()
    {
      InitializeComponent();

      // Hides the checkbox, shrinks the upper panel and unchecks the box, so nothing is placed in
      // dispatch unless a subclass shows it again.
      ZaraditDoElVypravnyVisible = false;
      this.lblPrimaryEntityNameFormatString = this.lblPrimaryEntityName.Text;

      this.btnUloz.ItemUloz.Click += new EventHandler(ItemUloz_Click);
      this.btnUloz.ItemUlozAPridej.Click += new EventHandler(ItemUlozAPridej_Click);
      this.ClosingForm += new CancelEventHandler(frmDokumentyElo_ClosingForm);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Refreshes the agenda lists only after at least one successful save and only when the menu is
    /// a MenuDokumentyElo; errors are reported, not rethrown, and the close is never cancelled
    /// here.
    /// </summary>
    void frmDokumentyElo_ClosingForm(object sender, CancelEventArgs e)
    {
      try
      {
        if (itemUlozOrUlozAPridej_Clicked)
          if (this.Agenda != null && this.Agenda.AvMenu != null && this.Agenda.AvMenu is MenuDokumentyElo)
            ((MenuDokumentyElo)this.Agenda.AvMenu).RefreshAlfaAgend();
      }
      catch (Exception ex)
      {
        CYVETOErrors.UserErrors(ex);
      }
    }

    public frmDokumentyElo(EloDocFrmParametr edfp)
      : this(edfp, false)
    {
    }

    /// <summary>
    /// Chains to the parameterless constructor first so the controls exist. Printer and mailbox
    /// subclasses need the execute right named cDokumentDMS + document type + suffix, otherwise
    /// AccessDeniedException is thrown. edfp.primaryContainer must not be null, because
    /// UpravitPodleParam always dereferences it.
    /// </summary>
    public frmDokumentyElo(EloDocFrmParametr edfp,bool jeToElektronickaFaktura):this()
    {
      JeToElektronickaFaktura = jeToElektronickaFaktura;
      string postfix = "";
      if (this is frmDokumentyEloPrinter) postfix = "_Printer";
      if (this is frmDokumentyEloMail) postfix = "_MailBox";
      if (postfix.Length > 0)
        if (!Session.Current.Rights.IsAccessExecute
          ("cDokumentDMS" + edfp.primaryContainer.DocumentType.ToString() + postfix))
          throw new AccessDeniedException("Přístup k funkci odmítnut.");

      this.edfp = edfp;

      // The number of attached documents already pointing at the primary record, plus one; for
      // example, two existing attachments give 3. Without a saved primary record it stays 0.
      if (edfp.primaryRecord != null && !string.IsNullOrEmpty(edfp.primaryRecord.ID))
        poradiDokumentu =
          cBaseDataCommunication.VratPocetRadkuZSQL("cDokumentDMS", Session.Current.ID,
          "d.cDokumentDMS_ID='" + edfp.primaryRecord.ID.ToString() + "'",null) + 1;

      UpravitPodleParam();
    }

    /// <summary>
    /// Switches the form between two modes. Editing the primary document enables only its name box.
    /// Once the primary document is done, only the attachment box is enabled. The caption and the
    /// suggested name depend on whether the container already holds documents.
    /// </summary>
    private void UpravitPodleParam()
    {
      string docName = BaseDocContainer.DocumentTypeAsStringGenitive(edfp.primaryContainer.DocumentType);
      string entityName = edfp.primaryContainer.EntityName;
      if (entityName == null)
        entityName = "";

      lblPrimaryEntityName.Text = string.
        Format(this.lblPrimaryEntityNameFormatString, docName);

      txtPrimaryEntityName.Text = entityName;
      if (edfp.primaryContainerDone)
      {
        txtPrimaryDocName.Enabled = false;
        txtAttachmentName.Enabled = true;

        txtProNazev = txtAttachmentName;

        txtPrimaryDocName.Text = edfp.primaryRecord.Jmeno.ToString();
        // An active container that already has documents means its record is being edited, so
        // activeRecord must be non-null here.
        if (edfp.activeContainer != null && edfp.activeContainer.Documents.Count > 0)
        {
          this.NadpisNadForm = "Doplňující dokument " + docName + " - úprava";
          txtAttachmentName.Text = edfp.activeRecord.Jmeno.ToString();
        }
        else
        {
          this.NadpisNadForm = "Doplňující dokument " + docName + " - nová";
          if (JeToElektronickaFaktura)
            txtAttachmentName.Text = "Elektronická "+entityName.ToLower();
            else
            txtAttachmentName.Text = "Dokument " + poradiDokumentu.ToString() + " k '" + entityName + "'";
        }
      }
      else
      {
        txtPrimaryDocName.Enabled = true;
        txtAttachmentName.Enabled = false;

        txtProNazev = txtPrimaryDocName;

        // A primary container with documents means an edit, so primaryRecord must be non-null in
        // this branch.
        if (edfp.primaryContainer != null && edfp.primaryContainer.Documents.Count > 0)
        {
          this.NadpisNadForm = "Dokument " + docName + " - úprava";
          txtPrimaryDocName.Text = edfp.primaryRecord.Jmeno.ToString();
        }
        else
        {
          this.NadpisNadForm = "Dokument " + docName + " - nový";
          if (JeToElektronickaFaktura)
            txtPrimaryDocName.Text = "Elektronická " + entityName.ToLower();
          else
            txtPrimaryDocName.Text = "Dokument 0 " + " k '" + entityName + "'";
        }
      }
    }
    #region Design
    private void InitializeComponent()
    {
      this.lblPrimaryEntityName = new CYVETO.WinControls.Basic.AvLabel();
      this.lblPrimaryDocName = new CYVETO.WinControls.Basic.AvLabel();
      this.txtPrimaryEntityName = new CYVETO.WinControls.Basic.AvTextBox();
      this.txtPrimaryDocName = new CYVETO.WinControls.Basic.AvTextBox();
      this.panelPotomek = new CYVETO.WinControls.Basic.AvPanel();
      this.panelRodic = new CYVETO.WinControls.Basic.AvPanel();
      this.avLabel1 = new CYVETO.WinControls.Basic.AvLabel();
      this.chckZaraditDoElVypravny = new CYVETO.WinControls.Basic.AvCheckBox();
      this.txtAttachmentName = new CYVETO.WinControls.Basic.AvTextBox();
      this.lblAtachmentName = new CYVETO.WinControls.Basic.AvLabel();
      this.DolniPanel.SuspendLayout();
      this.HorniPanel.SuspendLayout();
      this.panelRodic.SuspendLayout();
      this.SuspendLayout();
      // 
      // cancelbutton
      // 
      this.btnUloz.Location = new System.Drawing.Point(150, 9);
      this.btnZrus.Location = new System.Drawing.Point(275, 9);
      this.btnZrus.TabIndex = 2;
      // 
      // DolniPanel
      // 
      this.DolniPanel.Location = new System.Drawing.Point(0, 173);
      this.DolniPanel.Size = new System.Drawing.Size(500, 40);
      // 
      // HorniPanel
      // 
      this.HorniPanel.Controls.Add(this.panelPotomek);
      this.HorniPanel.Controls.Add(this.panelRodic);
      this.HorniPanel.Size = new System.Drawing.Size(500, 173);
      // 
      // lblEntityName
      // 
      this.lblPrimaryEntityName.Location = new System.Drawing.Point(8, 10);
      this.lblPrimaryEntityName.Name = "lblPrimaryEntityName";
      this.lblPrimaryEntityName.Size = new System.Drawing.Size(48, 13);
      this.lblPrimaryEntityName.TabIndex = 0;
      this.lblPrimaryEntityName.Text = "Záznam:";
      this.lblPrimaryEntityName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblDocName
      // 
      this.lblPrimaryDocName.Location = new System.Drawing.Point(8, 32);
      this.lblPrimaryDocName.Name = "lblPrimaryDocName";
      this.lblPrimaryDocName.Size = new System.Drawing.Size(92, 13);
      this.lblPrimaryDocName.TabIndex = 2;
      this.lblPrimaryDocName.Text = "Hlavní dokument:";
      this.lblPrimaryDocName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // txtEntityName
      // 
      this.txtPrimaryEntityName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtPrimaryEntityName.Enabled = false;
      this.txtPrimaryEntityName.Location = new System.Drawing.Point(107, 7);
      this.txtPrimaryEntityName.Name = "txtPrimaryEntityName";
      this.txtPrimaryEntityName.NenastavovatNahodnouHodnotu = false;
      this.txtPrimaryEntityName.ObjektVyplneneHodnoty = null;
      this.txtPrimaryEntityName.Size = new System.Drawing.Size(381, 20);
      this.txtPrimaryEntityName.TabIndex = 1;
      // 
      // txtDocName
      // 
      this.txtPrimaryDocName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtPrimaryDocName.Location = new System.Drawing.Point(107, 29);
      this.txtPrimaryDocName.Name = "txtPrimaryDocName";
      this.txtPrimaryDocName.NenastavovatNahodnouHodnotu = false;
      this.txtPrimaryDocName.ObjektVyplneneHodnoty = null;
      this.txtPrimaryDocName.Size = new System.Drawing.Size(381, 20);
      this.txtPrimaryDocName.TabIndex = 3;
      // 
      // panelPotomek
      // 
      this.panelPotomek.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelPotomek.Location = new System.Drawing.Point(0, 97);
      this.panelPotomek.Name = "panelPotomek";
      this.panelPotomek.Size = new System.Drawing.Size(500, 76);
      this.panelPotomek.TabIndex = 1;
      // 
      // panelRodic
      // 
      this.panelRodic.Controls.Add(this.chckZaraditDoElVypravny);
      this.panelRodic.Controls.Add(this.avLabel1);
      this.panelRodic.Controls.Add(this.txtAttachmentName);
      this.panelRodic.Controls.Add(this.lblAtachmentName);
      this.panelRodic.Controls.Add(this.txtPrimaryDocName);
      this.panelRodic.Controls.Add(this.lblPrimaryEntityName);
      this.panelRodic.Controls.Add(this.txtPrimaryEntityName);
      this.panelRodic.Controls.Add(this.lblPrimaryDocName);
      this.panelRodic.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelRodic.Location = new System.Drawing.Point(0, 0);
      this.panelRodic.Name = "panelRodic";
      this.panelRodic.Size = new System.Drawing.Size(500, 97);
      this.panelRodic.TabIndex = 0;
      // 
      // avLabel1
      // 
      this.avLabel1.Location = new System.Drawing.Point(8, 77);
      this.avLabel1.Name = "avLabel1";
      this.avLabel1.Size = new System.Drawing.Size(99, 13);
      this.avLabel1.TabIndex = 7;
      this.avLabel1.Text = "Zařadit do el. výpr.:";
      this.avLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chckZaraditDoElVypravny
      // 
      this.chckZaraditDoElVypravny.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.chckZaraditDoElVypravny.GuidProText = null;
      this.chckZaraditDoElVypravny.Location = new System.Drawing.Point(106, 78);
      this.chckZaraditDoElVypravny.Name = "chckZaraditDoElVypravny";
      this.chckZaraditDoElVypravny.Size = new System.Drawing.Size(15, 14);
      this.chckZaraditDoElVypravny.TabIndex = 6;
      this.chckZaraditDoElVypravny.TextAlignCYVETO = System.Drawing.ContentAlignment.MiddleLeft;
      this.chckZaraditDoElVypravny.Visible = false;
      // 
      // txtAttachmentName
      // 
      this.txtAttachmentName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtAttachmentName.Location = new System.Drawing.Point(107, 51);
      this.txtAttachmentName.Name = "txtAttachmentName";
      this.txtAttachmentName.NenastavovatNahodnouHodnotu = false;
      this.txtAttachmentName.ObjektVyplneneHodnoty = null;
      this.txtAttachmentName.Size = new System.Drawing.Size(381, 20);
      this.txtAttachmentName.TabIndex = 5;
      // 
      // lblAtachmentName
      // 
      this.lblAtachmentName.Location = new System.Drawing.Point(8, 54);
      this.lblAtachmentName.Name = "lblAtachmentName";
      this.lblAtachmentName.Size = new System.Drawing.Size(60, 13);
      this.lblAtachmentName.TabIndex = 4;
      this.lblAtachmentName.Text = "Doplňující:";
      this.lblAtachmentName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // frmDokumentyElo
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "frmDokumentyElo";
      this.Size = new System.Drawing.Size(500, 213);
      this.DolniPanel.ResumeLayout(false);
      this.HorniPanel.ResumeLayout(false);
      this.panelRodic.ResumeLayout(false);
      this.panelRodic.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// poradi zpracovavaneho dokumentu v zaznamu
    /// </summary>
    private int poradiDokumentu = 0;

    /// <summary>
    /// Set after the first successful save; the closing handler uses it to decide whether to
    /// refresh the lists.
    /// </summary>
    private bool itemUlozOrUlozAPridej_Clicked = false;
    /// <summary>
    /// Reset at the start of ProcessDokument and set true only as its last successful step; both
    /// save handlers stop early while it is false.
    /// </summary>
    private bool dokumentUlozen = false;
    /// <summary>
    /// After a successful save, the subclass starts a new acquisition and edfp is switched to
    /// attachment mode with no active container, so the next save creates a new attachment.
    /// poradiDokumentu grows so the suggested name numbering continues.
    /// </summary>
    public void ItemUlozAPridej_Click(object ignored1, EventArgs ignored2)
    {
      if (this.Validate())
      {
        this.ProcessDokument();
        if (!dokumentUlozen)
          return;
        itemUlozOrUlozAPridej_Clicked = true;
        StartNewAcquiring();

        edfp.primaryContainerDone = true;
        edfp.activeContainer = null;
        edfp.activeRecord = null;
        poradiDokumentu++;
        this.UpravitPodleParam();
      }
    }

    /// <summary>
    /// Closes the hosting form when there is one, otherwise disposes this control.
    /// </summary>
    public void ItemUloz_Click(object ignored1, EventArgs ignored2)
    {
      if (Validate())
      {
        ProcessDokument();
        if (!dokumentUlozen)
          return;
        itemUlozOrUlozAPridej_Clicked = true;
        if (Thisform != null)
          Thisform.Close();
        else
          this.Dispose();
      }
    }

    protected virtual bool kontrolaElektronickehoPodpis()
    {
      return false;
    }

    private void ProcessDokument()
    {
      dokumentUlozen = false;
      string cekaciOkno = CekaciOkno.NahodOkno("Probíhá ukládání dokumentu...");
      EloDocument doc = null;
      BaseDocContainer thisContainer = null;
      bool provedUmisteni = true;
      if (KontrolovatElektronickyPodpis)
        provedUmisteni = kontrolaElektronickehoPodpis();

      if (provedUmisteni)
      {
        try
        {
          this.btnUloz.Enabled = false;

          int prizadenyDok = 0;
          thisContainer = null;
          cDokumentDMS dokDMS = null;


          // prizadenyDok records the case for the switch below: 1 is the primary document, 2 is an
          // existing attachment, and 0 is a new attachment.
          if (!edfp.primaryContainerDone)
          {
            prizadenyDok = 1;
            thisContainer = edfp.primaryContainer;
            dokDMS = edfp.primaryRecord;
            // A missing primary record is created, and one with an ID is reloaded from the server;
            // a record without an ID is kept as it is.
            if (dokDMS == null)
            {
              dokDMS = new cDokumentDMS(Session.Current.ID);
            }
            else if (!string.IsNullOrEmpty(dokDMS.ID))
            {
              dokDMS = (cDokumentDMS)dokDMS.ClientLoad(dokDMS.ID);
            }
            edfp.primaryRecord = dokDMS;

          }
          else if (edfp.activeContainer != null)
          {
            prizadenyDok = 2;
            thisContainer = edfp.activeContainer;
            dokDMS = edfp.activeRecord;
          }
          else
          {
            // A new attachment gets a fresh container and record, and the record takes the type of
            // the primary record as its parent type.
            thisContainer = new AttachmentDocContainer();
            dokDMS = new cDokumentDMS(Session.Current.ID);
            if (edfp.primaryRecord != null)
              dokDMS.TypRodice = edfp.primaryRecord.Typ;
          }
          // Every container inherits the application name and enlistments from the primary
          // container.
          thisContainer.CYVETOAppName = edfp.primaryContainer.CYVETOAppName;

          thisContainer.BasicEnlistment =
            edfp.primaryContainer.BasicEnlistment;
          thisContainer.AdditionalEnlistment =
            edfp.primaryContainer.AdditionalEnlistment;


          //zjisti, zda visi novy dokument na nejakem predchozim
          int maxVer = 0;
          // The new version is the highest numeric version plus one; non-numeric versions are
          // skipped. For example, versions 1, 2 and x give 3, and an empty container gives 1.
          foreach (EloDocument doc1 in thisContainer.Documents)
          {
            int ver;
            if (Int32.TryParse(doc1.Version, out ver))
            {
              maxVer = Math.Max(maxVer, ver);
            }
          }

          // Clears the signature and stamp flags so the record does not keep them for the new
          // content.
          dokDMS.VymazPriznakElPodpisuARazitka();
          thisContainer.Name = txtProNazev.Text;
          doc = new EloDocument(thisContainer);
          doc.Version = (maxVer + 1).ToString();

          // The subclass fills the document and returns the container, which replaces
          // thisContainer for the remaining steps.
          thisContainer = (BaseDocContainer)PopulateDocument(doc, dokDMS);

          // Containers whose source is not local are checked in through the proxy, and the
          // returned container is used from then on.
          if (thisContainer.DocSource != EloDocSource.Local)
            thisContainer = (BaseDocContainer)EloClientSingle_Proxy.CheckInDocument(Session.Current.ID, thisContainer);

          thisContainer.PopulateRecord(dokDMS);

          // Attachments are linked to the primary record's ID before saving.
          if (edfp.primaryContainerDone)
          {
            dokDMS.CDokumentDMS_id = edfp.primaryRecord.ID;
          }

          dokDMS.ID = dokDMS.ClientSave();



          bool umistenHlavniDokument = false;
          // On the first primary save, the entity is pointed at the new record and saved, then
          // cleared from edfp so later saves do not relink it; the flag triggers the list reload
          // below.
          if (!edfp.primaryContainerDone)
          {
            if (edfp.primaryEntity != null)
            {
              edfp.primaryEntity.CDokumentDMS_ID =
                edfp.primaryRecord.ID;
              edfp.primaryEntity.ClientSave();
              edfp.primaryEntity = null;
              umistenHlavniDokument = true;
            }
          }

          // By this point the record is saved, so dispatch or callback failures, including failed
          // casts of Agenda or AvMenu, are only reported and do not stop the list refresh.
          try
          {
            if (ZaraditDoElVypravnyVisible)
              LanbeVan.SpisovaSluzba.cSsElektronickaVypravnaSingl_Proxy.NastavitVypravitNevypravitDokument(ZaraditDoElVypravny, dokDMS.ID,
                this.entity != null ? this.entity.ID : null, Session.Current.ID);

            // When the callback returns true, the menu becomes read-only and is refreshed.
            if (this.poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla != null)
              if (this.poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla(this.Agenda.NadAgenda, ((AgendaDokumentyElo)this.Agenda).agendaPrimaryEntity, dokDMS))
              {
                ((MenuDokumentyElo)this.Agenda.AvMenu).ReadOnly = true;
                ((MenuDokumentyElo)this.Agenda.AvMenu).RefreshAlfaAgend();
              }

          }
          catch (Exception ex)
          {
            CYVETOErrors.UserErrors(ex);
          }


          AgendaDokumentyElo ad = this.Agenda as AgendaDokumentyElo;
          if (ad != null)
          {
            ISeznamSCudly scSeznam = ad.Seznam as ISeznamSCudly;
            if (scSeznam != null)
            {
              // After the primary document is placed, the agenda's primary record and the grid's
              // load ID point to the new record so the list shows its documents.
              if (umistenHlavniDokument)
              {
                ad.agendaPrimaryRecord = edfp.primaryRecord;
                DataProSeznam dps = scSeznam.ObjektProLoad as DataProSeznam;
                if (dps != null && dps.SQLObjectName.Equals("cDokumentDMS_Grid"))
                {
                  dps.ID = edfp.primaryRecord.ID;
                }
              }


              scSeznam.Requery();

              if (ad.NadAgenda != null)
                if (ad.NadAgenda.Seznam != null)
                  ((ISeznamSCudlySeVsemaVlastnostma)ad.NadAgenda.Seznam).RefreshRow(edfp.primaryRecord.ID);
            }
          }


          // Stores the returned container back into edfp so the next save edits it. In case 1 the
          // agenda container is replaced only if one was already set. A new attachment (case 0)
          // stores nothing, so activeContainer stays null.
          switch (prizadenyDok)
          {
            case 1:
              edfp.primaryContainer = (PrimaryDocContainer)thisContainer;
              if (ad != null)
              {
                if (ad.agendaPrimaryContainer != null && thisContainer != null)
                {
                  ad.agendaPrimaryContainer = (PrimaryDocContainer)thisContainer;
                }
              }
              break;
            case 2:
              edfp.activeContainer = thisContainer;
              break;
          }
          dokumentUlozen = true;
        }
        catch (Exception ex)
        {
          // Removes the half-built document from the container. Errors during removal are
          // swallowed so the original error is the one reported, and dokumentUlozen stays false.
          try
          {
            if (doc != null && thisContainer != null)
            {
              thisContainer.RemoveDocument(doc);
            }
          }
          catch
          {
          }
          CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
        }
        finally
        {
          // Re-enables the save button and closes the wait window whether the save succeeded or
          // failed.
          this.btnUloz.Enabled = true;
          CekaciOkno.ShodOkno(cekaciOkno);
        }
      }
    }


    private AgendaDokumentyElo.PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoElaDelegate poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla = null;




    #region Properties
    /// <summary>
    /// Za jakych podminek se tato vlastnost zobrazi a nastavi na false
    /// kdyz se objevi na nejakem novem formulari podminky maji priste kontrolovat
    /// cDokumentDMS (Prijate faktury)
    /// </summary>
    public bool ZaraditDoElVypravnyVisible
    {
      get
      {
        return chckZaraditDoElVypravny.Visible;
      }
      // A height of 97 shows the checkbox row and 77 cuts it off at the row's top. Hiding also
      // unchecks the box, so a hidden box never reports true.
      set
      {
        chckZaraditDoElVypravny.Visible = value;
        if (chckZaraditDoElVypravny.Visible)
          panelRodic.Height = 97;
        else
        {
          panelRodic.Height = 77;
          this.ZaraditDoElVypravny = false;
        }
      }
    }
    /// <summary>
    /// Delegat na ktery na agende dokumentu pro elektronickou spisovou sluzbu by mel byt napojen formular.
    /// Je mozne pridat metodu do mnoziny metod delegatu pomoci operatoru '+=' a naopak operatorem '-=' ji odebrat
    /// </summary>
    public AgendaDokumentyElo.PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoElaDelegate PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla
    {
      get
      {
        return this.poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla;
      }
      set
      {
        this.poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla = value;
      }
    }


    /// <summary>
    /// Vlastnost dokumentu, ktera urci,
    /// zda dokument zaradit do elektronicke vypravny, ci nikoliv
    /// </summary>
    public bool ZaraditDoElVypravny
    {
      get
      {
        return this.chckZaraditDoElVypravny.Checked;
      }
      set
      {
        this.chckZaraditDoElVypravny.Checked = value;
      }
    }


    #endregion
    #region abstractMethods
    /// <summary>
    /// Prototyp metody, ktera spusti initDocumentProccess
    /// v potomkovi.
    /// Pokud se prvni dokument uklada pomoci metody
    /// ItemUloz_Click, pak je ovsem nutne spustit
    /// metodu v konstruktoru z potomka
    /// </summary>
    protected virtual void StartNewAcquiring()
    {
      // Called only from ItemUlozAPridej_Click after a successful save.
      throw new NotSupportedException("frmDokumentyElo trida musi byt zdedena");
    }
    /// <summary>
    /// Prototyp metody, ktera zvaliduje zobrazena data
    /// </summary>
    public virtual bool Validate()
    {
      throw new NotSupportedException("frmDokumentyElo trida musi byt zdedena");
    }
    /// <summary>
    /// Prototyp metody, ktera vytvori a naplni objekt dokumentu
    /// </summary>
    protected virtual EloDocumentContainer PopulateDocument(EloDocument doc, cDokumentDMS cdoc)
    {
      // Must return the container that ProcessDokument continues with, usually doc.Container.
      throw new NotSupportedException("frmDokumentyElo trida musi byt zdedena");
    }

    /// <summary>
    /// Prototyp metody pro podepisovani a orazitkovani dokumentu
    /// </summary>
    /// <returns>vraci ID</returns>
    protected virtual string podepsatAOrazitkovatDokument(ref string fileName, cDokumentDMS cdoc)
    {
      // Offers signing only when the dispatch checkbox is visible. Answering Yes returns the ID
      // from EloUtils. Answering No, or an error (which is reported), returns null.
      string id = null;
      try
      {
        if (ZaraditDoElVypravnyVisible)
          if (DialogResult.Yes == AvMessageBox.Show("Přejete si vkládaný dokument elektronicky podepsat?", "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            id = EloUtils.PodepsatAOrazitkovatDokument(cdoc, ref fileName, false);
      }
      catch (Exception ex)
      {
        CYVETOErrors.UserErrors(ex);
      }

      return id;
    } 
    #endregion
  }
}
