/*
 * Sets the application identifier to Test, builds the main MDI window without showing it, and
 * checks that a StartUpUtils instance is among the handlers of its login delegate. The original
 * identifier is restored in finally so that later tests see it unchanged.
 */
using System;
using System.Linq;
using System.Reflection;
using CYVETO.Client;
using CYVETO.Prizpusobeni;
using Xunit;

namespace CYVETO.Tests.Part009
{
    [Collection("AvTrace settings")]
    public class StartUpTests
    {
        [Fact]
        public void MainWindowOfTheSharedClassesApplicationsHooksTheStartUpActionsOnLogin()
        {
            SqlServerJob.HlavniOkno();
            CYVETOAplication.ApplicationIdentifierEnum puvodni = CYVETOAplication.Instance.ApplicationIdentifier;
            CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.Test;
            try
            {
                MainMdiContainer okno = new MainMdiContainer();
                SqlServerJob.NeukazaneOkno(okno);
                // UserLogin is a private instance field, so it is read through reflection;
                // GetInvocationList gives every handler attached to it.
                Delegate login = (Delegate)typeof(MainMdiContainer).GetField("UserLogin", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
                Assert.Contains(login.GetInvocationList(), d => d.Target is CYVETO.LanbeVan.SharedClasses.StartUpUtils);
            }
            finally
            {
                CYVETOAplication.Instance.ApplicationIdentifier = puvodni;
            }
        }
    }
}
