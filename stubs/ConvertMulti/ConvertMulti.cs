// Stand-in for the outside converter library ConvertMulti (documents to PDF, electronic seal and time stamp).
// No converter is available here: a PDF passes through unchanged, any other input is refused (false), and
// nothing is signed or stamped.
using System;

public static class ConvertMulti
{
    [Flags]
    public enum ZeroByteInfo
    {
        PZB_OK = 1,
        PZB_INVALID_PDF = 2,
        PZB_ZERO_BYTES = 4
    }

    public class TimeStampInfo
    {
        public bool https;
        public int port;
        public string path;
        public string server;
        public string policy;
        public string name;
        public string password;
    }

    public static bool ConvertToPdf(string path, string originalName, string sealDirectory, bool timeStamp, TimeStampInfo timeStampServer,
        bool sign, byte[] dataIn, ref ZeroByteInfo zeroByteInfo, ref byte[] dataOut, ref bool convertedProperly, ref bool wasSigned,
        ref bool wasStamped, ref DateTime stampedDate)
    {
        wasSigned = false;
        wasStamped = false;
        if (dataIn == null || dataIn.Length == 0)
        {
            zeroByteInfo = ZeroByteInfo.PZB_ZERO_BYTES;
            return false;
        }
        bool jePdf = dataIn.Length > 4 && dataIn[0] == '%' && dataIn[1] == 'P' && dataIn[2] == 'D' && dataIn[3] == 'F';
        convertedProperly = jePdf;
        dataOut = jePdf ? dataIn : null;
        zeroByteInfo = jePdf ? ZeroByteInfo.PZB_OK : ZeroByteInfo.PZB_INVALID_PDF;
        return jePdf;
    }
}
