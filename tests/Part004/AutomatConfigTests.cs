using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class AutomatConfigTests
    {
        [Fact]
        public void AutomatFromConfigSuppressesErrorWindows()
        {
            const string automatXml = "<configuration><misc userType=\"Automat\" bezimBezDatabaze=\"true\" /><automat type=\"LowLevelSingle\" potlacitVyjimky=\"true\" /></configuration>";
            // The config is loaded and watched as at the program's start; the shipped settings are taken from what
            // AvTrace read (reading client.config here would make the watcher reload it, and each reload reads it again).
            AvTrace.WriteToTrace("AutomatConfigTests", this, AvTrace.TraceType.TraceOn);
            XmlDocument dodany = new XmlDocument();
            dodany.LoadXml(CYVETOAplication.ClientConfigCache);
            XmlDocument automat = new XmlDocument();
            automat.LoadXml(automatXml);
            // The application's own config file, which AvTrace prefers to client.config, holds the automat, so a reload
            // by the watcher during the test gives the automat too; it is put in place in one step.
            string vlastni = Path.Combine(SharedFramework.GetAppPath(), "client.config." + CYVETOAplication.Instance.ApplicationIdentifier);
            File.WriteAllText(vlastni + ".tmp", automatXml);
            File.Delete(vlastni);
            File.Move(vlastni + ".tmp", vlastni);
            try
            {
                AvTrace.NactiConfigZXML(automat);
                Assert.Equal(AvTrace.UserTypeEnum.Automat, AvTrace.UserType);
                Assert.Equal(AvTrace.AutomatProperties.TypAutomatuEnum.LowLevelSingle, AvTrace.Automat.TypAutomatu);
                int oken = Application.OpenForms.OfType<frmShowError>().Count();
                CYVETOError.UserErrors(new Exception("Chyba v noci"), DBGuid.Null, "automat", null, false);
                Assert.Equal(oken, Application.OpenForms.OfType<frmShowError>().Count());
            }
            finally
            {
                File.Delete(vlastni);
                AvTrace.NactiConfigZXML(dodany);
            }
            Assert.Equal(AvTrace.UserTypeEnum.User, AvTrace.UserType);
            Assert.False(AvTrace.Automat.PotlacitVeskereChyby);
        }
    }
}
