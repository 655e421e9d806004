using System;

using System.Windows.Forms;
using System.ComponentModel;

namespace CYVETO.WinControls.Ciselniky
{
  /// <summary>
  /// Summary description for CiselnikZakazkaSmlouva.
  /// </summary>
  public class CiselnikZakazkaSmlouva : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.IZavisleCiselniky, CYVETO.WinControls.Interfaces.AvICiselnik
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Lookup over contract orders. When CiselnikyKPrenacteni is set, dependent lookups are
    /// reloaded after each key change.
    /// </summary>
    public CiselnikZakazkaSmlouva()
    {
      try
      {
        InitializeComponent();

        // Clears any parameters the base constructor may have added before this lookup is
        // configured.
        if (AdditionalParms != null)
          AdditionalParms.Clear();

        this.KeyField = "id";
        this.DisplayField = "kodZakazky";
        this.DetailField = "popisZakazky";
        this.IDProCache = "cZakazkaSmlouva";

        // The data object name differs from the cache id "cZakazkaSmlouva".
        this.Init("cCiselnikSmlouvaZakazka");

        AddPopupColumn("kodZakazky", "Kód zakázky", 50);
        AddPopupColumn("popisZakazky", "Popis zakázky", 150);
        this.PopisekVisible = true;
      }
      catch (Exception e)
      {
        CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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
    }
    #endregion

	/// <summary>
	/// Flag, zda už je event zaveden, aby se nemusel při nastavování receptů zavádět v každém prvku na skříni, ale postačovalo by to na skříni.
	/// </summary>
	private bool uzSemPriradilUdalost = false;
    
	/// <summary>
    /// Nastavení hodnoty událost by se mělo spustit jako první. To proto, že tato událost volá zděděnou událost, která pravděpodobně refreshne data pro dané číselníky.
	/// </summary>
	private void this_AfterKeyChangeEvent(object sender,string newKey)
	  {
	    // Dependent lookups are reloaded only while this control is enabled. Each one receives
	    // this control as the source.
	    if (Enabled==true && ciselnikyKPrenacteni!=null)
			foreach(CYVETO.WinControls.Interfaces.IZavisleCiselniky izc in ciselnikyKPrenacteni) izc.PrenactiSe(this);
	  }
    
	private CYVETO.WinControls.Interfaces.IZavisleCiselniky[] ciselnikyKPrenacteni = null;
	/// <summary>
	/// Číselníky, které se mají při změně hodnoty tohoto čipu (recept) přenačíst.
	/// </summary>
		public CYVETO.WinControls.Interfaces.IZavisleCiselniky[] CiselnikyKPrenacteni
		{
			get{return ciselnikyKPrenacteni;}
	    
			set
			{
				ciselnikyKPrenacteni = value;
				//Záchranná brzda, aby po každém nastavení zavedlo zbytečně event.
				if (value!=null && !uzSemPriradilUdalost)
				{
					uzSemPriradilUdalost = true;
					AfterKeyChangeEvent +=new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this_AfterKeyChangeEvent);
				}
			}    
		}

	/// <summary>
	/// Metoda, kterou volá volající číselník. Pokud by se to mělo předávat je třeba ji odkrýt uvnitř.
	/// </summary>
	/// <param name="zavislak"></param>
	public void PrenactiSe(CYVETO.WinControls.Interfaces.IZavisleCiselniky zavislak)
	{
	
	}
  }
}
