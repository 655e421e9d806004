/*
 * Declares the handler signature that takes a sender and DataGridFormatCellEventArgs.
 */
namespace CYVETO.EDS.Base
{
	public delegate void FormatCellEventHandler(object sender, DataGridFormatCellEventArgs e);
}
