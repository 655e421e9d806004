using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using Xunit;

namespace CYVETO.Tests.Part008
{
    [Collection("AvTrace settings")]
    public class ConfigWatcherTests
    {
        // The config watcher fires on every save of client.config (its last write), so its runs overlap as soon as
        // the file is saved several times in a row: none of them may end in an error box (a run loading the
        // program's folder instead of the file).
        [Fact]
        public void PrekryvajiciSeNacteniNastaveniNekonciChybou()
        {
            AvTrace.WriteToTrace("ConfigWatcherTests", this, AvTrace.TraceType.TraceOn);
            string config = Path.Combine(SharedFramework.GetAppPath(), "client.config");
            string vlastni = config + "." + CYVETOAplication.Instance.ApplicationIdentifier;
            string dodany = CYVETOAplication.ClientConfigCache;
            List<string> chyby = new List<string>();
            int nacteni = 0;
            EventHandler pocitej = delegate { Interlocked.Increment(ref nacteni); };
            AvTrace.ZmenaConfigEvent += pocitej;
            try
            {
                // (the file is saved several times within the pause a reload waits for its writer, each save starts
                // a reload of its own)
                byte[] obsah = File.ReadAllBytes(config);
                for (int i = 0; i < 5; i++)
                {
                    File.WriteAllBytes(config, obsah);
                    Thread.Sleep(5);
                }
                DateTime konec = DateTime.Now.AddSeconds(15);
                while (DateTime.Now < konec)
                {
                    Application.DoEvents();
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        chyby.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.BeginInvoke((MethodInvoker)f.Close);
                    }
                    Thread.Sleep(20);
                }
            }
            finally
            {
                // The application's own config file (not watched) ends the reloads while it is there.
                File.WriteAllText(vlastni + ".tmp", dodany);
                File.Move(vlastni + ".tmp", vlastni);
                for (int posledni = -1; posledni != nacteni; Thread.Sleep(1000))
                    posledni = nacteni;
                File.Delete(vlastni);
                AvTrace.ZmenaConfigEvent -= pocitej;
            }
            Assert.True(nacteni > 1);
            Assert.Empty(chyby);
        }
    }
}
