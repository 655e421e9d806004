using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Server service reading the e-filing office's mailbox (POP3).
	/// </summary>
	public class cMailLoader : cBaseForSingl
	{
		/// <summary>
		/// Connects to the POP3 server (over SSL when asked), logs in with the given account and logs out;
		/// throws with the server's answer when it refuses.
		/// </summary>
		public void TestSpojeni(string server, Int16 port, bool ssl, string uzivatel, string heslo)
		{
			using (TcpClient klient = new TcpClient(server, port))
			{
				Stream proud = klient.GetStream();
				if (ssl)
				{
					SslStream sslProud = new SslStream(proud);
					sslProud.AuthenticateAsClient(server);
					proud = sslProud;
				}
				using (StreamReader cti = new StreamReader(proud, Encoding.ASCII))
				{
					odpoved(cti);
					prikaz(proud, cti, "USER " + uzivatel);
					prikaz(proud, cti, "PASS " + heslo);
					prikaz(proud, cti, "QUIT");
				}
			}
		}

		private static void prikaz(Stream proud, StreamReader cti, string text)
		{
			byte[] data = Encoding.ASCII.GetBytes(text + "\r\n");
			proud.Write(data, 0, data.Length);
			proud.Flush();
			odpoved(cti);
		}

		private static void odpoved(StreamReader cti)
		{
			string radek = cti.ReadLine();
			if (radek == null || !radek.StartsWith("+OK"))
				throw new Exception("POP3 Server vrátil chybu : " + radek);
		}
	}
}
