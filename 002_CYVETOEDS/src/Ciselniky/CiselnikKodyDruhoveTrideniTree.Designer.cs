using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    public partial class CiselnikKodyDruhoveTrideniTree : CiselnikKodyDruhoveTrideni
    {
        public CiselnikKodyDruhoveTrideniTree()
            : base()
        {
            AvCiselnik.AddTreeViewButtonParams atvbp = new AvCiselnik.AddTreeViewButtonParams();
            atvbp.Column_id = KeyField;
            atvbp.Column_parent_id = "eKodyDruhoveTrideni_ID";
            atvbp.Column_isSelectAllowed = "vybratelny";
            atvbp.UseRowFilter = true;
            atvbp.Column_text = "proStrom";
            atvbp.Column_imageIndexField = "ikona";
            atvbp.Width = 600;
            atvbp.Pictures = new string[] { @"\EDSImages\EDS_Kolecko.ico", @"\EDSImages\EDS_Vydaje_Bloky_d.ico", @"\EDSImages\EDS_Vydaje_Okruhy_d.ico", @"\EDSImages\EDS_Vydaje_Mnozina.ico"};
            AddTreeViewButton(atvbp);
        }
    }
}
