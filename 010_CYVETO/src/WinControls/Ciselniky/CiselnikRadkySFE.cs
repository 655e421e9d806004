using System;

using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
  /// <summary>
  /// Summary description for CiselnikRadkySFE.
  /// </summary>
	public class CiselnikRadkySFE: CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik, CiselnikRTPravomoc.ICRTRozpisCerpani_id
	{
  /// <summary>
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.Container components = null;
	  /// <summary>
	  /// When Akce is "ADD", the loaded rows get an extra filter on predkontace_stav.
	  /// </summary>
	  private string akce = "VIEW";
	  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	  [System.ComponentModel.Browsable(false)]
	  public string Akce
	  {
	    get { return akce;}
	    set {akce=value;}
	  }
	private string cSmlouva_id = null;
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.Browsable(false)]
	public string CSmlouva_id 
	{
		get {return cSmlouva_id;}
		set { cSmlouva_id = value;
		if (value!=null)  
			PridejAdditionalParms("cSmlouva_id",value);
		else 
			SmazAdditionalParms("cSmlouva_id");
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[System.ComponentModel.Browsable(false)]
	public DBGuid CRTRozpisCerpani_id
	{
		get { return GetAdditionalParmsValue_DBGuid("cRTRozpisCerpani_id");}
		set {SetAdditionalParmsValue_DBGuid("cRTRozpisCerpani_id",value);}
	}

	public CiselnikRadkySFE()
	{
	  try
	  {
		InitializeComponent();

		this.KeyField = "id";
		this.DisplayField = "cisloRadku";
		this.DetailField = "terminZobr";
		this.IDProCache = "cSmlouvaFakturacniEtapa";
	    AddPopupColumn("cisloRadku", "Číslo řádku", 20);
		AddPopupColumn("termin", "Termín", 40);
		AddPopupColumn("castka", "Částka", 50);
		Init("cCiselnikSFE");
	  }
	  catch(Exception e)
	  {
		CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
	  }
	}

    /// <summary>
    /// The row filter is applied to the view after every data load.
    /// </summary>
    protected override void AfterLoad(System.Data.DataTable table)
    {
      this.CurrentDataView.RowFilter = RowFilter();
    }

    public string RowFilter()
    {
      string filter = base.VratRowFilter();
      if (akce.Equals("ADD"))
      {
        // If a base filter exists, rows with predkontace_stav > -1 are kept. If it does not, the
        // same rows above -1 are kept. Both branches select the same rows.
        if(filter!="")
          filter += " AND predkontace_stav > -1";
        else
          filter += " predkontace_stav > -1";
      }
      return filter;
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
  }
}
