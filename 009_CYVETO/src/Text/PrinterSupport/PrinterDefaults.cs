/*
 * The sequential Unicode layout mirrors the native structure, so the fields must keep this order
 * and these types.
 */
using System;
using System.Runtime.InteropServices;

namespace CYVETO.Text.PrinterSupport
{
    /// <summary>The winspool PRINTER_DEFAULTS structure handed to OpenPrinter.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PrinterDefaults
    {
        /// <summary>
        /// Passing IntPtr.Zero sends a null pointer for the datatype or device mode.
        /// </summary>
        public IntPtr pDatatype;
        public IntPtr pDevMode;
        public PrinterAccess DesiredAccess;
    }
}
