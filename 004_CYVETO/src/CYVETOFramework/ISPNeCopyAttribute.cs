using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Vlastnost, ktera se pri kopirovani hodnot mezi objekty stejneho typu nekopiruje (id, session).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class ISPNeCopyAttribute : System.Attribute
    {
    }
}
