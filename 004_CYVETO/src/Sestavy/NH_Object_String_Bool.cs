using System;

namespace CYVETO.Sestavy
{
    /// <summary>
    /// Sestava pripravena na serveru (cReturnReportFromServer) s formatem papiru a priznakem filtru na sestave.
    /// </summary>
    [Serializable]
    public class NH_Object_String_Bool
    {
        public object Sestava;
        public string PaperSize;
        public bool IsFilterOnReport;
    }
}
