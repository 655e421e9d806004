using System;
using System.Data;
using System.Xml;
using System.Collections;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Net;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Asn1.X509;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Tsp;
using Org.BouncyCastle.Asn1.Cms;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Org.BouncyCastle.Utilities;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.CYVETOFramework.Security
{
	/// <summary>
	/// Helpers for hashing, XML signatures, CMS and PDF signing with timestamps, and symmetric
	/// encryption. Instances keep the hash objects and the last XML path between calls.
	/// </summary>
	public class Cryptography
	{
		/// <summary>
		/// Attribute type under which the TSA token is attached as an unsigned signer attribute.
		/// </summary>
		public static string ID_TIME_STAMP_TOKEN = "1.2.840.113549.1.9.16.2.14";

		public Cryptography()
		{ }

		#region Private fields

		/// <summary>
		/// These hash instances are shared by every call on this object and are not synchronized.
		/// </summary>
		private MD5 md5 = System.Security.Cryptography.MD5.Create();
		private SHA1 sha1 = new SHA1CryptoServiceProvider();
		string file = string.Empty;

		#endregion
		
		#region MD5

		/// <summary>
		/// Metoda spocita MD5 pro soubor a prevede vypocitany MD5 na string
		/// </summary>
		/// <param name="PathToFile">Cesta k souboru pro ktery se ma spocitat MD5</param>
		/// <returns>MD5 pro zadany soubor</returns>
		public string ComputeMD5ForFile(string PathToFile)
		{
			// Null when the file does not exist. VerifyMD5ForFile then matches only a null
			// MD5String.
			string r = null;
			if (File.Exists(PathToFile))
			{
				using (Stream reader = new FileStream(PathToFile, FileMode.Open))
				{
					// The whole file is held in memory, sized by the stream length at open.
					byte[] buffer = new byte[reader.Length];
					if(reader.Length<Int32.MaxValue)
						reader.Read(buffer, 0, (int)reader.Length); 
					byte[] hash = md5.ComputeHash(buffer);
					StringBuilder buuff = new StringBuilder();
					for (int i = 0; i < hash.Length; i++)
					{
						buuff.Append(hash[i].ToString("x2"));
					}
					r = buuff.ToString();
				}
			}
			return r;
		}

		/// <summary>
		/// Metoda overi jestli MD5 souboru odpovida MD5 predanemu ve stringu
		/// </summary>
		/// <param name="MD5String">MD5 string pro porovnani s MD5 souboru file</param>
		/// <param name="PathToFile">Cesta k souboru pro ktery se ma ziskat MD5</param>
		/// <returns>true pokud se MD5 souboru file rovna MD5 predanemu v MD5 sting ve formatu: 0cfd45a2b0aad64aff51bacf0950c70d</returns>
		public bool VerifyMD5ForFile(string MD5String, string PathToFile)
		{
			bool verified = false;
			string result = ComputeMD5ForFile(PathToFile);
			StringComparer comparer = StringComparer.OrdinalIgnoreCase;
			if (0 == comparer.Compare(result, MD5String))
			{
				verified = true;
			}
			return verified;
		}

		/// <summary>
		/// Metoda overi jestli MD5 retezce odpovida MD5 predanemu ve stringu
		/// </summary>
		/// <param name="MD5String">MD5 string pro porovnani</param>
		/// <param name="StringToHash">Retezec pro ktery se ma ziskat MD5</param>
		/// <returns>true pokud se MD5 retezce rovna predanemu MD5</returns>
		public bool VerifyMD5ForString(string MD5String, string StringToHash)
		{
			bool verified = false;
			string result = ComputeMD5ForString(StringToHash);
			StringComparer comparer = StringComparer.OrdinalIgnoreCase;
			if (0 == comparer.Compare(result, MD5String))
			{
				verified = true;
			}
			return verified;
		}

		/// <summary>
		/// Metoda spocita MD5 pro retezec (UTF8) a vrati ho jako hexadecimalni string velkymi pismeny
		/// </summary>
		/// <param name="StringToHash">Retezec pro ktery se ma spocitat MD5</param>
		/// <returns>MD5 pro zadany retezec</returns>
		public string ComputeMD5ForString(string StringToHash)
		{
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(StringToHash));
			StringBuilder buuff = new StringBuilder();
			for (int i = 0; i < hash.Length; i++)
			{
				buuff.Append(hash[i].ToString("x2"));
			}
			// Uppercase here, lowercase from ComputeMD5ForFile. The Verify methods compare
			// case-insensitively, so both forms match.
			return buuff.ToString().ToUpper();
		}

		#endregion

		#region SHA1

		/// <summary>
		/// Metoda spocita SHA1 pro retezec (UTF8) a vrati ho v kodovani Base64
		/// </summary>
		/// <param name="StringToHash">Retezec pro ktery se ma spocitat SHA1</param>
		/// <returns>SHA1 pro zadany retezec</returns>
		public string ComputeSHA1ForString(string StringToHash)
		{
			return Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes(StringToHash)));
		}

		/// <summary>
		/// Metoda overi jestli SHA1 retezce odpovida SHA1 predanemu ve stringu
		/// </summary>
		/// <param name="SHA1String">SHA1 string pro porovnani</param>
		/// <param name="StringToHash">Retezec pro ktery se ma ziskat SHA1</param>
		/// <returns>true pokud se SHA1 retezce rovna predanemu SHA1</returns>
		public bool VerifySHA1ForString(string SHA1String, string StringToHash)
		{
			bool verified = false;
			string result = ComputeSHA1ForString(StringToHash);
			StringComparer comparer = StringComparer.OrdinalIgnoreCase;
			if (0 == comparer.Compare(result, SHA1String))
			{
				verified = true;
			}
			return verified;
		}

		#endregion

		#region XmlSignature

		/// <summary>
		/// Metoda elektronicky podepise zadany xml dokument zadany cestou.
		/// </summary>
		/// <param name="XmlFileToSign">path to xml document</param>
		public void SignXmlDocumentWithRSA(System.Xml.XmlDocument XmlFileToSign)
		{
			// Clears a path left by an earlier file-based call, so an in-memory document is not
			// saved as that file's ".signed" copy.
			file = string.Empty;
			signXmlDocumentWithRSA(XmlFileToSign);
		}

		/// <summary>
		/// Metoda elektronicky podepise zadany xml dokument zadany cestou.
		/// </summary>
		/// <param name="FileToSign">path to xml document</param>
		public void SignXmlDocumentWithRSA(string FileToSign)
		{
			// read and load the xml file to sign
			System.Xml.XmlDocument doc = new XmlDocument();
			// Whitespace is part of the signed content. Loading without it, here or in
			// VerifySignedXmlWithRSA, changes the digest and verification fails.
			doc.PreserveWhitespace = true;
			doc.Load(FileToSign);

			// Read by signXmlDocumentWithRSA to write the result next to the input, e.g. "a.xml"
			// to "a.xml.signed". The input file itself is not changed.
			file = FileToSign;

			signXmlDocumentWithRSA(doc);
		}

		/// <summary>
		/// Metoda elektronicky podepise zadany xml dokument.
		/// </summary>
		/// <param name="XmlFileToSign">xml dokument, ktery se ma podepsat</param>
		private void signXmlDocumentWithRSA(System.Xml.XmlDocument XmlFileToSign)
		{

			CspParameters cspParams = new CspParameters();
			// Named key container: the key is created on first use and reused afterwards.
			// Verification opens the same container name, so a signature verifies only where that
			// container holds the same key.
			cspParams.KeyContainerName = "XML_DSIG_RSA_KEY";
			RSACryptoServiceProvider rsaKey = new RSACryptoServiceProvider(cspParams);

			/*Sign the retrieved XML document and replace the original document*/
			signXmlFile(XmlFileToSign, rsaKey);

			if (!String.IsNullOrEmpty(file))
				XmlFileToSign.Save(file + ".signed");
		}

		/// <summary>
		/// Metoda signing the xml file
		/// </summary>
		/// <param name="document">The XmlDocument signed</param>
		/// <param name="key">signature key</param>
		private void signXmlFile(System.Xml.XmlDocument document, RSA key)
		{
			// Create a SignedXml object.
			SignedXml signedXml = new SignedXml(document);

			// Add the key to the SignedXml document.
			signedXml.SigningKey = key;

			// Create a reference to be signed
			System.Security.Cryptography.Xml.Reference reference = new System.Security.Cryptography.Xml.Reference();
			// An empty URI references the whole document. The enveloped transform removes the
			// Signature element from the digest, which is why it can be appended inside the signed
			// document.
			reference.Uri = String.Empty;

			// Add an enveloped transformation to the reference.
			XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
			reference.AddTransform(env);
			signedXml.AddReference(reference);

			// Compute the signature.
			signedXml.ComputeSignature();

			// Get the XML representation of the signature and save
			// it to an XmlElement object.
			XmlElement xmlDigitalSignature = signedXml.GetXml();

			// Add the signature to the document.
			document.DocumentElement.AppendChild(document.ImportNode(xmlDigitalSignature, true));
		}
		private bool verifyXmlFile(XmlDocument document, RSA key)
		{
			bool verified = true;
			// Create a new SignedXml object and pass it
			// the XML document class.
			SignedXml signedXml = new SignedXml(document);

			// Find the "Signature" node and create a new
			// XmlNodeList object.
			XmlNodeList nodeList = document.GetElementsByTagName("Signature");
			// Only the first element named "Signature" is checked. A document without one is
			// reported as not verified.
			if (nodeList.Count == 0)
			{
				// kdyz nenajdu signature, tak mi neverifikuj dokument
				verified = false;
			}
			else
			{
				// Load the signature node.
				signedXml.LoadXml((XmlElement)nodeList[0]);

				// Check the signature and return the result.
				verified = signedXml.CheckSignature(key);
			}
			return verified;
		}

		/// <summary>
		/// Metoda overi elektronicky podepsany xml dokument.
		/// </summary>
		/// <param name="PathXmlDocument">The XML document containing the XML signature</param>
		/// <returns>True if the signature verifies false if it does not</returns>
		public bool VerifySignedXmlWithRSA(string PathXmlDocument)
		{
			// read and load the xml file to sign
			System.Xml.XmlDocument doc = new XmlDocument();
			doc.PreserveWhitespace = true;
			doc.Load(PathXmlDocument);

			return VerifySignedXmlWithRSA(doc);

		}
		#endregion

		#region Signing and stamping
		/// <summary>
		/// Sign data with LIQ, SZR or spec.cert. for specific format.
		/// </summary>
		/// <param name="DataIn">Input data</param>
		/// <param name="SessionId">Session ID</param>
		/// <param name="RazitVzdy">Force time stamp request</param>
		/// <returns>SignedData object.</returns>
		public SignedData SignData(byte[] DataIn, string SessionId, bool RazitVzdy)
		{
			return SignData(null, DataIn, SessionId, RazitVzdy);
		}

		/// <summary>
		/// Sign data with LIQ, SZR or spec.cert. for specific format.
		/// </summary>
		/// <param name="Path">Path to input file</param>
		/// <param name="DataIn">Input data</param>
		/// <param name="SessionId">Session ID</param>
		/// <param name="RazitVzdy">Force time stamp request</param>
		/// <returns>SignedData object.</returns>
		public SignedData SignData(string Path, byte[] DataIn, string SessionId, bool RazitVzdy)
		{
			return SignData(Path, string.Empty, DataIn, SessionId, RazitVzdy);
		}

		/// <summary>
		/// Sign data with LIQ, SZR or spec.cert. for specific format.
		/// </summary>
		/// <param name="Path">Path to input file</param>
		/// <param name="OriginalName">Original file name</param>
		/// <param name="DataIn">Input data</param>
		/// <param name="SessionId">Session ID</param>
		/// <param name="RazitVzdy">Force time stamp request</param>
		/// <returns>SignedData object.</returns>
		public SignedData SignData(string Path, string OriginalName, byte[] DataIn, string SessionId, bool RazitVzdy)
		{
			bool TimeStamp = false;
			string BaseDir = cParametry.DejHodnotu("dirElektronickaZnackaVypravna", (DBGuid)SessionId);
			string Reason = cParametry.DejHodnotu("elektronickyPodpisReasonVypravna", (DBGuid)SessionId);
			string Location = cParametry.DejHodnotu("elektronickyPodpisCountryLocationVypravna", (DBGuid)SessionId);
			// These statics are read later by _HelperSignAndStampMessage, so they must be assigned
			// before any signing. They keep the last call's values until overwritten.
			StaticHelpers.TimeStampUrl = cParametry.DejHodnotu("adresaProCasoveRazitkoVypravna", (DBGuid)SessionId);
			StaticHelpers.Password = cParametry.DejHodnotu("hesloProCasoveRazitkoVypravna", (DBGuid)SessionId);
			StaticHelpers.User = cParametry.DejHodnotu("loginProCasoveRazitkoVypravna", (DBGuid)SessionId);
			if (RazitVzdy)
			{
				TimeStamp = true;
			}
			else
			{
				// Boolean.Parse accepts only "True" or "False", in any case. Any other stored
				// value throws before any file work.
				TimeStamp = Boolean.Parse(cParametry.DejHodnotu("chckVyzadovatCasoveRazitkoVypravna", (DBGuid)SessionId));
			}

			// Checked before the temporary file is created.
			if (String.IsNullOrEmpty(StaticHelpers.TimeStampUrl) && TimeStamp)
				throw new System.Exception("Nelze získat parametr adresy pro časové razítko.");

			DateTime Received = DateTime.MinValue;
			DateTime StampedAt = DateTime.MinValue;

			SignedData ret = new SignedData();
			ret.Format = SignedDataFormat.PdfData;
			if (TimeStamp)
			{
				ret.StampRequestSent = DateTime.Now;
			}
			else
			{
				ret.StampRequestSent = DateTime.MinValue;
			}

			#region Determine the type of the file: PDF, WORD, ...
			PdfReader pr;
			int v;
			try
			{
				pr = new PdfReader(DataIn);
				v = pr.PdfVersion;
			}
			catch
			{
				// Reached when iText cannot parse the data as a PDF. The extension match is
				// case-sensitive, so ".DOC" becomes Other. A null Path, as passed by the
				// three-argument overload, gives a null extension and also ends in Other.
				switch (System.IO.Path.GetExtension(Path))
				{
					case ".doc":
					case ".docx":
						ret.Format = SignedDataFormat.Word;
						break;
					case ".rtf":
						ret.Format = SignedDataFormat.Rtf;
						break;
					case ".tif":
						ret.Format = SignedDataFormat.Tif;
						break;
					default:
						ret.Format = SignedDataFormat.Other;
						break;
				}
			}
			#endregion

			#region Copy the file to a temporary location
			// A new GUID gives a unique name, and CreateNew throws rather than overwrite an
			// existing file.
			string filename = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache), Guid.NewGuid().ToString());
			try
			{
				using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.CreateNew, System.IO.FileAccess.ReadWrite))
				{
					fs.Write(DataIn, 0, DataIn.Length);
					fs.Flush();
					fs.Close();
				}
			}
			catch (Exception ex)
			{
				// Only the message is kept; the original exception type and stack are dropped.
				throw new OnlyMessageBoxException(ex.Message);
			}
			#endregion

			try
			{
			// prvni se vola konverze do PDF, nasledne se testuje definitivni format vystupu na elektronickou znacku a casove razitko (viz dale).
			if (ret.Format == SignedDataFormat.PdfData || ret.Format == SignedDataFormat.Word || ret.Format == SignedDataFormat.Rtf || ret.Format == SignedDataFormat.Tif)
			{
				byte[] bIn = null;
				Uri url;
				ConvertMulti.TimeStampInfo timestampserverconfig;
				ConvertMulti.ZeroByteInfo zeroByteInfo = ConvertMulti.ZeroByteInfo.PZB_OK | ConvertMulti.ZeroByteInfo.PZB_INVALID_PDF;
				#region retrieve TimeStamp info
				string adresa = cParametry.DejHodnotu("adresaProCasoveRazitkoVypravna", (DBGuid)SessionId);
				timestampserverconfig = new ConvertMulti.TimeStampInfo();
				if (!String.IsNullOrEmpty(adresa))
				{
					url = new Uri(adresa);
					// Uri.Scheme is lowercase, so an "HTTPS" address also sets https. When the
					// address has no port, Port is the scheme default, e.g. 443 for https.
					if (url.Scheme.Equals("https"))
					{
						timestampserverconfig.https = true;
					}
					else
					{
						timestampserverconfig.https = false;
					}
					timestampserverconfig.port = url.Port;
					timestampserverconfig.path = url.PathAndQuery;
					timestampserverconfig.server = url.Host;
				}
				timestampserverconfig.policy = cParametry.DejHodnotu("politikaProCasoveRazitkoVypravna", (DBGuid)SessionId);
				timestampserverconfig.password = cParametry.DejHodnotu(true, "hesloProCasoveRazitkoVypravna", (DBGuid)SessionId);
				timestampserverconfig.name = cParametry.DejHodnotu("loginProCasoveRazitkoVypravna", (DBGuid)SessionId);
				#endregion


				bool isconvprop = false, wassigned = false, wasstamped = false;
				// receivedDate is not passed to ConvertToPdf, so StampReceived below holds the
				// time before conversion started.
				DateTime receivedDate = DateTime.Now, stampedDate = DateTime.Now;
				bool success = ConvertMulti.ConvertToPdf(Path, OriginalName, cParametry.DejHodnotu("dirElektronickaZnackaVypravna", (DBGuid)SessionId), TimeStamp, timestampserverconfig, true, DataIn, ref zeroByteInfo, ref bIn, ref isconvprop, ref wassigned, ref wasstamped, ref stampedDate);
				// A successful conversion turns Word, RTF or TIF input into PDF output.
				if (isconvprop) { ret.Format = SignedDataFormat.PdfData; }
				ret.Buffer = bIn;
				ret.WasSigned = wassigned;
				if (wasstamped)
				{
					ret.StampReceived = receivedDate;
					ret.StampObtained = stampedDate;
				}
				else
				{
					ret.StampReceived = DateTime.MinValue;
					ret.StampObtained = DateTime.MinValue;
				}

			}
			// Only Other reaches this branch; the branch above never sets Other.
			if (ret.Format == SignedDataFormat.Other)
			{
				try
				{
					ret.Buffer = Sign_LIQOther(DataIn, TimeStamp, BaseDir, SessionId, ref StampedAt, ref Received);
					ret.StampReceived = StampedAt;
					ret.StampObtained = Received;
				}
				catch (Exception ex)
				{
					throw new OnlyMessageBoxException(ex.Message);
				}
			}
			return ret;
			}
			finally
			{
				// Runs on success and on every exception thrown inside the try.
				File.Delete(filename);
			}
		}
		/// <summary>
		/// Function returns byte array of signed file and selected certificate. This function is for general format.
		/// </summary>
		/// <param name="bytesToSign">File content</param>
		/// <param name="TimeStamp">Using of timestamp</param>
		/// <param name="BaseDir">Certificate base directory</param>
		/// <param name="SessionId">Session ID</param>
		/// <param name="StampedAt">Date and Time of creating timestamp</param>
		/// <param name="Received">Date and Time of receiving timestamp</param>
		///	<returns>Output data, bytes</returns>
		public byte[] Sign_LIQOther(byte[] bytesToSign, bool TimeStamp, string BaseDir, string SessionId, ref DateTime StampedAt, ref DateTime Received)
		{
			byte[] res = null;

			X509Certificate2 cert = null;
			// Shows a modal dialog. When nothing is chosen, cert stays null and the method returns
			// null without signing.
			GetCertificateFromStore(BaseDir, ref cert);
			
			// Get certificate from store
			if (cert != null)
			{
				#region Timestamped stamp signature
				if (TimeStamp)
				{ 
					X509CertificateParser cp = new X509CertificateParser();
					Org.BouncyCastle.X509.X509Certificate[] chain = new Org.BouncyCastle.X509.X509Certificate[] { cp.ReadCertificate(cert.RawData) };
					try
					{
						// detached = true here as well, so the output never contains bytesToSign.
						res = _HelperSignAndStampMessage(bytesToSign, cert, true, ref StampedAt, ref Received);
					}
					catch (TimeoutException)
					{
						throw new System.Exception("Chyba - vypršel požadavek na autoritu elektronického razítka.");
					}
				}
				else
				{
					System.Security.Cryptography.Pkcs.ContentInfo contentInfo = new System.Security.Cryptography.Pkcs.ContentInfo(bytesToSign);
					// Detached: the result holds only the signature, and the signed bytes must be
					// kept separately.
					SignedCms signedCms = new SignedCms(contentInfo, true);
					CmsSigner cmsSigner = new CmsSigner(cert);
					cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;
					signedCms.ComputeSignature(cmsSigner, false);
					res = signedCms.Encode();
				}
				#endregion
			}

			return res;
		}
		/// <summary>
		/// Opens the certificate dialog and takes the first selected certificate. certificate is
		/// always reset to null first, so callers may test it instead of the result. Returns false
		/// when nothing was selected.
		/// </summary>
		public bool GetCertificateFromStore(string baseDir, ref X509Certificate2 certificate)
		{
			bool lResult = true;

			certificate = null;
			X509Certificate2 lCertificate2 = null;
			CertificateStoreForm certForm = new CertificateStoreForm();
			certForm.BaseDirectory = baseDir;
			certForm.ShowDialog();
			X509Certificate2[] certs = certForm.SelectedCertificates;

			if (certs != null)
			{
				if (certs.Length > 0)
				{
					lCertificate2 = certs[0];
					certificate = lCertificate2;
				}
				else
				{
					lResult = false;
				}
			}
			else
			{
				lResult = false;
			}

			return lResult;
		}

		/// <summary>
		/// Metoda podepise PDF dokument certifikatem, ktery se vybere pri volani
		/// </summary>
		/// <param name="BaseDir">Adresar s certifikaty</param>
		/// <param name="bytesToSign">Data k podpisu</param>
		/// <param name="timeStamp">Pouzijeme timestamp</param>
		/// <param name="Reason">Duvod podpisu, zobrazi se v PDF</param>
		/// <param name="Location">Misto podpisu, zobrazi se v PDF</param>
		/// <param name="SessionId">Identifikace session</param>
		/// <returns>Verze souboru obsahujici podpis - odpovidajici data</returns>
		public byte[] Sign_LIQProgrammer(byte[] bytesToSign, bool timeStamp, string Reason, string Location, string BaseDir, string SessionId, ref DateTime StampedAt, ref DateTime Received)
		{
			byte[] ret = null;
			string BaseDirLocal = BaseDir;
			X509Certificate2 cert = null;
			GetCertificateFromStore(BaseDir, ref cert);
			
			if (cert != null)
			{
				#region timestamped PDF signature
				if (timeStamp)
				{
					X509CertificateParser cp = new X509CertificateParser();
					Org.BouncyCastle.X509.X509Certificate[] chain = new Org.BouncyCastle.X509.X509Certificate[] { cp.ReadCertificate(cert.RawData) };
					try
					{
						ret = _pdfHelperSignHashed(bytesToSign, true, Reason, Location, chain, cert, false, ref StampedAt, ref Received);
					}
					catch (TimeoutException)
					{
						throw new System.Exception("Chyba - vypršel požadavek na autoritu elektronického razítka.");
					}
				}
				else
				{
					X509CertificateParser cp = new X509CertificateParser();
					Org.BouncyCastle.X509.X509Certificate[] chain = new Org.BouncyCastle.X509.X509Certificate[] { cp.ReadCertificate(cert.RawData) };
					ret = _pdfHelperSignHashed(bytesToSign, false, Reason, Location, chain, cert, false, ref StampedAt, ref Received);
				}
				#endregion
			}
			else
			{
				// Unlike Sign_LIQOther, a missing selection is an error here.
				throw new OnlyMessageBoxException("Nebyl vybrán žádný certifikát, dokument nelze elektronicky podepsat.");
			}
			return ret;
		}

		private static byte[] _HelperSignAndStampMessage(byte[] dataToSign, X509Certificate2 certificate, bool detached, ref DateTime StampedAt, ref DateTime Received)
		{
			#region Sign data
			System.Security.Cryptography.Pkcs.ContentInfo contentInfo = new System.Security.Cryptography.Pkcs.ContentInfo(dataToSign);
			SignedCms signedCms = new SignedCms(contentInfo, detached);

			CmsSigner cmsSigner = new CmsSigner(certificate);
			// Only the signer certificate is embedded, with no intermediate chain.
			cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;
			// silent = false lets the key provider show a PIN or consent prompt.
			signedCms.ComputeSignature(cmsSigner, false);

			byte[] signature = signedCms.Encode();
			CmsSignedData signedCmsData = new CmsSignedData(signature);
			System.Collections.Generic.List<SignerInformation> tokenArray = new System.Collections.Generic.List<SignerInformation>();
			#endregion
			#region Timestamp the signature
			// One TSA round trip per signer. The single CmsSigner above yields exactly one.
			foreach (SignerInformation signerInfo in signedCmsData.GetSignerInfos().GetSigners())
			{
				byte[] signatureVal = signerInfo.GetSignature();

				HashAlgorithm hashAlgorithm = new SHA1CryptoServiceProvider();
				// The timestamp imprint is the SHA-1 of the signature value, not of the data, so
				// the token is bound to this particular signature.
				byte[] sha1fhash = hashAlgorithm.ComputeHash(signatureVal);

				TimeStampRequestGenerator requestGenerator = new TimeStampRequestGenerator();
				// Asks the TSA to include its certificate in the token.
				requestGenerator.SetCertReq(true);
				requestGenerator.SetReqPolicy("1.3.6.1.4.1.601.10.3.1");
				// The nonce comes from the current tick count. Validate below checks that the
				// response echoes it and the imprint.
				BigInteger nonce = BigInteger.ValueOf(DateTime.Now.Ticks);
				TimeStampRequest request = requestGenerator.Generate(X509ObjectIdentifiers.IdSha1.Id, sha1fhash, nonce);
				byte[] reqData = request.GetEncoded();

				HttpWebRequest tsaRequest = (HttpWebRequest)WebRequest.Create(StaticHelpers.TimeStampUrl);
				tsaRequest.Method = "POST";
				tsaRequest.ContentType = "application/timestamp-query";
				// The Basic credentials are built as "user:password" in ASCII from the statics
				// assigned in SignData, so those must be set before this method runs.
				tsaRequest.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(StaticHelpers.User + ":" + StaticHelpers.Password)));
				// ContentLength must equal the number of bytes written below, or the request
				// fails.
				tsaRequest.ContentLength = reqData.Length;

				using (Stream postStream = tsaRequest.GetRequestStream())
				{
					postStream.Write(reqData, 0, reqData.Length);
					postStream.Close();
				}

				HttpWebResponse tsaResponse = (HttpWebResponse)tsaRequest.GetResponse();
				if (tsaResponse != null)
				{
					TimeStampResponse tsResponse = null;
					using (Stream stream = new System.IO.BufferedStream(tsaResponse.GetResponseStream()))
					{
						tsResponse = new TimeStampResponse(stream);
						stream.Close();
					}
					// Received is the local time after the response is parsed. StampedAt below is
					// the TSA's own GenTime, so the two can differ.
					Received = DateTime.Now;
					// Validate the response against the request.
					if (tsResponse != null)
					{
						// Validate throws if the response does not match the request or reports a
						// failure, and the token is then never attached.
						tsResponse.Validate(request);
					}
					TimeStampToken tsToken = tsResponse.TimeStampToken;
					
					System.Collections.Generic.Dictionary<DerObjectIdentifier, object> eTable = new System.Collections.Generic.Dictionary<DerObjectIdentifier, object>();

					// The token's DER encoding becomes the single value of the attribute set.
					Asn1Object attr = new Asn1InputStream(tsToken.GetEncoded()).ReadObject();
					DerSet dsTimeStampToken = new DerSet(attr);
					StampedAt = tsToken.TimeStampInfo.GenTime;

					Org.BouncyCastle.Asn1.Cms.Attribute unsignedAttr =
						new Org.BouncyCastle.Asn1.Cms.Attribute(new DerObjectIdentifier(ID_TIME_STAMP_TOKEN),
																dsTimeStampToken);
					eTable.Add(new DerObjectIdentifier(ID_TIME_STAMP_TOKEN), unsignedAttr);

					Org.BouncyCastle.Asn1.Cms.AttributeTable unsignedAttrs = new Org.BouncyCastle.Asn1.Cms.AttributeTable(eTable);
					// ReplaceUnsignedAttributes discards any unsigned attributes the signer
					// already had, leaving only the timestamp token.
					tokenArray.Add((Org.BouncyCastle.Cms.SignerInformation.ReplaceUnsignedAttributes(signerInfo, unsignedAttrs)));
				}
			}

			SignerInformationStore infoStore = new SignerInformationStore(tokenArray);
			// Keeps the original content and certificates and swaps only the signer infos for the
			// stamped ones.
			CmsSignedData newCmsData = CmsSignedData.ReplaceSigners(signedCmsData, infoStore);
			byte[] newdata = newCmsData.GetEncoded();
			#endregion
			return newdata;
		}
		/// <summary>
		/// Metoda podepise PDF dokument, volitelne s casovym razitkem
		/// </summary>
		/// <param name="bytesIn">Vstupni soubor v poli bytu</param>
		/// <param name="timestamp">Jestli se ma pouzit casove razitko</param>
		/// <param name="reason">text duvodu podepsani</param>
		/// <param name="location">text mista podpisu</param>
		/// <param name="chain">certifikatovy retezec (certifikaty signatury a nasledne autority, ktere daly k dispozici dany certifikat)</param>
		/// <param name="certificate">certifikat</param>
		/// <param name="detached">Jestli chceme obsah a signaturu v jednom souboru (true) nebo v zvlast(false)</param>
		/// <returns>byte[]</returns>
		private static byte[] _pdfHelperSignHashed(byte[] bytesIn, bool timestamp, string reason, string location, Org.BouncyCastle.X509.X509Certificate[] chain, X509Certificate2 certificate, bool detached, ref DateTime StampedAt, ref DateTime Received)
		{
			byte[] ret = null;
			#region timestamped stamp signature
			if (timestamp)
			{
				using (MemoryStream outputStream = new MemoryStream())
				{
					#region Sign data
					PdfReader pr = new PdfReader(bytesIn);
					// '4' is the PDF version character written into the output header.
					PdfStamper signer = PdfStamper.CreateSignature(pr, outputStream, '4');
					PdfSignatureAppearance appearance = signer.SignatureAppearance;

					// This filter and sub-filter pair means Contents holds a CMS whose content is
					// the SHA-1 digest of the signed byte ranges. Changing the digest step below
					// requires changing this pair too.
					PdfSignature dic = new PdfSignature(PdfName.AdobePpkms, PdfName.AdbePkcs7Sha1);
					dic.Date = new PdfDate(appearance.SignDate);
					// chain[0] must be the signing certificate, because its CN becomes the signer
					// name stored in the PDF.
					dic.Name = PdfPkcs7.GetSubjectFields(chain[0]).GetField("CN");
					dic.Reason = reason;
					dic.Location = location;
					// No private key is given to iText. The CMS is produced separately with the
					// certificate's own key and inserted on Close.
					appearance.SetCrypto(null, chain, null, null);
					appearance.CryptoDictionary = dic;
					int pageForSignature = 1;
					// Multi-page documents get the signature field on the last page, single-page
					// ones on page 1.
					if (pr.NumberOfPages > 1)
					{
						pageForSignature = pr.NumberOfPages;
					}
					// The rectangle is in PDF user-space units from the lower-left corner. The
					// untimestamped branch uses a different position.
					appearance.SetVisibleSignature(new iTextSharp.text.Rectangle(50, 50, 150, 100), pageForSignature, null);
					appearance.Reason = reason;
					appearance.Location = location;

					int signersize = 6000;
					System.util.NullValueDictionary<PdfName, int> exc = new System.util.NullValueDictionary<PdfName, int>();
					// The signature is written as a hex string, so each byte takes two characters
					// plus the two angle brackets. 6000 bytes reserve 6000 * 2 + 2 = 12002
					// characters in the Contents placeholder. The encoded CMS must not be longer
					// than signersize bytes, or the Array.Copy below throws.
					exc[PdfName.Contents] = signersize * 2 + 2;
					appearance.PreClose(exc);
					#endregion
					#region Retrieve hash
					//message digest is a 20 bytes in DER encoding
					// This hash is based of a signature of the whole file. 
					SHA1 sha1 = System.Security.Cryptography.SHA1.Create();
					// RangeStream yields the document bytes outside the reserved Contents
					// placeholder, which are exactly the bytes the signature covers. It is only
					// available after PreClose.
					System.IO.Stream s = appearance.RangeStream;
					int read = 0;
					byte[] buff = new byte[8192];
					while ((read = s.Read(buff, 0, 8192)) > 0)
					{
						sha1.TransformBlock(buff, 0, read, buff, 0);

					}
					// The zero-length final block completes the digest; sha1.Hash is valid only
					// after this call.
					sha1.TransformFinalBlock(buff, 0, 0);
					#endregion
					#region Compute signature from Hash
					// The 20-byte SHA-1 of the byte ranges becomes the CMS content, as the
					// adbe.pkcs7.sha1 sub-filter set above expects. The returned array is the
					// encoded, time-stamped CMS, not a hash.
					byte[] hash = _HelperSignAndStampMessage(sha1.Hash, certificate, detached, ref StampedAt, ref Received);
					#endregion
					#region Close PDF
					// Fixed-size buffer; the bytes after the encoded CMS stay zero, so the written
					// value has the length reserved by PreClose.
					byte[] signature = new byte[signersize];
					PdfDictionary outputDic = new PdfDictionary();
					System.Array.Copy(hash, 0, signature, 0, hash.Length);
					outputDic.Put(PdfName.Contents, new PdfString(signature).SetHexWriting(true));
					appearance.Close(outputDic);
					#endregion
					// return PDF signed
					ret = outputStream.ToArray();
				}
			}
			#endregion
			#region not timestamped stamp signature
			else
			{
				#region Sign PDF
				using (MemoryStream outputStream = new MemoryStream())
				{
					int signersize = 6000;
					#region Sign data
					PdfReader pr = new PdfReader(bytesIn);
					PdfStamper signer = PdfStamper.CreateSignature(pr, outputStream, '4');
					PdfSignatureAppearance appearance = signer.SignatureAppearance;

					PdfSignature dic = new PdfSignature(PdfName.AdobePpkms, PdfName.AdbePkcs7Sha1);
					dic.Date = new PdfDate(appearance.SignDate);
					dic.Name = PdfPkcs7.GetSubjectFields(chain[0]).GetField("CN");
					dic.Reason = reason;
					dic.Location = location;
					appearance.SetCrypto(null, chain, null, null);
					appearance.CryptoDictionary = dic;
					int pageForSignature = 1;
					if (pr.NumberOfPages > 1)
					{
						pageForSignature = pr.NumberOfPages;
					}
					appearance.SetVisibleSignature(new iTextSharp.text.Rectangle(100, 100, 200, 150), pageForSignature, null);
					appearance.Reason = reason;
					appearance.Location = location;
					System.util.NullValueDictionary<PdfName, int> exc = new System.util.NullValueDictionary<PdfName, int>();
					exc[PdfName.Contents] = signersize * 2 + 2; // because of capacity has to be double of real size + 2
					appearance.PreClose(exc);
					#endregion
					#region Retrieve hash
					//message digest is a 20 bytes in DER encoding
					// This hash is based of a signature of the whole file. 
					SHA1 sha1 = System.Security.Cryptography.SHA1.Create();
					System.IO.Stream s = appearance.RangeStream;
					int read = 0;
					byte[] buff = new byte[8192];
					while ((read = s.Read(buff, 0, 8192)) > 0)
					{
						sha1.TransformBlock(buff, 0, read, buff, 0);
					}
					sha1.TransformFinalBlock(buff, 0, 0);
					#endregion
					#region Compute signature from Hash
					System.Security.Cryptography.Pkcs.ContentInfo ci = new System.Security.Cryptography.Pkcs.ContentInfo(sha1.Hash);

					SignedCms sc = new SignedCms(ci, false);

					CmsSigner cmsSigner = new CmsSigner(certificate);
					cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;

					sc.ComputeSignature(cmsSigner, false);
					byte[] signature = sc.Encode();
					#endregion
					#region Close PDF
					byte[] output = new byte[signersize];
					PdfDictionary outputDic = new PdfDictionary();
					System.Array.Copy(signature, 0, output, 0, signature.Length);
					outputDic.Put(PdfName.Contents, new PdfString(output).SetHexWriting(true));
					appearance.Close(outputDic);
					#endregion
					// return PDF signed
					ret = outputStream.ToArray();
				}
				#endregion
			}
			#endregion

			return ret;
		}
		#endregion

		#region Rijndael

		/// <summary>
		/// Metoda zasifruje data pomoci algoritmu Rijndael
		/// </summary>
		/// <param name="toEncrypt">text k zasifrovani</param>
		/// <param name="key">klic k zasifrovani</param>
		/// <returns>zasifrovany text</returns>
		public string EncryptRijndael(string toEncrypt, string key)
		{
			byte[] keyBytes = Encoding.UTF8.GetBytes(key);
			byte[] toEncryptbytes = Encoding.UTF8.GetBytes(toEncrypt);

			byte[] Salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
			PasswordDeriveBytes rfc = new PasswordDeriveBytes(keyBytes, Salt);

			// GetBytes continues one derived stream: the key is the first 32 bytes and the IV the
			// next 16. Encrypt and decrypt must request the same sizes in the same order, or the
			// key differs.
			byte[] key1 = rfc.GetBytes(32); // key
			byte[] iv = rfc.GetBytes(16); // IV

			Rijndael rijndael = Rijndael.Create();
			rijndael.Key = key1;
			// ECB does not use the IV. It takes effect only if the mode changes, and then both
			// methods must change together.
			rijndael.Mode = CipherMode.ECB;
			rijndael.Padding = PaddingMode.PKCS7;
			rijndael.IV = iv;
			ICryptoTransform sse = rijndael.CreateEncryptor();
			byte[] encrypted = sse.TransformFinalBlock(toEncryptbytes, 0, toEncryptbytes.Length);
			return Convert.ToBase64String(encrypted);
		}

		/// <summary>
		/// Metoda desifruje data pomoci algoritmu Rijndael
		/// </summary>
		/// <param name="toDecrypt">text k desifrovani</param>
		/// <param name="key">klic k desifrovani</param>
		/// <returns>desifrovany text</returns>
		public string DecryptRijndael(string toDecrypt, string key)
		{
			byte[] keyBytes = Encoding.UTF8.GetBytes(key);
			byte[] toDecryptBytes = Convert.FromBase64String(toDecrypt);

			byte[] salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
			PasswordDeriveBytes rfc = new PasswordDeriveBytes(keyBytes, salt);

			byte[] key1 = rfc.GetBytes(32); // key
			byte[] iv = rfc.GetBytes(16); // IV

			Rijndael rijndael = Rijndael.Create();
			rijndael.Key = key1;
			rijndael.Mode = CipherMode.ECB;
			rijndael.Padding = PaddingMode.PKCS7;
			rijndael.IV = iv;
			ICryptoTransform sse = rijndael.CreateDecryptor();
			// A wrong key usually fails the PKCS7 padding check with a CryptographicException.
			// Non-Base64 input has already thrown a FormatException above.
			byte[] encrypted = sse.TransformFinalBlock(toDecryptBytes, 0, toDecryptBytes.Length);

			return Encoding.UTF8.GetString(encrypted);
		}

		#endregion

		#region TripleDES 

		/// <summary>
		/// Metoda zasifruje data pomoci algoritmu TripleDES
		/// </summary>
		/// <param name="toEncrypt">text k zasifrovani</param>
		/// <param name="key">klic k zasifrovani</param>
		/// <returns>zasifrovany text</returns>
		public string EncryptTripleDES(string toEncrypt, string key)
		{
			byte[] keyBytes = Encoding.UTF8.GetBytes(key);
			byte[] toEncryptbytes = Encoding.UTF8.GetBytes(toEncrypt);
			byte[] Salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
			PasswordDeriveBytes rfc = new PasswordDeriveBytes(keyBytes, Salt);

			// A 16-byte key gives two-key TripleDES, and the IV is 8 bytes to match the 64-bit
			// block.
			byte[] key1 = rfc.GetBytes(16); // key
			byte[] iv = rfc.GetBytes(8); // IV

			TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
			tripleDES.Key = key1;
			tripleDES.Mode = CipherMode.ECB;
			tripleDES.Padding = PaddingMode.PKCS7;
			tripleDES.IV = iv;
			ICryptoTransform sse = tripleDES.CreateEncryptor();
			byte[] encrypted = sse.TransformFinalBlock(toEncryptbytes, 0, toEncryptbytes.Length);
			return Convert.ToBase64String(encrypted);
		}

		/// <summary>
		/// Metoda desifruje data pomoci algoritmu TripleDES
		/// </summary>
		/// <param name="toDecrypt">text k desifrovani</param>
		/// <param name="key">klic k desifrovani</param>
		/// <returns>desifrovany text</returns>
		public string DecryptTripleDES(string toDecrypt, string key)
		{
			byte[] keyBytes = Encoding.UTF8.GetBytes(key);
			byte[] toDecryptBytes = Convert.FromBase64String(toDecrypt);

			byte[] Salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
			PasswordDeriveBytes rfc = new PasswordDeriveBytes(keyBytes, Salt);

			byte[] key1 = rfc.GetBytes(16); // key
			byte[] iv = rfc.GetBytes(8); // IV

			TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
			tripleDES.Key = key1;
			tripleDES.Mode = CipherMode.ECB;
			tripleDES.Padding = PaddingMode.PKCS7;
			tripleDES.IV = iv;
			ICryptoTransform sse = tripleDES.CreateDecryptor();
			byte[] encrypted = sse.TransformFinalBlock(toDecryptBytes, 0, toDecryptBytes.Length);

			return Encoding.UTF8.GetString(encrypted);
		}
		#endregion

		#region Other

		/// <summary>
		/// Metoda prevede stream do pole bytu
		/// </summary>
		/// <param name="s">stream, ktery se ma precist</param>
		/// <returns>pole bytu s obsahem streamu</returns>
		public static byte[] StreamToByteArray(System.IO.Stream s)
		{
			// Length requires a seekable stream. The data is read from the current position with
			// one Read call, so the stream should be at its start.
			byte[] array = new byte[s.Length];
			s.Read(array, 0, array.Length);
			return array;
		}

		/// <summary>
		/// Overi jestli digitalni signatura dokumentu odpovida soucasnemu stavu dokumentu
		/// </summary>
		/// <param name="XmlDocument">Dokument s digitalni signaturou</param>
		/// <returns>True pokud signatura odpovida dokumentu</returns>
		public bool VerifySignedXmlWithRSA(System.Xml.XmlDocument XmlDocument)
		{
			CspParameters cspParams = new CspParameters();
			cspParams.KeyContainerName = "XML_DSIG_RSA_KEY";
			RSACryptoServiceProvider rsaKey = new RSACryptoServiceProvider(cspParams);
			return verifyXmlFile(XmlDocument, rsaKey);

		}

		/// <summary>
		/// Sifrovani dat v pameti neni podporovano, metoda vzdy vyhodi vyjimku
		/// </summary>
		/// <param name="DataToProtect">Data ktera se maji sifrovat</param>
		public bool ProtectMemoryData(ref string DataToProtect)
		{
			// Always throws; no value is ever returned.
			throw new Exception("Prosim volejte Pavlovi.");
		}

		/// <summary>
		/// Desifrovani dat v pameti neni podporovano, metoda vzdy vyhodi vyjimku
		/// </summary>
		/// <param name="DataToUnprotect">Data ktera se maji odsifrovat</param>
		public bool UnprotectMemoryData(ref string DataToUnprotect)
		{
			// Always throws; no value is ever returned.
			throw new Exception("Prosim volejte Pavlovi.");
		}
		#endregion

	}
}
