using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CYVETO.CYVETOFramework;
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
            XmlDocument automat = new XmlDocument();
            automat.LoadXml("<configuration><misc userType=\"Automat\" bezimBezDatabaze=\"true\" /><automat type=\"LowLevelSingle\" potlacitVyjimky=\"true\" /></configuration>");
            XmlDocument dodany = new XmlDocument();
            dodany.Load(Path.Combine(SharedFramework.GetAppPath(), "client.config"));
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
                AvTrace.NactiConfigZXML(dodany);
            }
            Assert.Equal(AvTrace.UserTypeEnum.User, AvTrace.UserType);
            Assert.False(AvTrace.Automat.PotlacitVeskereChyby);
        }
    }
}
