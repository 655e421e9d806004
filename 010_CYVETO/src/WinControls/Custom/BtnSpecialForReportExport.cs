/*
 * Holds three export items of the arrow button, each built once by polozka from a UID, a caption
 * and a starting ViditelneVMenu flag; report and data export start with the flag true, grid export
 * false.
 */
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Tlačítko exportu náhledu sestavy se šipkou: export sestavy, dat nebo gridu.
	/// </summary>
	public class BtnSpecialForReportExport : AvArrowButton
	{
		private readonly AvMenuItem itemExportReport = polozka("EXPORTREPORT", "Export &sestavy", true);
		private readonly AvMenuItem itemExportData = polozka("EXPORTDATA", "Export &dat", true);
		private readonly AvMenuItem itemExportGrid = polozka("EXPORTGRID", "Export &gridu", false);

		private static AvMenuItem polozka(string uid, string text, bool viditelna)
		{
			AvMenuItem mi = new AvMenuItem(text);
			mi.UID = uid;
			mi.ViditelneVMenu = viditelna;
			return mi;
		}

		public AvMenuItem ItemExportReport { get { return itemExportReport; } }
		public AvMenuItem ItemExportData { get { return itemExportData; } }
		public AvMenuItem ItemExportGrid { get { return itemExportGrid; } }

		public AvMenuItem[] MenuItems
		{
			// Returns a new array on each call, in the order report, data, grid, so reordering or
			// replacing its entries leaves the fields unchanged.
			get { return new AvMenuItem[] { itemExportReport, itemExportData, itemExportGrid }; }
		}
	}
}
