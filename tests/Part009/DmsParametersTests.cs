/*
 * Tests the connection checks on the DMS parameters screen. A fake POP3 server on loopback answers
 * the POP3 test started from the screen and records every command it receives. The test then
 * compares those commands and checks the success message. The DMS test goes through
 * SqlServerJob.DojdeKPripojeni and has to stop at the SQL Server connection.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using CYVETO.DMS;
using CYVETO.WinControls.Basic;
using Xunit;

namespace CYVETO.Tests.Part009
{
    [Collection("AvTrace settings")]
    public class DmsParametersTests
    {
        /// <summary>
        /// GetMethod returns null for an unknown name, so a misspelt handler name fails the test
        /// when Invoke is called on it.
        /// </summary>
        private static void klikni(frmParametryElo okno, string obsluha)
        {
            typeof(frmParametryElo).GetMethod(obsluha, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(okno, new object[] { null, null });
        }

        [Fact]
        public void Pop3TestLogsInWithTheAccountTypedOnTheScreen()
        {
            // the screen passes the port on as Int16: a free port below 32768
            TcpListener server = null;
            // The search starts at 21100 and moves up one port at a time until Start succeeds. A
            // port already in use throws SocketException, and the loop then tries the next one.
            for (int port = 21100; server == null; port++)
            {
                try { server = new TcpListener(IPAddress.Loopback, port); server.Start(); }
                catch (SocketException) { server = null; }
            }
            string prijato = "";
            // The thread serves a single client. It sends the greeting, then answers each line
            // with +OK, except a PASS line other than "PASS tajne", which gets -ERR. It stops at
            // QUIT or when the stream ends.
            Thread pop3 = new Thread(() =>
            {
                using (TcpClient k = server.AcceptTcpClient())
                using (StreamReader r = new StreamReader(k.GetStream()))
                using (StreamWriter w = new StreamWriter(k.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    w.WriteLine("+OK POP3 ready");
                    for (string radek; (radek = r.ReadLine()) != null; )
                    {
                        // The received lines are collected on the server thread and read only
                        // after Join.
                        prijato += radek + "\n";
                        w.WriteLine(radek.StartsWith("PASS") && radek != "PASS tajne" ? "-ERR bad password" : "+OK");
                        if (radek == "QUIT") break;
                    }
                }
            });
            pop3.Start();
            using (frmParametryElo okno = new frmParametryElo())
            {
                ((AvTextBox)okno.Controls.Find("txtPOP3Server", true)[0]).Text = "localhost";
                ((AvNumericUpDown)okno.Controls.Find("txtPOP3Port", true)[0]).Value = ((IPEndPoint)server.LocalEndpoint).Port;
                ((AvTextBox)okno.Controls.Find("txtPOP3Ucet", true)[0]).Text = "podatelna";
                ((AvTextBox)okno.Controls.Find("txtPOP3Heslo", true)[0]).Text = "tajne";
                // The handler named btnSmazCache_Click runs the POP3 test. ZachytOkna returns the
                // texts of the message windows it opens.
                string hlaseni = SqlServerJob.ZachytOkna(() => klikni(okno, "btnSmazCache_Click"));
                Assert.Contains("Test připojení k POP3 serveru proběhl úspěšně", hlaseni);
            }
            // Join waits at most five seconds, so a client that never sends QUIT does not hang the
            // test.
            pop3.Join(5000);
            server.Stop();
            // The exact command order expected is the account, the password typed on the screen,
            // then QUIT.
            Assert.Equal("USER podatelna\nPASS tajne\nQUIT\n", prijato);
        }

        [Fact]
        public void DmsTestConnectsWithTheSavedDmsSettings()
        {
            using (frmParametryElo okno = new frmParametryElo())
                SqlServerJob.DojdeKPripojeni(() => klikni(okno, "btnTestDMS_Click"));
        }
    }
}
