/*
 * Tests the per-user store AvClientUserConfigSingl and the per-computer store AvCompConfigSingl,
 * using a key path unique to each run. A missing key returns the given default. With
 * SledovatZmenyVUserConfig on, set values are recorded among the tracked changes. With
 * UkladatUzivatelskeNastaveni off, a plain SetProperty is ignored while the four-argument overload
 * still stores its value. The flags are static, so each test restores them and drops its tracked
 * entry in finally.
 */
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class UserSettingsTests
    {
        [Fact]
        public void SettingsAreKeptPerUserAndComputerAndChangesAreTracked()
        {
            // A fresh path means no stored value can exist yet, so the default 80 must come back.
            string cesta = "/Test/" + System.Guid.NewGuid().ToString("N") + "/sirka";
            Assert.Equal("80", AvClientUserConfigSingl.GetProperty(cesta, "80"));
            AvClientUserConfigSingl.SledovatZmenyVUserConfig = true;
            try
            {
                AvClientUserConfigSingl.SetProperty(cesta, "120");
                // The per-computer value for PC1 is kept apart and does not replace the user's
                // 120.
                AvCompConfigSingl.SetProperty(DBGuid.Null, "PC1", cesta, "200");
                Assert.Equal("120", AvClientUserConfigSingl.GetProperty(cesta, "80"));
                Assert.Equal("200", AvCompConfigSingl.GetProperty(DBGuid.Null, "PC1", cesta, "80"));
                Hashtable zmeny = AvClientUserConfigSingl.VratSledovaneZmeny();
                Assert.Equal("120", zmeny[cesta]);

                AvClientUserConfigSingl.UkladatUzivatelskeNastaveni = false;
                // With saving switched off, this value must be ignored and 120 must remain.
                AvClientUserConfigSingl.SetProperty(cesta, "130");
                Assert.Equal("120", AvClientUserConfigSingl.GetProperty(cesta, "80"));
                // This overload with two extra flags stores 140 even while saving is off.
                AvClientUserConfigSingl.SetProperty(cesta, "140", true, false);
                Assert.Equal("140", AvClientUserConfigSingl.GetProperty(cesta, "80"));
            }
            finally
            {
                AvClientUserConfigSingl.UkladatUzivatelskeNastaveni = true;
                AvClientUserConfigSingl.OdeberSledovaneZmeny(cesta);
                AvClientUserConfigSingl.SledovatZmenyVUserConfig = false;
            }
        }

        [Fact]
        public void ChangesAreTrackedAgainAfterTheTrackedListIsCleared()
        {
            string cesta = "/Test/" + System.Guid.NewGuid().ToString("N") + "/sirka";
            AvClientUserConfigSingl.SledovatZmenyVUserConfig = true;
            try
            {
                // After the tracked list is cleared, a new change must be tracked again, not lost.
                AvClientUserConfigSingl.VymazSledovaneZmeny();
                AvClientUserConfigSingl.SetProperty(cesta, "120");
                Assert.Equal("120", AvClientUserConfigSingl.GetProperty(cesta, "80"));
                Assert.Equal("120", AvClientUserConfigSingl.VratSledovaneZmeny()[cesta]);
            }
            finally
            {
                AvClientUserConfigSingl.OdeberSledovaneZmeny(cesta);
                AvClientUserConfigSingl.SledovatZmenyVUserConfig = false;
            }
        }
    }
}
