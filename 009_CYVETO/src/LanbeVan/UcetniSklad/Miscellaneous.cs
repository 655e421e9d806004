/*
 * Caches one per-user boolean setting from the client user configuration: it is read on first
 * access and written back only when its value changes.
 */
using System;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls;
using CYVETO.WinControls.Custom;

using CYVETO.LanbeVan.GlobalniCiselniky;
using CYVETO.LanbeVan.RegistrZamestnancu;


namespace CYVETO.LanbeVan.UcetniSklad
{
    public class Miscellaneous
    {
        public Miscellaneous()
        {
        }
        private static bool pannaNeplatneNodyNakonec = true;
        private static bool neplatneNodyNakonec = false;

        public static bool NeplatneNodyNakonec
        {
            get
            {
                // The first read loads the stored text with "False" as the default. Text that
                // fails to parse yields false but still marks the value as loaded, so the
                // configuration is read once per process.
                if (pannaNeplatneNodyNakonec)
                {
                    string prefix = "UcetniSklady\\";
                    string nastaveni = CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(prefix + "TreeViewSort_neplatneNakonec", "False");
                    neplatneNodyNakonec = false;
                    try
                    {
                        neplatneNodyNakonec = System.Convert.ToBoolean(nastaveni.ToString());
                    }
                    catch (Exception) { }
                    pannaNeplatneNodyNakonec = false;
                }
                return neplatneNodyNakonec;
            }
            set
            {
                // The configuration is written only when the new value differs from the cached
                // one.
                if (neplatneNodyNakonec != value)
                {
                    neplatneNodyNakonec = value;
                    string prefix = "UcetniSklady\\";
                    CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(prefix + "TreeViewSort_neplatneNakonec", value.ToString());
                }
            }
        }
    }
}
