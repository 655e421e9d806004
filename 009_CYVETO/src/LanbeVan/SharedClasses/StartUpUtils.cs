/*
 * Attaches a handler to the main window's UserLogin event and runs startup actions once per
 * process, guarded by a static flag; creating an instance is what triggers this. Both action
 * methods have empty bodies, so the only effect is the event subscription. Exceptions are reported
 * through CYVETOErrors.UserErrors.
 */
using System;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;

using CYVETO.LanbeVan.UcetniSklad;
using CYVETO.Client;

namespace CYVETO.LanbeVan.SharedClasses
{
  public class StartUpUtils
  {
    public StartUpUtils()
    {
      this.doStartUpActions();
    }

    private void doStartUpActions()
    {
      try
      {
        if (!startUpActionsWasStarted)
        {
          MainMdiContainer.HlavniOknoAplikace.UserLogin += new MainMdiContainer.LoginLogoutDelegate(HlavniOknoAplikace_UserLogin);
          
          spustAutomatickeAkcePoSpusteniAplikace();
        
          // The flag is set only after both steps succeed, so if one throws, the next new instance
          // tries again.
          startUpActionsWasStarted = true;
        }
      }
      catch (Exception ex) { CYVETOErrors.UserErrors(ex); }
    }

    #region udalosti
    private static bool startUpActionsWasStarted = false;

    private void HlavniOknoAplikace_UserLogin()
    {
      try
      {
        spustAutomatickeAkcePoPrihlaseni();
      }
        catch (Exception ex) { CYVETOErrors.UserErrors(ex); }
    }
    #endregion

    #region Funkcionality
    private static void spustAutomatickeAkcePoSpusteniAplikace()
    {
    }
    
    private static void spustAutomatickeAkcePoPrihlaseni()
    {
    }

    #endregion
  }



}
