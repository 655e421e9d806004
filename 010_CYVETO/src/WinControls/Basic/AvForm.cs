using System;
using System.Windows.Forms;
using CYVETO.WinControls.Prizpusobeni;
using System.Reflection;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Basic
{
  [System.ComponentModel.Designer(typeof(FormDesigner))]
  public class AvForm : Form, IControlRekUvolnPamet
  {
    
    /// <summary>
    /// Read by the memory cleanup so a form already handled is not walked again.
    /// </summary>
    public bool CtrlUzProselRekurzivnimUvolnovanimPameti
    {
      get { return ctrlUzProselRekurzivnimUvolnovanimPameti; }
    }
    
    private bool ctrlUzProselRekurzivnimUvolnovanimPameti = false;
    
    private System.ComponentModel.Container components = null;

    public AvForm()
    {
      InitializeComponent();
      try
      {
        System.Drawing.Icon icon = HlavniTrida.Instance.GetMainIcon;
        if (icon != null)
          this.Icon = icon;
      }
      catch (Exception oErr)
      {
        CYVETOErrors.UserErrors(oErr, Session.Current.ID, Session.Current.LoginName);
      }
    }

    /// <summary>
    /// The single-argument overload passes null, which DynamicInvoke takes as no arguments.
    /// </summary>
    public virtual object AvInvoke(Delegate method)
    {
      return AvInvoke(method, null);
    }
    /// <summary>
    /// Posts asynchronously with BeginInvoke from another thread, returning its IAsyncResult rather
    /// than the method's result; otherwise it runs directly and returns the result.
    /// </summary>
    public virtual object AvInvoke(Delegate method, params object[] args)
    {
      object obj = null;
      try
      {
        // Before the handle exists there is no thread to post to, so the call runs on the caller's
        // thread.
        if (this.IsHandleCreated && InvokeRequired)
          obj = BeginInvoke(method, args);
        else
          obj = method.DynamicInvoke(args);
      }
      catch (Exception err)
      {
        // Errors wrapping an ArgumentException, and errors with no inner exception, are dropped
        // without being reported, and null is returned.
        if (err.InnerException != null && !(err.InnerException is ArgumentException))
          CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);
      }
      return obj;
    }


    /// <summary>
      /// Odstraní formulář ze vseho seznamu, ve kterém je uložen v paměti.
      /// Bezpečně odstraní na úrovni .NET i na úrovni CYVETOFramework. 
      /// Doporučuji pro všechny formuláře, které je nutné odstranit z paměti kvůli šetření místem kód FormName.OdstranSeZPameti();
      /// </summary>
    public void OdstranSeZPameti()
    {
      KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(this);
    }
    
    /// <summary>
    /// Zajistí, že se všechny rekurzivní části (které se nenačítají v Dispose komponenty učiní způsobilé pro uvolnění z paměti GC)
    /// </summary>
    public void NastavCtrlUzProselRekurzivnimUvolnovanimPameti()
    {
      ctrlUzProselRekurzivnimUvolnovanimPameti = true;
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // This is a hacky way to by-pass the .NET framework's protection of forms that were closed but are still referenced in the IL code.
      // The framework tries to dispose the icons, even though they were diposed already, so in order to try an avoid that I used reflection
      // to dispose the icon and set the reference to null.
      FieldInfo smallIconField = typeof(Form).GetField("smallIcon", BindingFlags.NonPublic | BindingFlags.Instance);

      // The private smallIcon field of Form is read by reflection; Mono's Form has no such field.
      if (smallIconField != null)
      {
        System.Drawing.Icon smallIconValue = (System.Drawing.Icon)smallIconField.GetValue(this);
        if (smallIconValue != null)
          smallIconValue.Dispose();

        // Nulled after disposal so base disposal does not dispose the same icon again.
        smallIconField.SetValue(this, null);
      }
      
      // Runs for finalizer calls too, not only when disposing is true; failures are logged for
      // developers only, so disposal still completes.
      try
      {
        OdstranSeZPameti();
      }
      catch (Exception err)
      {
        CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(err);
      }
      

      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      // Called last, after the icon and the recursive cleanup, so the base form still exists while
      // they run.
      base.Dispose(disposing);
    }



		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AvForm));

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AvForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

		}

		#endregion

		#region Design-time support

		/// <summary>
		/// Designer for the AvForm, intended to filter the design-time properties,
		/// containers, and methods of the parent Form.
		/// </summary>
		internal class FormDesigner : System.Windows.Forms.Design.ControlDesigner
		{
      public override void Initialize(System.ComponentModel.IComponent comp)
			{
        base.Initialize(comp);
      }
		}
		#endregion
	}
}
