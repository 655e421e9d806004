// Stand-in for the outside converter library ConvertMulti (documents to PDF, electronic seal and time stamp).
// No converter is available here: a PDF passes through unchanged, any other input is refused (false), and
// nothing is signed or stamped. GetCN/GetTitle read the parts of a certificate's subject name, GetLayer2Text
// builds the text of the visible PDF signature from them.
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

    public static string GetCN(string subjectName)
    {
        return CastJmena(subjectName, "CN");
    }

    public static string GetTitle(string subjectName)
    {
        string title = CastJmena(subjectName, "T");
        return title != "" ? title : CastJmena(subjectName, "TITLE");
    }

    public static string GetLayer2Text(string date, string cn, string title)
    {
        string text = "Digitálně podepsal: " + cn;
        if (!string.IsNullOrEmpty(title)) text += "\n" + title;
        return text + "\nDatum: " + date;
    }

    // Value of the part "key=value" of an X.500 name such as "CN=Jan Novák, T=\"Ředitel, odbor\", O=Firma".
    private static string CastJmena(string subjectName, string key)
    {
        if (subjectName == null) return "";
        int i = 0;
        while (i < subjectName.Length)
        {
            int eq = subjectName.IndexOf('=', i);
            if (eq < 0) break;
            string name = subjectName.Substring(i, eq - i).Trim();
            System.Text.StringBuilder value = new System.Text.StringBuilder();
            bool quoted = false;
            for (i = eq + 1; i < subjectName.Length; i++)
            {
                char c = subjectName[i];
                if (c == '"') quoted = !quoted;
                else if ((c == ',' || c == ';' || c == '+') && !quoted) break;
                else value.Append(c);
            }
            i++;
            if (string.Equals(name, key, StringComparison.OrdinalIgnoreCase)) return value.ToString().Trim();
        }
        return "";
    }
}
