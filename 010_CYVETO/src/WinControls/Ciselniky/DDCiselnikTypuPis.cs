/*
 * Sets up a look-up over cTypyPisemnostiCiselnik whose behaviour depends on whether it sits in a
 * filter. In filter mode Aktual is cleared, the vsechnyZaznamyDoFiltru parameter is sent and
 * validity-date columns are added; otherwise Aktual is set. NastavMaskuAtd fetches a server mask,
 * sends it with the current user as parameters and turns it into a regular edit mask. The Display
 * getter then tidies the dots that such a mask leaves in the text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
  public class DDCiselnikTypuPis : AvCiselnik, AvICiselnik
  {

      AvTextBoxMask tm;
      string maska = null;
      private string detailfield2;

      public DDCiselnikTypuPis() : this(false) { }

      public DDCiselnikTypuPis(bool jsemVeFiltru)
      {
          try
          {
              InitializeComponent();
              // JsemVeFiltru must be set before NastavMaskuAtd runs, because that method reads it
              // to decide on vsechnyZaznamyDoFiltru.
              JsemVeFiltru = jsemVeFiltru;
              Aktual = !jsemVeFiltru;
              KeyField = "id";
              DisplayField = "typPisemnosti";
              DetailField = "nazev";
              DetailField2 = "uzivNazev";
              IDProCache = "cTypyPisemnosti";
              NastavMaskuAtd();

              AddPopupColumn("typPisemnosti", "Typ", 30);
              AddPopupColumn("nazev", "Název", 300);
              if (jsemVeFiltru)
              {
                  AddPopupColumn("platnostOd", "Platnost od", 30);
                  AddPopupColumn("platnostDo", "Platnost do", 30);
              }
              
              Init("cTypyPisemnostiCiselnik");
          }
          catch (Exception ex)
          {
              MessageBox.Show(ex.Message);
          }
      }

      /// <summary>
      /// Does nothing at design time. If GetSSParamServerMaska throws, the mask falls back to null
      /// and the control runs without a mask box. The error is passed to CYVETOErrors.UserErrors
      /// only when Enviroment.JsemNaProseku() is true.
      /// </summary>
      public void NastavMaskuAtd()
          {
           if (NotDesignMode)
           {
               if (base.JsemVeFiltru)
                   base.PridejAdditionalParms("vsechnyZaznamyDoFiltru", true);
     
              this.PridejAdditionalParms("cUzivatel_id", Session.Current.CUzivatel_id.ToString());

              try
              {
                  this.maska = DDCiselnikFMDleParamSS.GetSSParamServerMaska();
                  this.PridejAdditionalParms("maskaTypuPis", this.maska);
              }
              catch (Exception ex)
              {
                  this.maska = null;
                  if (Enviroment.JsemNaProseku())
                      CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
              }

              if (string.IsNullOrEmpty(this.maska))
              {
                  this.UseMaskBox = false;
              }
              else
              {
                  this.UseMaskBox = true;
                  this.MaskType = AvCiselnik.MaskTypes.Regular;
                  // Each x becomes a digit class, each dot a literal dot, and one more digit is
                  // appended: a mask xx.x gives \d\d\.\d\d.
                  this.EditMask = this.maska.Replace("x", "\\d").Replace(".", "\\.") + "\\d";
                  this.Blank = "_";
                  this.SaveLiteral = true;
              }
          }
      }
      
      /// <summary>
      /// Created on first read and reused afterwards.
      /// </summary>
      AvTextBoxMask txtMask{ 
          get
          {
              if (tm == null) tm = new AvTextBoxMask();
              return tm;
              }
          }

       

      /// <summary>
      /// The constructor sets it to uzivNazev; the property only stores the name.
      /// </summary>
      public string DetailField2
      {
          get { return detailfield2; }
          set { detailfield2 = value; }
      }

      /// <summary>
      /// With a mask in use, a non-empty display is trimmed, every .. pair is removed and one
      /// trailing dot is dropped: 12.3.. gives 12.3, and 12.3. gives 12.3 as well. Without a mask
      /// the base text is returned untouched.
      /// </summary>
      public override string Display
      {
          get
          {
              string disp = base.Display;
              if (disp != null && disp != "" && !string.IsNullOrEmpty(maska))
              {
                  disp = disp.Trim();
                  disp = disp.Replace("..","");
                  if (disp.EndsWith(".")) disp = disp.Substring(0,disp.Length-1);
              }
              return disp;
          }
          set
          {
              base.Display = value;
          }
      }

      #region Component Designer generated code
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
      }
      #endregion

      protected override void Dispose(bool disposing)
      {
          if (disposing)
          {
              if (components != null)
              {
                  components.Dispose();
              }
          }
          base.Dispose(disposing);
      }

      private System.ComponentModel.Container components = null;

      }
  
}
