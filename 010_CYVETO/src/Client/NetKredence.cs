/*
 * Sets up proxy access for the client's remoting calls over HTTP. OtestujProxy stores the server
 * URL and applies the optional skip-proxy setting. It then probes the server, and a 407 answer
 * that carries a Proxy-Authenticate header opens frmAutentizaceDoProxy, prefilled from a saved
 * login. PripojSeNaProxy builds a WebProxy from the system default proxy's host and port and
 * attaches credentials. It writes that proxy into the HTTP client channel by reflection and into
 * WebRequest.DefaultWebProxy, can save the login encrypted by CopyCipher, and then probes again.
 * All state is static and process-wide: the first registered remoting channel and the default web
 * proxy are shared by every caller.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Reflection;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using CYVETO.Sys;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;

namespace CYVETO.Client
{
	public class NetKredence
	{
		
		/// <summary>
		/// Server address last passed to OtestujProxy or set through URL; null until one of them
		/// runs.
		/// </summary>
		static string url = null;
		/// <summary>
		/// Separator between user name and password in the saved login string.
		/// </summary>
		static string rozdelovnik = "<<<<>>>>";

		/// <summary>
		/// Private constructor: every member is static, so the class is not instantiated.
		/// </summary>
		private NetKredence()
		{
		}

		public static string URL
		{
			get { return url; }
			set { url = value; }
		}

		/// <summary>
		/// Probes the server and reports whether the proxy let the call through. Only a 407
		/// proxy-authentication failure gives false; any other exception still returns true. With
		/// zobrazExce the error is shown in a message box, preferring the inner exception's
		/// message.
		/// </summary>
		private static bool jeToPruchozi(bool zobrazExce)
		{
			bool vysledek = true;

			try
			{
				zkusVytvoritObjektNaServeru();
			}
			catch (Exception e)
			{
				if (JeToChyba407(e)) vysledek = false;
				if (zobrazExce)
				{
					if (e.InnerException != null) e = e.InnerException;
					MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			return vysledek;
		}

		/// <summary>
		/// Makes one remote call through cServerGuid_Proxy; the result is discarded, and callers
		/// only inspect the exception it may raise.
		/// </summary>
		private static void zkusVytvoritObjektNaServeru()
		{
			string prihl = cServerGuid_Proxy.GetCurrentID();
		}

		/// <summary>
		/// Finds the HTTP client channel that remoting requests go through, registering a new
		/// HttpClientChannel first when none is registered. Only the first registered channel is
		/// examined. An HttpClientChannel is returned directly, an HttpChannel yields its private
		/// _clientChannel field through reflection, and any other type fails the cast.
		/// </summary>
		private static object getHttpClientChannel()
		{
			HttpClientChannel kanal = null;
			if (ChannelServices.RegisteredChannels.Length == 0) ChannelServices.RegisterChannel(new HttpClientChannel());
			if (ChannelServices.RegisteredChannels[0] is HttpClientChannel)
			{
				kanal = (HttpClientChannel) ChannelServices.RegisteredChannels[0];
			}
			else
			{
				HttpChannel httpChan = (HttpChannel) ChannelServices.RegisteredChannels[0];
				FieldInfo kanPole = typeof(HttpChannel).GetField("_clientChannel", BindingFlags.NonPublic | BindingFlags.Instance);
				kanal = (HttpClientChannel) kanPole.GetValue(httpChan);
			}
			return kanal;
		}

		/// <summary>
		/// Turns the proxy off for the remoting channel when the settings file under the
		/// application path has a skipProxy element whose text is "ano" in any letter case. A
		/// missing folder, file or element, or empty text, leaves the channel unchanged; a
		/// malformed XML file throws from Load.
		/// </summary>
		public static void SkipProxy()
		{
			string cestaKNastaveni = Enviroment.GetAppPath() + "\\_Nemazat_\\skipProxy.xml";
			bool nevyzadat = false;
			if (Directory.Exists(Path.GetDirectoryName(cestaKNastaveni)))
				if (File.Exists(cestaKNastaveni))
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(cestaKNastaveni);
					XmlNodeList vyberPrvku = doc.GetElementsByTagName("skipProxy");
					if (vyberPrvku.Count > 0)
						if (vyberPrvku[0].InnerText.Length > 0)
							nevyzadat = vyberPrvku[0].InnerText.ToLower() == "ano";
				}
			if (nevyzadat)
			{
				object kanal = getHttpClientChannel();
				if (kanal is HttpClientChannel)
					((HttpClientChannel) kanal).Properties["proxyName"] = null;
			}
		}

		/// <summary>
		/// Entry point for proxy setup; stores _url in the shared url field first. Errors from
		/// SkipProxy are shown to the user but do not stop the probe.
		/// </summary>
		public static void OtestujProxy(string _url)
		{
			url = _url;
			try
			{
				NetKredence.SkipProxy();
			}
			catch (Exception e)
			{
				AvMessageBox.Show(e.Message);
			}

			try
			{
				zkusVytvoritObjektNaServeru();
			}
			catch (Exception e)
			{
				// Takes the WebException from the exception itself or from its inner exception,
				// and the inner one wins when both qualify. Failures of any other kind are ignored
				// here.
				WebException vysledek = null;
				if (e is WebException) vysledek = (WebException) e;
				if (e.InnerException != null & e.InnerException is WebException) vysledek = (WebException) e.InnerException;
				if (vysledek != null)
				{
					// Only a 407 response with a Proxy-Authenticate header leads to the login
					// form; other web errors fall through silently.
					if (vysledek.Response is HttpWebResponse && ((HttpWebResponse) vysledek.Response).StatusCode == HttpStatusCode.ProxyAuthenticationRequired && vysledek.Response.Headers["Proxy-Authenticate"] != null)
					{
						frmAutentizaceDoProxy frmProxy = new frmAutentizaceDoProxy();
						// A saved login is split at the first separator into name and password;
						// null or a string without the separator leaves the form fields unset.
						string schovanyVstup = vratHesloZeSouboru();
						if (schovanyVstup != null)
							if (schovanyVstup.IndexOf(rozdelovnik) != -1)
							{
								frmProxy.Jmeno = schovanyVstup.Substring(0, schovanyVstup.IndexOf(rozdelovnik));
								frmProxy.Heslo = schovanyVstup.Substring(schovanyVstup.IndexOf(rozdelovnik) + rozdelovnik.Length);
							}
						// The dialog appears only when the form's automatic login with the
						// prefilled values returns false.
						if (!frmProxy.PrihlasAutomaticky()) frmProxy.ShowDialog();
					}
				}
			}
		}

		/// <summary>
		/// Ignores its argument and always connects with the current Windows user's default
		/// credentials, saving nothing.
		/// </summary>
		public static bool PripojSeNaProxy(bool defaultC)
		{
			return PripojSeNaProxy(null, null, false, true);
		}
		/// <summary>
		/// Connects with explicit credentials; ulozitHeslo decides whether the login is written to
		/// the encrypted file.
		/// </summary>
		public static bool PripojSeNaProxy(string jmeno, string heslo, bool ulozitHeslo)
		{
			return PripojSeNaProxy(jmeno, heslo, ulozitHeslo, false);
		}

		/// <summary>
		/// Core of the proxy login; jmeno must be non-null when defaultC is false. The result comes
		/// from jeToPruchozi, so false means the server still answered 407, while other errors
		/// surface only as a message box.
		/// </summary>
		public static bool PripojSeNaProxy(string jmeno, string heslo, bool ulozitHeslo, bool defaultC)
		{
			HttpClientChannel kanal = null;
			// Same channel lookup as getHttpClientChannel, kept typed as HttpClientChannel for the
			// reflection write below.
			if (ChannelServices.RegisteredChannels.Length == 0) ChannelServices.RegisterChannel(new HttpClientChannel());
			if (ChannelServices.RegisteredChannels[0] is HttpClientChannel)
			{
				kanal = (HttpClientChannel) ChannelServices.RegisteredChannels[0];
			}
			else
			{
				HttpChannel httpChan = (HttpChannel) ChannelServices.RegisteredChannels[0];
				FieldInfo kanPole = typeof(HttpChannel).GetField("_clientChannel", BindingFlags.NonPublic | BindingFlags.Instance);
				kanal = (HttpClientChannel) kanPole.GetValue(httpChan);
			}
			// GetField returns null when the runtime's channel has no such field, and the SetValue
			// below is then skipped.
			FieldInfo kanProp = typeof(HttpClientChannel).GetField("_proxyObject", BindingFlags.NonPublic | BindingFlags.Instance);

			//Create proxy object for a given uri and set it's properties
			IWebProxy proxyObject = new WebProxy(WebProxy.GetDefaultProxy().Address.Host, WebProxy.GetDefaultProxy().Address.Port);
			// defaultC uses the logged-in Windows identity; otherwise the given name and password
			// are used.
			if (defaultC)
			{
				proxyObject.Credentials = CredentialCache.DefaultCredentials;
			}
			else 
			{
				// A name with a backslash, for example "A\B", is split at the first backslash: "B"
				// is passed as the user-name argument of NetworkCredential and "A" as the domain
				// argument.
				if (jmeno.IndexOf("\\") == -1)
				{
					proxyObject.Credentials = new NetworkCredential(jmeno, heslo);
				}
				else
				{
					string uzivatel = jmeno.Substring(0, jmeno.IndexOf("\\"));
					string domena = jmeno.Substring(jmeno.IndexOf("\\") + 1);

					proxyObject.Credentials = new NetworkCredential(domena, heslo, uzivatel);
				}
			}

			//Add the proxy object to client channel (Mono's channel has no such field) and to the web service route's requests
			if (kanProp != null) kanProp.SetValue(kanal, proxyObject);
			WebRequest.DefaultWebProxy = proxyObject;
			// Saving happens after the proxy is applied but before the probe, so the login is
			// stored even if the probe then fails.
			if (ulozitHeslo) ulozHesloDoSouboru(jmeno + rozdelovnik + heslo);

			return jeToPruchozi(true);
		}

		/// <summary>
		/// The saved login lives in tempinf.log in the user's local application data folder.
		/// </summary>
		private static string getCestuKUlozeni()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\tempinf.log";
		}

		/// <summary>
		/// Encrypts the login with the "proxy" key set and overwrites the file, since
		/// FileMode.Create truncates it. Encryption or write errors are caught and discarded, and
		/// the stream is closed in every case.
		/// </summary>
		private static void ulozHesloDoSouboru(string coUlozit)
		{

			FileStream fileStream = new FileStream(getCestuKUlozeni(), FileMode.Create, FileAccess.Write);
			try
			{
				CopyCipher cc = new CopyCipher("proxy");
				string zasifrovano = cc.Encrypt(coUlozit);
				Byte[] barray = System.Text.Encoding.Default.GetBytes(zasifrovano);
				fileStream.Write(barray, 0, barray.Length);
			} catch (Exception e)
			{
				string mez = e.Message;
			}
			finally
			{
				fileStream.Close();
			}
		}

		/// <summary>
		/// Reads the whole file, decodes it with the system default encoding and decrypts it.
		/// Returns null when the file is absent or any step throws; an empty file yields an empty
		/// string.
		/// </summary>
		private static string vratHesloZeSouboru()
		{
			string vysledek = null;
			if (File.Exists(getCestuKUlozeni()))
			{
				FileStream fileStream = new FileStream(getCestuKUlozeni(), FileMode.Open, FileAccess.Read);
				try
				{
					CopyCipher cc = new CopyCipher("proxy");
					Byte[] barray = new Byte[fileStream.Length];
					fileStream.Read(barray, 0, barray.Length);
					vysledek = cc.Decrypt(System.Text.Encoding.Default.GetString(barray, 0, barray.Length));
				} catch (Exception e)
				{
					string mez = e.Message;
				}
				finally
				{
					fileStream.Close();
				}
			}

			return vysledek;
		}

		/// <summary>
		/// True only for a 407 response with a Proxy-Authenticate header, found on the exception or
		/// its inner exception; the inner WebException takes precedence when both are
		/// WebExceptions.
		/// </summary>
		public static bool JeToChyba407(Exception e)
		{
			bool vysledek = false;
			WebException vysl = null;
			if (e is WebException) vysl = (WebException) e;
			if (e.InnerException != null & e.InnerException is WebException) vysl = (WebException) e.InnerException;
			if (vysl != null)
			{
				if (vysl.Response is HttpWebResponse && ((HttpWebResponse) vysl.Response).StatusCode == HttpStatusCode.ProxyAuthenticationRequired && vysl.Response.Headers["Proxy-Authenticate"] != null)
				{
					vysledek = true;
				}
			}

			return vysledek;
		}
	}

	/// <summary>
	/// String cipher using TripleDES with a fixed key and IV chosen by name; its output is the
	/// Base64 of the ciphertext of the ASCII bytes.
	/// </summary>
	public class CopyCipher
	{
		/// <summary>
		/// ASCII encoding turns each non-ASCII character into '?', so such characters do not
		/// survive an Encrypt/Decrypt round trip.
		/// </summary>
		System.Text.ASCIIEncoding	asce = new System.Text.ASCIIEncoding();

		byte[] desKey;
		byte[] desIV;
		/// <summary>
		/// A 128-bit key size means two-key TripleDES, matching the 16-byte keys set in the
		/// constructor.
		/// </summary>
		int keySize = 128;

		/// <summary>
		/// jakyKlic selects the key and the 8-byte IV, either "sso" or "proxy"; any other value
		/// leaves both arrays null.
		/// </summary>
		public CopyCipher(string jakyKlic)
		{
			switch (jakyKlic)
			{
				case "sso":
					this.desKey	= asce.GetBytes("SSO_KEY_PLACEHLD");
					this.desIV	= asce.GetBytes("SSO_IV_8");
					break;
				case "proxy":
					this.desKey	= asce.GetBytes("PROXY_KEY_PLCHLD");
					this.desIV	= asce.GetBytes("PRX_IV_8");
					break;
				default:
					break;
			}
		
		}

		/// <summary>
		/// Null or empty input returns an empty string without encrypting. FlushFinalBlock adds
		/// padding, so n plaintext bytes become the next multiple of 8 above n before Base64: 5
		/// bytes give 8, and 8 give 16.
		/// </summary>
		public String Encrypt(String data)
		{
			if (data == null || data == "")
				return "";
			MemoryStream			ms = new MemoryStream();
			Byte[]					temp = asce.GetBytes(data);

			TripleDES				des		= new TripleDESCryptoServiceProvider();
			des.KeySize				= this.keySize;
			CryptoStream			cs		= new CryptoStream(ms, des.CreateEncryptor(desKey, desIV), CryptoStreamMode.Write);

			cs.Write(temp, 0, temp.Length);
			cs.FlushFinalBlock();

			// After the final block, ms.Position equals the ciphertext length, and the stream is
			// rewound to copy out exactly those bytes.
			Byte[]					ret		= new Byte[ms.Position];
			ms.Position						= 0;
			ms.Read(ret, 0, ret.Length);
			cs.Close();

			string vysledek = Convert.ToBase64String(ret, 0, ret.Length);
			return vysledek;
		}

		/// <summary>
		/// Inverse of Encrypt: null or empty input gives an empty string, and input that is not
		/// valid Base64 throws FormatException.
		/// </summary>
		public String Decrypt(String data)
		{
			if (data == null || data == "")
				return "";
			Byte[]					temp	= Convert.FromBase64String(data);

			MemoryStream			ms		= new MemoryStream(temp.Length);
			TripleDES				des		= new TripleDESCryptoServiceProvider();
			des.KeySize				= this.keySize;
			CryptoStream			cs		= new CryptoStream(ms, des.CreateDecryptor(desKey, desIV), CryptoStreamMode.Read);

			// The ciphertext is written into the memory stream and rewound before reading, because
			// the CryptoStream pulls from ms in Read mode.
			ms.Write(temp, 0, temp.Length);
			ms.Position				= 0;  

			// StreamReader decodes the plaintext with its default UTF-8, which reads the ASCII
			// bytes from Encrypt unchanged.
			string vysledek = new StreamReader(cs).ReadToEnd();  
			cs.Close();

			return	vysledek;	
		}
	}
}
