using System;
using CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Nastaveni klientske aplikace na tomto pocitaci, spolecne vsem uzivatelum (vychozi nastaveni
    /// v cXmlConfigClientCache vazane na jmeno pocitace).
    /// </summary>
    public static class AvClientAppConfigSingl
    {
        public static string GetProperty(string FullNodePath, string DefaultText)
        {
            return cXmlConfigClientCache.GetProperty(Guid.Empty.ToString(), FullNodePath, DefaultText, Environment.MachineName);
        }

        public static void SetProperty(string FullNodePath, string NewText)
        {
            cXmlConfigClientCache.SetProperty(Guid.Empty.ToString(), FullNodePath, NewText, Environment.MachineName);
        }
    }
}
