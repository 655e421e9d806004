using System;
using System.Runtime.InteropServices;

namespace CYVETO.Text.PrinterSupport
{
    /// <summary>
    /// Native printer definitions and structures
    /// </summary>
    public class NativePrintUI
    {
        #region core

        /// <summary>
        /// Sequential layout with Unicode strings mirrors the native port data record field by
        /// field, so fields must not be reordered, added or removed. Each ByValTStr is inlined as a
        /// fixed UTF-16 buffer, not a pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PortData
        {
            /// <summary>
            /// name of the local port
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PORTNAME_LEN)]
            public string sztPortName;

            /// <summary>
            /// version of the port data
            /// </summary>
            public uint dwVersion;

            /// <summary>
            /// network protocol - TCPMON_PROTOCOL_RAW or TCPMON_PROTOCOL_LPR
            /// </summary>
            public uint dwProtocol;

            /// <summary>
            /// size of port settings structure in bytes
            /// </summary>
            public uint cbSize;

            /// <summary>
            /// reserved
            /// </summary>
            public uint dwReserved;

            /// <summary>
            /// name or IP address of host printer
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_NETWORKNAME_LEN)]
            public string sztHostAddress;

            /// <summary>
            /// SNMP community name used for queueries (default: "public")
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_SNMP_COMMUNITY_STR_LEN)]
            public string sztSNMPCommunity;

            /// <summary>
            /// Enables double byte support.
            /// </summary>
            public uint dwDoubleSpool;

            /// <summary>
            /// name of queue on host printer
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_QUEUENAME_LEN)]
            public string sztQueue;

            /// <summary>
            /// IP address of host printer
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_IPADDR_STR_LEN)]
            public string sztIPAddress;

            /// <summary>
            /// reserved for future use
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = RESERVED_BYTE_ARRAY_SIZE)]
            public byte[] Reserved;

            /// <summary>
            /// port number according to dwProtocol - 515 (lpr,queue) and 9100 (raw,port)
            /// </summary>
            public uint dwPortNumber;

            /// <summary>
            /// snmp status
            /// </summary>
            public uint dwSNMPEnabled;

            /// <summary>
            /// device (printer) index
            /// </summary>
            public uint dwSNMPDevIndex;
        }

        /// <summary>
        /// SizeConst counts characters including the terminating null, so a port name holds at most
        /// 63 characters and takes 128 bytes. Longer strings are cut off when marshaled.
        /// </summary>
        public const int MAX_PORTNAME_LEN = 64;
        public const int MAX_NETWORKNAME_LEN = 49;
        public const int MAX_SNMP_COMMUNITY_STR_LEN = 33;
        public const int MAX_QUEUENAME_LEN = 33;
        public const int MAX_IPADDR_STR_LEN = 16;
        /// <summary>
        /// Reserved is inlined as exactly this many bytes.
        /// </summary>
        public const int RESERVED_BYTE_ARRAY_SIZE = 540;

        /// <summary>
        /// This returns nothing, so callers can judge success only from the last Win32 error.
        /// SetLastError = true keeps that error readable through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("printui.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "PrintUIEntryW")]
        public static extern void PrintUIEntryW([In]IntPtr hwnd, [In]IntPtr hinst, [In][MarshalAs(UnmanagedType.LPWStr)]string lpszCmdLine, [In]int nCmdShow);

        /// <summary>
        /// Returns nonzero on success. The handle has to be released with ClosePrinter.
        /// </summary>
        [DllImport("WinSpool.drv", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "OpenPrinter")]
        public static extern int OpenPrinter([In]string printerName, [Out]out IntPtr phPrinter, [In]ref PrinterDefaults printerDefaults);

        [DllImport("WinSpool.drv", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "ClosePrinter")]
        public static extern int ClosePrinter([In]IntPtr phPrinter);

        /// <summary>
        /// The return value reports only the call itself. dwStatus carries the monitor's own result
        /// for the requested operation, and callers check it separately.
        /// </summary>
        [DllImport("WinSpool.drv", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "XcvDataW")]
        public static extern bool XcvDataW([In]IntPtr hXcv, [In][MarshalAs(UnmanagedType.LPWStr)]string pszDataName, [In]IntPtr InputData, [In]uint cbInputData, [In]IntPtr OutputData, [In]uint cbOutputData, [Out]out uint cbOutputNeeded, [Out]out uint dwStatus);

        #endregion core
    }
}
