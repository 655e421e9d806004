/*
 * Hosts a user control inside an AvForm that it builds itself, and shows it as a modeless window
 * or as a modal dialog. ShowAsForm and ShowAsDialog first close the waiting windows. They then
 * call sestavForm, which creates the form once and hooks its Closing and Closed events, mark
 * required fields, optionally register a concurrency record, and show the form. Closing saves grid
 * settings, raises ClosingForm and, unless cancelled, removes the concurrency record. Other
 * helpers walk the child control tree recursively to mark or check required fields, switch
 * read-only state, refresh security status and set developer tooltips. Lookup controls are loaded
 * on background threads, with the thread lists on the AvUserControl guarded by locking that
 * control.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Security;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Utils;
using CYVETO.XAMLControls.Agendy;

namespace CYVETO.WinControls.Custom
{
  /// <summary>
  /// A user control that owns the form hosting it: thisform stays null until sestavForm builds it
  /// or the Thisform setter assigns it, and members that touch the form do nothing while it is
  /// null.
  /// </summary>
  [Serializable]
  public class AvFormBasedOnUserControl : AvUserControl, ICloneable, IKontrolaPameti, IDisposable, IKontrolaSoubehu, IFormBasedOnUserControl
  {
    /// <summary>
    /// Bottom button panel, hidden in the designer; sestavForm shows or hides it through
    /// UkazSpodniCudly according to ukazSpodniCudlyOnForm.
    /// </summary>
    public AvPanelButtonPodForm DolniPanel;
    /// <summary>
    /// Fills the rest of the control; zkontrolujVelikostVsScreen turns on its AutoScroll when it
    /// shrinks the form so the content can still be reached.
    /// </summary>
    public AvPanel HorniPanel;
    private AvLine Line1;
    private PraAgenda agenda;
    private AvErrorProvider errorProvider;
    /// <summary>
    /// Icon loaded from resources in the constructor and set on the error provider while required
    /// fields are highlighted; stays null if loading fails.
    /// </summary>
    private System.Drawing.Icon newIcon;
    /// <summary>
    /// The error provider's own icon, captured right after InitializeComponent and restored by the
    /// instance CheckControl.
    /// </summary>
    private System.Drawing.Icon oldIcon;
    protected object refreshObject;
    /// <summary>
    /// Key of this instance in the KontrolaPameti table: written in the constructor, renamed by
    /// obnovPopisVKontrPam and removed in Dispose.
    /// </summary>
    private string guid = System.Guid.NewGuid().ToString();
    private string nadpisNadForm;
    private bool ukazSpodniCudlyOnForm = true;
    private System.Windows.Forms.Form thisform;
    private System.Windows.Forms.FormStartPosition startPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    /// <summary>
    /// Set to "VYPNUTO" when the form closes with a registered concurrency record.
    /// </summary>
    private string posledniKontrolniSoucetSoubeh;
    private bool kontrolovatSoubeh = false;
    /// <summary>
    /// Record id returned by the concurrency server; non-null means zaviramForm must remove that
    /// record.
    /// </summary>
    private string uidProKontroluSoubehu = null;

    private CYVETODialogResult cyvetoDialogResult = CYVETODialogResult.nedef;
    /// <summary>
    /// Set only by CloseWithDialogResult; the ShowAsDialog overloads then derive their result from
    /// cyvetoDialogResult instead of ShowDialog.
    /// </summary>
    private bool closeWithDialogResultVolano = false;

    private bool zmensiFormPokudSeNevejdeNaObrazovku = false;
    private System.Windows.Forms.FormWindowState windowState = System.Windows.Forms.FormWindowState.Normal;
    private bool topMost = false;
    /// <summary>
    /// True until the first OdstranSeZPameti call, which makes that cleanup run at most once.
    /// </summary>
    private bool panna = true;

    private bool readOnly = false;
    /// <summary>
    /// With the default true, SetReadOnly() leaves the Povinne flags of child controls as they are.
    /// </summary>
    private bool hromadneNenastavovatNePovinneVSetReadOnly = true;

    private string guidProPravo = null;
    /// <summary>
    /// Makes the instance SetGuidProText walk the tree only once, even though both sestavForm and
    /// SetReadOnly call it.
    /// </summary>
    private bool uzProbehlSetGuidProText = false;

    private string errorMessagePovinnaPolozka = "Povinná položka.";
    private System.ComponentModel.Container components = null;
    private System.ComponentModel.CancelEventHandler closingForm;
    private System.EventHandler readOnlyChanged;

    private bool zobrazCasNacteniCiselnikuVReadLookups = false;
    private CYVETO.XAMLControls.Agendy.MenuItemType itemType;
    	
    /// <summary>
    /// Chains to the main constructor with no agenda; ShowAsForm can supply one later.
    /// </summary>
    public AvFormBasedOnUserControl() : this(null) {}

    public AvFormBasedOnUserControl(PraAgenda agenda)
    {
      this.agenda = agenda;

      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Registration happens before the icon load, so the instance is tracked even if later steps
      // fail.
      KontrolaPameti.ZapisObjektDoTabulky(this.guid, "AvFormBasedOnUserControl ");
      #region Načítání ikony

      // A failure to load the icon is ignored and newIcon stays null.
      try
      {
        newIcon = IcoManager.LoadIconFromResource("Images", "sediva.ico");
      }
      catch (Exception)
      {
      }
      // Must follow InitializeComponent, which creates errorProvider.
      oldIcon = errorProvider.Icon;

      #endregion
    }

    [System.ComponentModel.DefaultValue(true)]
    public bool UkazSpodniCudlyOnForm
    {
      get { return ukazSpodniCudlyOnForm; }
      set { ukazSpodniCudlyOnForm = value; }
    }

    /// <summary>
    /// Activates the hosting form and restores it when minimized; nothing happens before the form
    /// exists.
    /// </summary>
    public void HodSeDoPopredi()
    {
      if (thisform != null)
      {
        this.thisform.Activate();
        if (this.thisform.WindowState == FormWindowState.Minimized) this.thisform.WindowState = FormWindowState.Normal;
      }
    }

    /// <summary>
    /// Closing goes through zaviramForm, so a ClosingForm subscriber can still cancel it.
    /// </summary>
    public void UkonciSeZAutomat()
    {
      if (this.thisform != null) this.thisform.Close();
    }

    public PraAgenda Agenda
    {
      get { return agenda; }
    }

    public AvErrorProvider ErrorProvider
    {
      get { return errorProvider; }
    }

    public virtual object RefreshObject
    {
      get { return this.refreshObject; }
      set { this.refreshObject = value; }
    }

    /// <summary>
    /// Dočasný nadpis okna během práce (NadpisNadForm se nemění); prázdný text vrátí NadpisNadForm.
    /// </summary>
    public void NastavWorkingNadpisOkna(string text)
    {
      // Example: with NadpisNadForm "Detail" and text "saving" the window shows "Detail - saving";
      // null or "" shows just "Detail".
      if (this.thisform != null)
        this.thisform.Text = string.IsNullOrEmpty(text) ? nadpisNadForm : nadpisNadForm + " - " + text;
    }

    public virtual string NadpisNadForm
    {
      get { return nadpisNadForm; }
      set 
      { 
        // Runs before the field is assigned, so the memory table entry records the previous title,
        // not the new one.
        obnovPopisVKontrPam(); // snaha o nahození okna v kontrole paměti
        this.nadpisNadForm = value; 
        if (this.thisform != null) 
          this.thisform.Text = nadpisNadForm; 
      }
    }

    private void obnovPopisVKontrPam()
    {
      try
      {
        // Builds a dotted path with the outermost parent first: a control "X" in panel "P" on form
        // "F" gives "F.P.X".
        Control cnt = this.Parent;
        string name = this.Name;
        while (cnt != null)
        {
          name = cnt.Name + "." + name;
          cnt = cnt.Parent;
        }
        KontrolaPameti.ObnovPopisVTabulce(guid, "AvFormBasedOnUserControl | " + nadpisNadForm + " | " + name);
      }
      catch (Exception ex)
      {
        // Errors are reported only when JsemNaProseku returns true; otherwise they are swallowed.
        if (Enviroment.JsemNaProseku()) CYVETOErrors.UserErrors(ex);
      }
    }

    public System.Windows.Forms.FormStartPosition StartPosition
    {
      get { return startPosition; }
      set 
      { 
        startPosition = value; 
        // An existing form takes the new position at once; otherwise sestavForm copies it when the
        // form is built.
        if (this.thisform!=null) this.thisform.StartPosition = this.StartPosition;
      }
    }

    public System.Windows.Forms.Form Thisform
    {
      get { return thisform; }
      set { thisform = value; }
    }

    /// <summary>
    /// Identifies the form type to the concurrency server; subclasses override it.
    /// </summary>
    public virtual string IDFormulareProSoubeh
    {
      get { return "AvFormBasedOnUserControl"; }
    }
    public virtual string IDZaznamuProSoubeh
    {
      get
      {
        // When JsemNaProseku is true a subclass that does not override this throws; elsewhere it
        // falls back to "AvFormBasedOnUserControlidZaznamu".
        if (Enviroment.JsemNaProseku())
          throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException("Vlastnost IDZaznamuProSoubeh musí být přepsána.");
        return this.IDFormulareProSoubeh + "idZaznamu";
      }
    }

    [System.ComponentModel.DefaultValue((string)null)]
    public string PosledniKontrolniSoucetSoubeh
    {
      get { return posledniKontrolniSoucetSoubeh; }
      set { this.posledniKontrolniSoucetSoubeh = value; }
    }

    [System.ComponentModel.DefaultValue((string)null)]
    public bool KontrolovatSoubeh
    {
      get { return kontrolovatSoubeh; }
      set { this.kontrolovatSoubeh = value; }
    }

    [System.ComponentModel.DefaultValue((string)null)]
    public string UidProKontroluSoubehu
    {
      get { return uidProKontroluSoubehu; }
      set { this.uidProKontroluSoubehu = value; }
    }

    /// <summary>
    /// Returns true without any server call when KontrolovatSoubeh is false. Otherwise
    /// cSoubeh.KontrolujSoubeh may throw InvisibleException, which means the form must not be
    /// shown; any other exception propagates. On success the returned record id is stored for
    /// removal at closing.
    /// </summary>
    private bool zapniKontroluSoubehu()
    {
      bool zobrazitSe = true;
      if (this.kontrolovatSoubeh) {
        try {
          cSoubeh.KontrolujSoubeh(this);
          this.uidProKontroluSoubehu = CYVETO.CYVETOFramework.cServerSoubehSingl_Proxy.PridejZaznam(this.IDZaznamuProSoubeh, Session.Current.LoginName.ToString());
        } catch (CYVETO.CYVETOFramework.Exceptions.InvisibleException) {
          zobrazitSe = false;
        }
      }
      return zobrazitSe;
    }

    public virtual void ShowAsForm(PraAgenda agenda)
    {
      try
      {
        // Closes the waiting windows before the form appears.
        this.shodFrmWorking();
        if (agenda != null)
        {
          this.agenda = agenda;
          // Ties the control to the agenda; fr_Closed removes the dependency when the form closes.
          this.agenda.AddDependency(this);
        }
        // sestavForm reuses an existing form, so calling ShowAsForm again does not build a second
        // one.
        this.Thisform = this.sestavForm();
        Form f = Form.ActiveForm;
        this.ZvyrazniPovinne(this, true);
        if (zapniKontroluSoubehu())
        {
          this.Thisform.Show();
          // The size check runs after Show, so it works on the size the form actually got.
          if (this.zmensiFormPokudSeNevejdeNaObrazovku) this.zkontrolujVelikostVsScreen();
        }
      }
      catch (System.Threading.ThreadAbortException)
      {
        // A thread abort during showing is reset, so the method returns normally instead of ending
        // the thread.
        CYVETO.Sys.SharedFramework.ResetAbort();
      }
    }

    /// <summary>
    /// Like ShowAsDialog(), but highlighting of required fields is optional and the concurrency
    /// check runs; returns Cancel when that check stops the dialog from showing.
    /// </summary>
    public virtual DialogResult ShowAsDialog(bool ZvyraznitPovinne)
    {
      DialogResult result = DialogResult.Cancel;
      try
      {
        this.shodFrmWorking();
        this.Thisform = this.sestavForm();
        // Working windows are hidden while the modal dialog runs and restored from the returned
        // table after it returns.
        Hashtable htShowingControls = CekaciOkno.HideAllWorkingWindow();
        this.ZvyrazniPovinne(this, ZvyraznitPovinne);
        if (zapniKontroluSoubehu())
        {
          // The size check needs the form on screen, so it runs from Shown; the handler
          // unsubscribes itself.
          if (this.zmensiFormPokudSeNevejdeNaObrazovku) this.Thisform.Shown += new EventHandler(Thisform_Shown_zkontrolujVelikostVsScreen);
          result = this.Thisform.ShowDialog();
          if (this.closeWithDialogResultVolano && Enum.IsDefined(typeof(DialogResult), this.CYVETODialogResult.ToString()))
          {
            // CYVETODialogResult is converted by name. A value without a DialogResult member of
            // the same name keeps the result returned by ShowDialog.
            result = (DialogResult) Enum.Parse(typeof(DialogResult), this.CYVETODialogResult.ToString());
          }
        }
        CekaciOkno.ShowAllWorkingWindow(htShowingControls);
      }
      catch (System.Threading.ThreadAbortException)
      {
        CYVETO.Sys.SharedFramework.ResetAbort();
      }
      catch (Exception)
      {
        // Rethrows other exceptions unchanged.
        throw;
      }
      return result;
    }

    public CYVETODialogResult CYVETODialogResult
    {
      get { return this.cyvetoDialogResult; }
      set { this.cyvetoDialogResult = value; }
    }

    /// <summary>
    /// Sets the result to Zavri and flags it, so ShowAsDialog returns the DialogResult of the same
    /// name, if DialogResult defines one, instead of what ShowDialog returned.
    /// </summary>
    public void CloseWithDialogResult()
    {
      this.cyvetoDialogResult = CYVETODialogResult.Zavri;
      this.closeWithDialogResultVolano = true;
      this.Thisform.Close();
    }

    private void Thisform_Shown_zkontrolujVelikostVsScreen(object sender, EventArgs e)
    {
      this.Thisform.Shown -= new EventHandler(this.Thisform_Shown_zkontrolujVelikostVsScreen);
      this.zkontrolujVelikostVsScreen();
    }

    /// <summary>
    /// No concurrency check here; when AvTrace.UserType is testerGUI no dialog is shown and Cancel
    /// is returned.
    /// </summary>
    public virtual DialogResult ShowAsDialog()
    {
      DialogResult result = DialogResult.Cancel;
      try
      {
        this.shodFrmWorking();
        this.Thisform = this.sestavForm();
        Hashtable htShowingControls = CekaciOkno.HideAllWorkingWindow();
        this.ZvyrazniPovinne(this, true);
        if (this.zmensiFormPokudSeNevejdeNaObrazovku) this.Thisform.Shown += new EventHandler(Thisform_Shown_zkontrolujVelikostVsScreen);
        #region Pouze pro testování
        if (Sys.AvTrace.UserType != Sys.AvTrace.UserTypeEnum.testerGUI)
        {
          result = this.Thisform.ShowDialog();
          if (this.closeWithDialogResultVolano && Enum.IsDefined(typeof(DialogResult), this.CYVETODialogResult.ToString()))
          {
            result = (DialogResult)Enum.Parse(typeof(DialogResult), this.CYVETODialogResult.ToString());
          }
        }
        #endregion
        CekaciOkno.ShowAllWorkingWindow(htShowingControls);
      }
      catch (System.Threading.ThreadAbortException)
      {
        CYVETO.Sys.SharedFramework.ResetAbort();
      }
      return result;
    }

    [System.ComponentModel.DefaultValue(false)]
    public bool ZmensiFormPokudSeNevejdeNaObrazovku
    {
      get { return this.zmensiFormPokudSeNevejdeNaObrazovku; }
      set { this.zmensiFormPokudSeNevejdeNaObrazovku = value; }
    }

    /// <summary>
    /// Centers the form on the primary screen's working area with integer division: a 1040-high
    /// area and a 400-high form give Top = 520 - 200 = 320.
    /// </summary>
    protected void vycentrujOknoNaObr()
    {
      if (this.thisform != null)
      {
        try
        {
          this.thisform.Top = Screen.PrimaryScreen.WorkingArea.Height / 2
            - thisform.Height / 2;
          this.thisform.Left = Screen.PrimaryScreen.WorkingArea.Width / 2
            - thisform.Width / 2;
        }
        catch (System.Exception ex)
        {
          if (Enviroment.JsemNaProseku()) CYVETOErrors.UserErrors(ex);
        }
      }
    }

    /// <summary>
    /// Only acts when ZmensiFormPokudSeNevejdeNaObrazovku is set. Example: a 1040-high working area
    /// and a 1200-high, 800-wide form give height 1040 and width 820. Because the height step runs
    /// first, the extra 20 px for the scrollbar is included in the width check that follows.
    /// </summary>
    protected void zkontrolujVelikostVsScreen()
    {
      if (this.zmensiFormPokudSeNevejdeNaObrazovku && this.thisform != null)
      {
        try
        {
          int maxVyska = Screen.PrimaryScreen.WorkingArea.Height;
          int maxSirka = Screen.PrimaryScreen.WorkingArea.Width;
          if (this.thisform.Height > maxVyska)
          {
            this.HorniPanel.AutoScroll = true;
            this.thisform.Height = maxVyska;
            this.thisform.Width += 20;    // Pozk.: ScrollBar je 17. Je to pro srolovatko.
          }
          if (this.thisform.Width > maxSirka)
          {
            this.HorniPanel.AutoScroll = true;
            this.thisform.Width = maxSirka;
          }
        }
        catch (System.Exception ex)
        {
          if (Enviroment.JsemNaProseku()) CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
        }
      }
    }

    /// <summary>
    /// Builds the form only when thisform is null; an existing form is cast to AvForm and returned
    /// as it is.
    /// </summary>
    protected virtual AvForm sestavForm()
    {
      AvForm result = (AvForm) this.thisform;
      if (result == null)
      {
        result = new AvForm();
        result.WindowState = this.windowState;
        result.TopMost = this.topMost;
        // The active child is read before the control moves into the form and is applied to the
        // form afterwards.
        Control ctrlAktivni = this.ActiveControl;
        result.Controls.Add(this);
        if (ctrlAktivni !=null) result.ActiveControl = ctrlAktivni;
        // The client area takes the control's designed size before the control is docked to fill
        // it.
        result.ClientSize = this.Size;

        result.Text = this.NadpisNadForm;

        this.Dock = DockStyle.Fill;

        // The bottom panel is shown or hidden only here, when the form is built.
        UkazSpodniCudly(this.ukazSpodniCudlyOnForm);

        result.StartPosition = this.StartPosition;
        // Closing runs zaviramForm, which can be cancelled; Closed releases the agenda dependency.
        result.Closing += new CancelEventHandler(zaviramForm);
        result.Closed += new EventHandler(fr_Closed);
        // Tooltips are set once the controls are inside the form.
        this.SetGuidProText();
      }
      return result;
    }

    private void fr_Closed(object sender, EventArgs e)
    {
      if (this.agenda != null) this.agenda.RemoveDependency(this);
    }

    public event CancelEventHandler ClosingForm
    {
      add { this.closingForm += value; }
      remove { this.closingForm -= value; }
    }

    /// <summary>
    /// Closes waiting windows, saves grid settings and raises ClosingForm with the form as sender.
    /// Grid settings are saved even if a subscriber then sets Cancel. Only an uncancelled close
    /// marks the checksum and removes the concurrency record.
    /// </summary>
    private void zaviramForm(object sender, CancelEventArgs e)
    {
      this.shodFrmWorking();
      ulozNastaveniDoXMLProNekterePrvky(this);
      if (this.closingForm != null) this.closingForm(this.thisform, e);

      if(!e.Cancel)
      {
        if (this.uidProKontroluSoubehu != null)
        {
          this.PosledniKontrolniSoucetSoubeh = "VYPNUTO";
          CYVETO.CYVETOFramework.cServerSoubehSingl_Proxy.OdeberZaznam(this.uidProKontroluSoubehu);
        }
      }
    }

    public FormWindowState WindowState
    {
      get { return windowState; }
      set { windowState = value; }
    }

    public bool TopMost
    {
      get { return topMost; }
      set { topMost = value; }
    }

    /// <summary>
    /// The first call drops the agenda, aborts lookup threads and has KontrolaPameti process the
    /// control tree; later calls do nothing because panna is false.
    /// </summary>
    public virtual void OdstranSeZPameti()
    {
      try
      {
        if (panna)
        {
          panna = false;
          this.agenda = null;
          AvFormBasedOnUserControl.ClearThreads(this);
          KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(this, true);
        }
      }
      catch(Exception ex)
      {
        CYVETOErrors.UserErrorsDeveloperOnly(ex);
      }
    }

    // Set when the form tears down its objects; nothing reloads afterwards.
    private bool objektyOdstraneny = false;

    /// <summary>
    /// Sets the flag, then runs its own cleanup and the base cleanup in separate try blocks, so a
    /// failure in the first still lets base.OdstranSiObjekty run.
    /// </summary>
    public override void OdstranSiObjekty()
    {
      objektyOdstraneny = true;
      try
      {
        this.agenda = null;

        AvFormBasedOnUserControl.ClearThreads(this);

        this.obnovPopisVKontrPam();

        this.shodFrmWorking();
      }
      catch (Exception ex)
      {
        CYVETOErrors.UserErrorsDeveloperOnly(ex);
      }
      try
      {
        base.OdstranSiObjekty();
      }
      catch (Exception ex)
      {
        CYVETOErrors.UserErrorsDeveloperOnly(ex);
      }
    }

    /// <summary>
    /// Depth-first search that saves each AvGrig2Grid's options and does not descend into the grids
    /// themselves.
    /// </summary>
    private void ulozNastaveniDoXMLProNekterePrvky(Control _ctrl)
    {
      if (_ctrl.Controls != null)
      {
        foreach (Control ctrl in _ctrl.Controls)
        {
          if (ctrl is AvGrig2Grid) ((AvGrig2Grid)ctrl).SaveOptionToXML();
          else ulozNastaveniDoXMLProNekterePrvky(ctrl);
        }
      }
    }

    public void UkazSpodniCudly(bool ukaz)
    {
      DolniPanel.Visible = ukaz;
    }

    /// <summary>
    /// Read-only here; SetReadOnly changes it together with the controls, while SetReadOnlyPriznak
    /// changes only the flag and raises no event.
    /// </summary>
    [System.ComponentModel.DefaultValue(false)]
    public bool ReadOnly
    {
      get { return readOnly; }
    }

    /// <summary>
    /// Locks the controls, sets tooltips once and, when the flag is cleared, also turns off every
    /// Povinne flag.
    /// </summary>
    public virtual void SetReadOnly()
    {
      this.SetReadOnly(true);
      this.SetGuidProText();
      if (!this.hromadneNenastavovatNePovinneVSetReadOnly) this.NastavVseNePovinne();
    }
    public void SetReadOnlyPriznak(bool jak)
    {
      this.readOnly = jak;
    }

    public bool HromadneNenastavovatNePovinneVSetReadOnly
    {
      get { return hromadneNenastavovatNePovinneVSetReadOnly; }
      set { hromadneNenastavovatNePovinneVSetReadOnly = value; }
    }

    public void NastavVseNePovinne()
    {
      this.nastavVseNePovinne(this);
    }

    /// <summary>
    /// Clears Povinne on every ICheckable in the subtree, including nested ones.
    /// </summary>
    private void nastavVseNePovinne(Control ctrl)
    {
      if (ctrl != null)
      {
        if (ctrl is ICheckable) ((ICheckable)ctrl).Povinne = false;
        foreach (Control childCtrl in ctrl.Controls) nastavVseNePovinne(childCtrl);
      }
    }

    public event EventHandler ReadOnlyChanged
    {
      add { this.readOnlyChanged += value; }
      remove { this.readOnlyChanged -= value; }
    }

    /// <summary>
    /// Controls are updated on every call, but ReadOnlyChanged is raised only when the flag
    /// actually changes.
    /// </summary>
    public virtual void SetReadOnly(bool readOnly)
    {
      bool aktualizovat = (this.readOnly != readOnly);
      this.readOnly = readOnly;
      SetReadOnly(this, readOnly);
      if (aktualizovat && this.readOnlyChanged != null) this.readOnlyChanged(this, new EventArgs());
    }

    /// <summary>
    /// A multiline AvTextBox gets ReadOnly, while a single-line one and each other listed editor
    /// type are disabled; the children of these editors are not visited. Any other control is only
    /// descended into: a panel holding an AvComboBox disables the combo and leaves the panel
    /// enabled.
    /// </summary>
    public static void SetReadOnly(Control control, bool readOnly)
    {
      bool setReadOnly = true;
      if (control is AvTextBox)
      {
        if (((AvTextBox)control).Multiline)
          ((AvTextBox)control).ReadOnly = readOnly;
        else
          ((AvTextBox)control).Enabled = !readOnly;
        setReadOnly = false;
      }
      if (control is AvTextBoxMask)
      {
        ((AvTextBoxMask)control).Enabled = !readOnly;
        setReadOnly = false;
      }
      if (control is AvCheckBox)
      {
        ((AvCheckBox)control).Enabled = !readOnly;
        setReadOnly = false;
      }
      if (control is AvComboBox)
      {
        ((AvComboBox)control).Enabled = !readOnly;
        setReadOnly = false;
      }
      if (control is AvRadioButton)
      {
        ((AvRadioButton)control).Enabled = !readOnly;
        setReadOnly = false;
      }
      if (control is AvTextBoxDatum)
      {
        ((AvTextBoxDatum)control).Enabled = !readOnly;
        setReadOnly = false;
      }
      if (control is AvCiselnik)
      {
        ((AvCiselnik)control).Enabled = !readOnly;
        setReadOnly = false;
      }
      if (control is AvUserControlProPrvky)
      {
        ((AvUserControlProPrvky)control).Enabled = !readOnly;
        setReadOnly = false;
      }
      if (control is AvTextBoxButton)
      {
        ((AvTextBoxButton)control).Enabled = !readOnly;
        setReadOnly = false;
      }
      if (control is AvCheckedListBox)
      {
        ((AvCheckedListBox)control).Enabled = !readOnly;
        setReadOnly = false;
      }
      if (control is AvNumericUpDown)
      {
        ((AvNumericUpDown)control).Enabled = !readOnly;
        setReadOnly = false;
      }
      if (control is AvTextBoxDirectoryOpenDialog)
      {
        ((AvTextBoxDirectoryOpenDialog)control).Enabled = !readOnly;
        setReadOnly = false;
      }
      if (control is AvTextBoxFileOpenDialog)
      {
        ((AvTextBoxFileOpenDialog)control).Enabled = !readOnly;
        setReadOnly = false;
      }

      if (setReadOnly)
      {
        for (int i = 0; i < control.Controls.Count; i++)
          SetReadOnly(control.Controls[i], readOnly);
      }
    }

    /// <summary>
    /// Řetězec identifikující právo pro případné zobrazení v popisku.
    /// </summary>
    [System.ComponentModel.DefaultValue((string)null)]
    public string GuidProPravo
    {
      get { return guidProPravo; }
      set { guidProPravo = value; }
    }

    /// <summary>
    /// Walks the control tree once, using this control's Name as the window prefix.
    /// </summary>
    public void SetGuidProText()
    {
      if (!this.uzProbehlSetGuidProText)
      {
        SetGuidProText(this, this.Name, this);
        this.uzProbehlSetGuidProText = true;
      }
    }

    /// <summary>
    /// A null window name is taken from the containing form.
    /// </summary>
    public static void SetGuidProText(Control control, string nameOfVokno, Control parent)
    {
      if (nameOfVokno == null) nameOfVokno = control.FindForm().Name;
      // Developer tooltip text is used for controls that lack IDynamicText, or for developers on
      // IDeveloperToolTip controls; otherwise GuidProText is used. An empty value becomes
      // "window.control" and is stored back.
      if (control is IDynamicText || control is IDeveloperToolTip)
      {
        string name;
        if (! (control is IDynamicText) || (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.developer && control is IDeveloperToolTip))
        {
          name = ((IDeveloperToolTip)control).TextProDeveloperToolTip;
          if ( name == null || name.Length == 0)
          {
            name = nameOfVokno + "." + control.Name;
            ((IDeveloperToolTip)control).TextProDeveloperToolTip = name;
          }
        }
        else
        {
          name = ((IDynamicText)control).GuidProText;
          if ( name == null || name.Length == 0 )
          {
            name = nameOfVokno + "." + control.Name ;
            ((IDynamicText)control).GuidProText = name;
          }
        }
        // The bounds are appended only to the displayed text, e.g. "frmX.txtJmeno [t: 10, l: 20,
        // w: 100, h: 21]", not to the stored value.
        name += " [t: " + control.Top.ToString()
              + ", l: " + control.Left.ToString()
              + ", w: " + control.Width.ToString()
              + ", h: " + control.Height.ToString()
              + "]";

        // The tooltip is set only when parent is frmUlozAPridej and the user is not a tester, or
        // parent is frmOkZrus and the user is a developer.
        if (Sys.AvTrace.UserType != Sys.AvTrace.UserTypeEnum.tester && parent is frmUlozAPridej) ((frmUlozAPridej)parent).toolTip.SetToolTip(control, name);
        if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.developer && parent is frmOkZrus) ((frmOkZrus)parent).toolTip.SetToolTip(control, name);
      }
      // Recursion covers every child, whether or not the parent control got a tooltip.
      foreach ( Control child in control.Controls) SetGuidProText(child, nameOfVokno, parent);
    }

    /// <summary>
    /// Walks the ancestors of ctrl, not ctrl itself, up to the first Form and returns the outermost
    /// AvFormBasedOnUserControl found, or this when there is none.
    /// </summary>
    public AvFormBasedOnUserControl GetBaseAvFormBasedOnUserControl(Control ctrl)
    {
      AvFormBasedOnUserControl baseAv = this;
      while (ctrl.Parent != null && !(ctrl.Parent is Form))
      {
        ctrl = ctrl.Parent;
        if (ctrl is AvFormBasedOnUserControl)
          baseAv = (AvFormBasedOnUserControl)ctrl;
      }
      return baseAv;
    }

    /// <summary>
    /// Delegates to the outermost hosting instance, so its error provider marks the fields; layout
    /// is suspended during the walk.
    /// </summary>
    public virtual void ZvyrazniPovinne(Control control, bool zvyrazni)
    {
      control.SuspendLayout();
      AvFormBasedOnUserControl baseAv = this.GetBaseAvFormBasedOnUserControl(control);
      baseAv.ZvyrazniPovinneOnbase(control, zvyrazni);
      control.ResumeLayout(false);
    }

    public virtual void ZvyrazniPovinneOnbase(Control control, bool zvyrazni)
    {
      this.zvyrazniPovinne(control, zvyrazni);
    }
  	
    protected string ErrorMessagePovinnaPolozka
    {
      get { return errorMessagePovinnaPolozka; }
      set { errorMessagePovinnaPolozka = value; }
    }

    /// <summary>
    /// Sets the highlight icon and lets an AvCiselnik fill in its value when it has a single
    /// record. A required ICheckable gets the mark when zvyrazni is true and loses it otherwise. A
    /// non-required one always loses it. All children are processed.
    /// </summary>
    private void zvyrazniPovinne(Control control, bool zvyrazni)
    {
      errorProvider.Icon = this.newIcon;
      if (control is AvCiselnik) ((AvCiselnik)control).DoplnHodnotuProPovinnePriJednomZaznamu();
      if (control is ICheckable)
      {
        ICheckable icontrol = (ICheckable) control;
        if (icontrol.Povinne)
        {
          if (zvyrazni)
          {
            try
            {
              errorProvider.SetError(control, this.errorMessagePovinnaPolozka);
            }
            catch (Exception ex)
            {
              string msg = ex.Message;
            }
          }
          else
            errorProvider.SetError(control, "");
        }
        else
          errorProvider.SetError(control, "");
      }
      for (int i = 0; i < control.Controls.Count; i++)
      {
        Control ctrl = control.Controls[i];
        zvyrazniPovinne(ctrl, zvyrazni);
      }
    }

    /// <summary>
    /// Unlike the highlighting, only required controls that fail IsValid get the mark, with their
    /// own tooltip text; valid or optional ones are cleared.
    /// </summary>
    public virtual void OznacPovinne(Control control)
    {
      if (control is ICheckable)
      {
        ICheckable icontrol = (ICheckable)control;
        if (icontrol.Povinne && !icontrol.IsValid())
        {
          this.errorProvider.SetError(control, icontrol.ErrorMessageToolTipNadVykricnikemProNevyplneny);
        }
        else
        {
          errorProvider.SetError(control, "");
        }
      }

      for (int i = 0; i < control.Controls.Count; i++)
      {
        OznacPovinne(control.Controls[i]);
      }
    }

    public virtual bool CheckControl()
    {
      // Restores the original icon; on failure DialogResult None keeps a modal form open when this
      // runs from a button that closes it.
      errorProvider.Icon = oldIcon;
      bool result = CheckControl(this, this);
      if (!result && this.thisform != null) this.thisform.DialogResult = DialogResult.None;
      return result;
    }

    public static bool CheckControl(Control control, AvFormBasedOnUserControl thisForm)
    {
      string errorMes = "";
      // The icon is replaced with the default icon of a fresh AvErrorProvider.
      if (thisForm != null) thisForm.ErrorProvider.Icon = (new AvErrorProvider()).Icon;
      bool result = checkControl(control, thisForm, true, ref errorMes);
      if (!result)
      {
        // When the failing control has no message, the global text from AvTextBox is shown.
        if (errorMes == null || errorMes == "") errorMes = AvTextBox.ErrorMessageProNevyplnenyGlobal;
        AvMessageBox.Show(errorMes, "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return result;
    }

    /// <summary>
    /// Walks the tree depth-first, checking a control before its children. The first invalid
    /// required control supplies the message, gets focus and sets result to false; later ones see
    /// false and are only marked. Example: with empty required boxes A then B, A is focused and
    /// reported, and B just shows the icon.
    /// </summary>
    private static bool checkControl(Control control, AvFormBasedOnUserControl thisForm, bool vyhodMessage, ref string message)
    {
      bool result = vyhodMessage;
      if (control is ICheckable)
      {
        ICheckable icontrol = (ICheckable) control;
        if (icontrol.Povinne && !icontrol.IsValid())
        {
          if (thisForm != null) thisForm.errorProvider.SetError(control, icontrol.ErrorMessageToolTipNadVykricnikemProNevyplneny);
          if (result)
          {
            message = icontrol.ErrorMessageProNevyplneny;
            // Developers also see the control's name, text and type.
            if (AvTrace.UserType == Sys.AvTrace.UserTypeEnum.developer) message += "\n\r" + control.Name + ", " + control.Text + ", " +  control.ToString();
            control.Focus();
            result = false;
          }
        }
        else
        {
          if (thisForm != null) thisForm.errorProvider.SetError(control, "");
        }
      }
      foreach(Control child in control.Controls)
        result = checkControl(child, thisForm, result, ref message);
      return result;
    }

    public virtual void CheckSecurity()
    {
      // Outside design mode every ISecurityWinControl refreshes with its current CondList, which
      // is left unassigned.
      if (NotDesignMode)
      {
        ConditionList condlist = ConditionList.Validate;
        CheckSecurity(this, condlist, false);
      }
    }

    public virtual void CheckSecurity(ConditionList condList)
    {
      // Skipped when read-only; otherwise the given list is assigned to every secured control
      // before it refreshes.
      if ( !this.ReadOnly)
        CheckSecurity(this, condList, true);
    }

    public static void CheckSecurity(Control control)
    {
      ConditionList condlist = ConditionList.Validate;
      CheckSecurity(control, condlist, false);
    }

    /// <summary>
    /// Visits the whole tree, including children of secured controls.
    /// </summary>
    public static void CheckSecurity(Control control, ConditionList condList, bool useCondList)
    {
      if (control is ISecurityWinControl)
      {
        ISecurityWinControl icontrol = (ISecurityWinControl) control;
        if (useCondList) icontrol.CondList = condList;
        icontrol.RefreshSecurityStatus();
      }
      for (int i = 0; i < control.Controls.Count; i++)
      {
        CheckSecurity(control.Controls[i], condList, useCondList);
      }
    }

    public virtual void NactiDoTextBoxuNewBusiness(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }

    /// <summary>
    /// Under a lock on the control, aborts every registered lookupThread that reports itself alive.
    /// </summary>
    public static void ClearThreads(AvUserControl control)
    {
      lookupThread lt = null;
        lock (control)
        {
          IDictionaryEnumerator en1 = control.ThreadList.GetEnumerator();
          while (en1.MoveNext())
          {
            lt = (lookupThread)en1.Value;
            if (lt.IsAlive) lt.Abort();
          }
        }
    }

    public virtual void ReadLookups()
    {
      this.ReadLookups(true);
    }

    public virtual void ReadLookups(bool cekatNaDobehnuti)
    {
      ReadLookups(cekatNaDobehnuti, this);
    }

    /// <summary>
    /// Aborts earlier loads, resets the joined count and starts threads for the whole tree. When
    /// waiting, it runs WaitReadLookups on its own thread, joins it for up to 300000 ms (five
    /// minutes), and aborts it after that. Finally it clears LookupList so the next call starts
    /// with no known idents.
    /// </summary>
    public static void ReadLookups(bool cekatNaDobehnuti, AvUserControl control)
    {
      DateTime dteZac = System.DateTime.Now;
      ClearThreads(control);
      control.JoinedThreadCountReset();
      AvTrace.WriteToTrace("Start Threading Read.", control, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
      doReadLookups(control, control);
      if (cekatNaDobehnuti)
      {
        CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
        System.Threading.Thread WaitThread = new System.Threading.Thread(new System.Threading.ThreadStart(control.WaitReadLookups));
        WaitThread.Start();
        if (!WaitThread.Join(300000))
        {
          AvTrace.WriteToTrace("WaitThread aborted.", control, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
          WaitThread.Abort();
        }
        CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
      }
      System.DateTime dteCon = System.DateTime.Now;
      // Developers with ZobrazCasNacteniCiselnikuVReadLookups set get a message with the total
      // seconds first, then one line per lookup with start, end and duration.
      if ((control is AvFormBasedOnUserControl) && (((AvFormBasedOnUserControl)control).ZobrazCasNacteniCiselnikuVReadLookups) && (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.developer))
      {
        string str = null;
        AvCiselnik cis = null;
        foreach (DictionaryEntry de in control.LookupList)
        {
          cis = (AvCiselnik) ((lookupThread)de.Value).LookUp;
          str += "\r\n";
          str += cis.SqlObjectName + ": " + cis.StartReadTime.Value.ToString("HH:mm:ss.ffff");
          str += " - " + cis.EndReadTime.Value.ToString("HH:mm:ss.ffff");
          str += " = " + cis.ReadDuration.TotalSeconds.ToString();
          str += "\r\n";
        }
        str = dteCon.ToString("HH:mm:ss.ffff") + " - " + dteZac.ToString("HH:mm:ss.ffff") + " = " + (dteCon - dteZac).TotalSeconds.ToString() + str;
        str += "\r\n\r\n";
        OnlyDevelopers.MessageBoxShow(str, "ReadLookups");
      }
      AvTrace.WriteToTrace("End Threading Read.", control, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
      control.LookupList.Clear();
    }

    public bool ZobrazCasNacteniCiselnikuVReadLookups
    {
      get { return zobrazCasNacteniCiselnikuVReadLookups; }
      set { zobrazCasNacteniCiselnikuVReadLookups = value; }
    }

    #region třída lookupThread
    /// <summary>
    /// Wraps one background read of a lookup control: Start reads at once, while JoinedStart first
    /// waits for an earlier lookupThread with the same IdentString, so the two reads never overlap.
    /// </summary>
    internal class lookupThread : CYVETO.CYVETOFramework.IOdstranSiObjekty
    {
      private System.Threading.Thread thread = null;
      private CYVETO.WinControls.Interfaces.AvICiselnik lookUp = null;
      private AvFormBasedOnUserControl.lookupThread lThread = null;
      private string identStr = null;
      private bool noWait = false;
      private AvUserControl mainControl;
      protected bool odstranSiObjektyVolano = false;

      public lookupThread(AvUserControl control)
      {
        this.mainControl = control;
      }

      #region IOdstranSiObjekty

      /// <summary>
      /// Runs once: aborts its own thread, cascades to the awaited thread unless that one already
      /// cleaned up, then drops all references.
      /// </summary>
      public virtual void OdstranSiObjekty()
      {
        if (!this.odstranSiObjektyVolano)
        {
          this.odstranSiObjektyVolano = true;

          try
          {
            if (this.thread != null && this.thread.IsAlive) this.thread.Abort();
          }
          catch (System.Exception ex)
          {
            CYVETOErrors.UserErrorsDeveloperOnly(ex);
          }

          try
          {
            if (this.lThread != null && !this.lThread.OdstranSiObjektyVolano)
              this.lThread.OdstranSiObjekty();
          }
          catch (System.Exception ex)
          {
            CYVETOErrors.UserErrorsDeveloperOnly(ex);
          }

          this.lThread = null;
          this.thread = null;
          this.lookUp = null;
          this.mainControl = null;
        }
      }

      public bool OdstranSiObjektyVolano
      {
        get { return this.odstranSiObjektyVolano; }
      }
      #endregion
      
      public void Start(ref CYVETO.WinControls.Interfaces.AvICiselnik lookup)
      {
        // The lookup is marked as launched before its thread starts, so doReadLookups will not
        // start it again.
        lookup.SetReadLookupsProbehlo();
        this.lookUp = lookup;
        this.noWait = lookup.NoWait;
        this.identStr = lookup.IdentString;
        this.thread = new System.Threading.Thread(new System.Threading.ThreadStart(lookup.DoReadData));
        this.thread.Start();
        lock (this.mainControl)
        {
          // The key is the current count, so entries are numbered 0, 1, 2 in registration order.
          this.mainControl.ThreadList.Add(this.mainControl.ThreadList.Count, this);
        }
      }

      /// <summary>
      /// Runs on a helper thread. It registers, decrements the joined count, waits for the earlier
      /// thread and only then starts its own read on a new thread.
      /// </summary>
      private void joinedStart()
      {
        try
        {
          this.noWait = this.lookUp.NoWait;
          this.identStr = this.lookUp.IdentString;
          if (this.lThread.IsAlive) { }
          lock (this.mainControl)
          {
            this.mainControl.ThreadList.Add(this.mainControl.ThreadList.Count, this);
            this.mainControl.JoinedThreadCountDecrement();
          }
          this.lThread.Join();
          if (this.lookUp != null)
          {
            this.thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.lookUp.DoReadData));
            this.thread.Start();
          }
        }
        catch (System.Threading.ThreadAbortException)
        {
          // An abort while waiting is reset so the helper thread ends quietly.
          CYVETO.Sys.SharedFramework.ResetAbort();
        }
        catch (System.Threading.ThreadStartException) { } // Thread skončil dřív než zapnul join, je ok.
        catch (System.Exception ex)
        {
          CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
        }
      }

      /// <summary>
      /// The joined count rises here before the helper thread starts and falls in joinedStart after
      /// registration, so it counts joiners not yet in ThreadList.
      /// </summary>
      public void JoinedStart(ref CYVETO.WinControls.Interfaces.AvICiselnik lookup, ref AvFormBasedOnUserControl.lookupThread lthread)
      {
        try
        {
          this.mainControl.JoinedThreadCountIncrement();
          lookup.SetReadLookupsProbehlo();
          this.lookUp = lookup;
          this.lThread = lthread;
          System.Threading.Thread join = new System.Threading.Thread(new System.Threading.ThreadStart(this.joinedStart));
          join.Start();
        }
        catch (NullReferenceException)
        {
          // The message appears only when JsemNaProseku returns true.
          if (Enviroment.JsemNaProseku()) MessageBox.Show("Objekt je null. Toto hlášení vyskakuje pouze ve vývojové doméně. Dejte mi pls info. Karel (JoinedStart)");
        }
      }

      public bool NoWait
      {
        get { return this.noWait; }
      }

      public string IdentString
      {
        get { return this.identStr; }
      }

      public System.Threading.ThreadState State
      {
        get { return this.thread.ThreadState; }
      }

      /// <summary>
      /// Reports true while the read thread does not yet exist, so a joined lookup still waiting
      /// counts as running; Abort then does nothing because there is no thread.
      /// </summary>
      public bool IsAlive
      {
        get
        {
          if (this.thread == null)
            return true;
          else
            return this.thread.IsAlive;
        }
      }

      public void Abort()
      {
        if (this.thread != null) this.thread.Abort();
      }

      public void Join()
      {
        this.thread.Join();
      }

      internal CYVETO.WinControls.Interfaces.AvICiselnik LookUp
      {
        get { return lookUp; }
      }

    }

    #endregion

		private static bool tempVlaknaAno = true;
    /// <summary>
    /// For each lookup with ThreadingRead that has not started yet, the result depends on
    /// LookupList. A live entry with the same IdentString gets a joined thread that waits for it. A
    /// dead entry is removed and the lookup is started directly. With no entry, the lookup is
    /// started and recorded. In the other branch the lookup reads synchronously.
    /// </summary>
    private static void doReadLookups(Control control, AvUserControl mainControl)
    {
      if (tempVlaknaAno)
      {
        if (control is AvICiselnik)
        {
          AvICiselnik au = (AvICiselnik)control;
          string identString = au.IdentString;
          if (au.ThreadingRead && !au.ReadLookupsProbehlo)
          {
            lookupThread lt = null;
            if (mainControl.LookupList.ContainsKey(identString))
            {
              lookupThread lookt = (lookupThread)mainControl.LookupList[identString];

              bool thrIsAlive = false;
              if (lookt != null) thrIsAlive = lookt.IsAlive;
              if (thrIsAlive)
              {
                if (mainControl != null)
                {
                  lt = new lookupThread(mainControl);
                  if ((au != null) && (lookt != null))
                    lt.JoinedStart(ref au, ref lookt);
                }
              }
              else
              {
                mainControl.LookupList.Remove(identString);
                lt = new lookupThread(mainControl);
                lt.Start(ref au);
              }
            }
            else
            {
              lt = new lookupThread(mainControl);
              lt.Start(ref au);
              mainControl.LookupList.Add(identString, lt);
            }
          }
        }
      }
      else
      {
        if (control is AvICiselnik)
        {
          AvICiselnik avic = (AvICiselnik)control;
          avic.DoReadData();
        }
      }
      // The children of lookups, grids and the listed compound editors are not searched, so their
      // inner controls start no reads of their own.
      for (int i = 0; i < control.Controls.Count; i++)
        if (
          !(control is AvICiselnik)
          && !(control is AvROGrid)
          && !(control is AvCiselnik)
          && !(control is AvTextBoxButton)
          && !(control is CiselnikyWhere.TextBoxWhere)
          && !(control is CiselnikyWhere.TextBoxIntWhere)
          && !(control is CiselnikyWhere.TextBoxDecimalWhere)
          && !(control is CiselnikyWhere.TextBoxDatumWhere)
          && !(control is CiselnikyWhere.EMSeznamyWhere)
          )
          doReadLookups(control.Controls[i], mainControl);
    }
  	
    public object Clone()
    {
      // Creates a new instance of the runtime type through its parameterless constructor; no state
      // is carried over.
      return Activator.CreateInstance(this.GetType());
    }

    private string guidProShozeniFrmWorkingInterni = null;
    private string guidProShozeniFrmWorking = null;
    /// <summary>
    /// Nahodí standardní FrmWorking v okamžiku otevření formu.
    /// </summary>
    public void NahodStandardFrmWorkingProOtevreniFormu()
    {
      try
      {
        // The returned id is kept so shodFrmWorking can close this window later.
        this.guidProShozeniFrmWorkingInterni = CekaciOkno.NahodOkno("Probíhá načítání dat formuláře...");
      }
      catch (Exception ex)
      {
        CYVETOErrors.UserErrors(ex);
      }
    }

    /// <summary>
    /// GUID pro odhození FrmWorking. FrmWorking se zobrazuje během tažení omezeného množství ze serveru.
    /// Fieldy se pak přímo nastavují k dispposali v zavolajícím formuláři.
    /// </summary>
    public string GuidProShozeniFrmWorking
    {
      get { return this.guidProShozeniFrmWorking; }
      set { this.guidProShozeniFrmWorking = value; }
    }

    /// <summary>
    /// Each of the two waiting windows is closed in its own try block and its id cleared, so
    /// repeated calls do nothing and one failure does not stop the other.
    /// </summary>
    private void shodFrmWorking()
    {
      try
      {
        if (this.guidProShozeniFrmWorkingInterni != null && this.guidProShozeniFrmWorkingInterni != "")
        {
          CekaciOkno.ShodOkno(this.guidProShozeniFrmWorkingInterni);
          this.guidProShozeniFrmWorkingInterni = null;
        }
      }
      catch (Exception ex)
      {
        CYVETOErrors.UserErrors(ex);
      }
      try
      {
        if (this.guidProShozeniFrmWorking != null && this.guidProShozeniFrmWorking != "")
        {
          CekaciOkno.ShodOkno(this.guidProShozeniFrmWorking);
          this.guidProShozeniFrmWorking = null;
        }
      }
      catch (Exception ex)
      {
        CYVETOErrors.UserErrors(ex);
      }
    }

    public virtual void OdstransiPredDispose()
    {
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The own cleanup is wrapped, so a failure there still lets components and the base class be
      // disposed.
      try
      {
        this.shodFrmWorking();
        this.OdstransiPredDispose();
        KontrolaPameti.OdmazniObjektZTabulky(guid);
      }
      catch (System.Exception ex)
      {
        CYVETOErrors.UserErrors(ex,CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
      }
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
      // The event handler list is disposed after base.Dispose.
      this.Events.Dispose();
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.errorProvider = new CYVETO.WinControls.Basic.AvErrorProvider();
      this.DolniPanel = new CYVETO.WinControls.Custom.AvPanelButtonPodForm();
      this.HorniPanel = new CYVETO.WinControls.Basic.AvPanel();
      this.Line1 = new CYVETO.WinControls.Basic.AvLine();
      this.DolniPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // DolniPanel
      // 
      this.DolniPanel.Controls.Add(this.Line1);
      this.DolniPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.DolniPanel.Location = new System.Drawing.Point(0, 272);
      this.DolniPanel.Name = "DolniPanel";
      this.DolniPanel.Size = new System.Drawing.Size(264, 40);
      this.DolniPanel.TabIndex = 10;
      this.DolniPanel.Visible = false;
      // 
      // HorniPanel
      // 
      this.HorniPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.HorniPanel.Name = "HorniPanel";
      this.HorniPanel.Size = new System.Drawing.Size(264, 272);
      this.HorniPanel.TabIndex = 1;
      // 
      // Line1
      // 
      this.Line1.Av3Defect = true;
      this.Line1.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.Line1.Dock = System.Windows.Forms.DockStyle.Top;
      this.Line1.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.Line1.Name = "Line1";
      this.Line1.Size = new System.Drawing.Size(264, 1);
      this.Line1.TabIndex = 5;
      this.Line1.TloustkaCary = 1;
      // 
      // AvFormBasedOnUserControl
      // 
      this.Controls.Add(this.HorniPanel);
      this.Controls.Add(this.DolniPanel);
      this.Name = "AvFormBasedOnUserControl";
      this.Size = new System.Drawing.Size(264, 312);
      this.DolniPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #region Použité pouze pro tvorbu testů
    public virtual bool VyplnPovinnePolozkyNahodHodn()
    {
      return this.VyplnPovinnePolozkyNahodHodn(true);
    }

    /// <summary>
    /// Makes up to 10 attempts; each fills the empty required fields with random values and, when
    /// ptatSeCheckControl is true, must also pass CheckControl. Exceptions count as a failed
    /// attempt.
    /// </summary>
    public virtual bool VyplnPovinnePolozkyNahodHodn(bool ptatSeCheckControl)
    {
      bool result = false;
      byte i = 0;
      while (i < 10)
      {
        try
        {
          i++;
          result = false;
          result = vyplnPovinnePolozkyNahodHodn(this, true);
          if (ptatSeCheckControl)
          {
            if (result && this.CheckControl())
            {
              break;
            }
            else
            {
              result = false;
            }
          }
          else
          {
            if (result)
            {
              break;
            }
          }
        }
        catch
        {
        }
      }
      return result;
    }

    /// <summary>
    /// Children are filled before their parent. Once one fill fails, the rest are still filled, but
    /// the result stays false.
    /// </summary>
    private bool vyplnPovinnePolozkyNahodHodn(Control ctrl, bool vsechnyVyplneny)
    {
      foreach (Control child in ctrl.Controls)
        vsechnyVyplneny = vyplnPovinnePolozkyNahodHodn(child, vsechnyVyplneny);
      if (ctrl is ICheckable && ((ICheckable)ctrl).Povinne && !((ICheckable)ctrl).IsValid())
      {
        if (vsechnyVyplneny)
          vsechnyVyplneny = ((ICheckable)ctrl).NastavSiNahodnouHodnotu();
        else
          ((ICheckable) ctrl).NastavSiNahodnouHodnotu();
      }

      return vsechnyVyplneny;
    }
    #endregion

    /// <summary>
    /// Prefers a constructor taking the agenda and falls back to the parameterless one when the
    /// type has none.
    /// </summary>
    public static IDetailForm VytvorFormZTypu(PraAgenda ag, Type t_form)
    {
      IDetailForm result = null;
      try
      {
        result = (IDetailForm)Activator.CreateInstance(t_form, new object[] { ag });
      }
      catch (MissingMethodException)
      {
        result = (IDetailForm)Activator.CreateInstance(t_form);
      }
      return result;
    }

    public MenuItemType ItemType
    {
      get { return this.itemType; }
      set { this.itemType = value; }
    }
  }
}
