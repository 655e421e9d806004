/*
 * Operation lookup keyed by id, showing the code and name. It is filled either from the named list
 * cCiselnikOperace or from a DataTable the caller passes. The table constructor and ZnovuNacteni
 * let each instance take a table the caller already holds instead of loading the list by name.
 * NactiData reloads from the named list.
 */
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
  /// <summary>
   /// Summary description for POCiselnikOperace.
   /// </summary>
   public class POCiselnikOperace : AvCiselnik
   {
       private System.ComponentModel.Container components = null;

       public POCiselnikOperace()
       {
           InitializeComponent();

           // Only this constructor sets DisplayWidth; the table constructor keeps the inherited
           // width.
           this.DisplayWidth=86;
           this.KeyField="id";
           this.DisplayField="kodOperace";
           this.DetailField="nazevOperace";

           LoadSeznam("cCiselnikOperace");
           this.AddPopupColumn("kodOperace","Kód operace",30);
           this.AddPopupColumn("nazevOperace","Název operace",300);
       }

       // pro pouziti u kazde HU
       public POCiselnikOperace(DataTable sezCopy)
       {
           InitializeComponent();

           this.KeyField="id";
           this.DisplayField="kodOperace";
           this.DetailField="nazevOperace";

           LoadSeznam(sezCopy);
           this.AddPopupColumn("kodOperace","kód operace",30);
           this.AddPopupColumn("nazevOperace","Název operace",300);
       }
       
       // pro pouziti u kazde HU
       public void ZnovuNacteni(DataTable sezCopy)
       {
           // Runs InitializeComponent again, which puts a new container into components. It adds
           // no popup columns, so it relies on those added by a constructor.
           InitializeComponent();

           this.KeyField="id";
           this.DisplayField="kodOperace";
           this.DetailField="nazevOperace";

           LoadSeznam(sezCopy);
       } 

       public void NactiData()
       {
           LoadSeznam("cCiselnikOperace");
       }

       private void InitializeComponent()
       {
           this.components = new System.ComponentModel.Container();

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

   }
}
