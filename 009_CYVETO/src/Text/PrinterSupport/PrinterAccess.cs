/*
 * Bit flags for the access mask handed to OpenPrinter. The flags combine with bitwise OR.
 */
namespace CYVETO.Text.PrinterSupport
{
    /// <summary>Access rights asked of OpenPrinter (winspool).</summary>
    public enum PrinterAccess
    {
        ServerAdmin = 0x01,
        ServerEnum = 0x02,
        PrinterAdmin = 0x04,
        PrinterUse = 0x08,
        JobAdmin = 0x10,
        JobRead = 0x20,
        StandardRightsRequired = 0x000F0000,
        /// <summary>
        /// Equals 0x000F000C: the standard required rights plus 0x04 and 0x08.
        /// </summary>
        PrinterAllAccess = StandardRightsRequired | PrinterAdmin | PrinterUse
    }
}
