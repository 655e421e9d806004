/*
 * Creates a self-signed RSA certificate authority and issues client certificates signed by it. For
 * the authority it writes three files: a .pfx with the private key, a .cer with only the
 * certificate, and an empty, signed revocation list (.crl) whose URL is embedded in the
 * certificate. For a client it loads the authority's key and certificate from that .pfx and writes
 * the client's own .pfx. KeyGenerator supplies each key pair in two forms: BouncyCastle parameters
 * for building and signing with the BouncyCastle generators, and a .NET AsymmetricAlgorithm that
 * is attached to the resulting X509Certificate2 before PFX export. The private helpers add
 * extensions by passing the certificate generator by ref, and they must run before Generate signs
 * the certificate.
 */
using System;
using System.Text;

using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Operators;

using Org.BouncyCastle.Utilities.Encoders;
using Org.BouncyCastle.Asn1.X509;
using System.IO;

using Org.BouncyCastle.Crypto.Prng;
using Org.BouncyCastle.Asn1.Pkcs;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace CYVETO.CYVETOFramework.Security
{
	/// <summary>
	/// CertificationAuthority.
	/// </summary>
	public class CertificationAuthority
	{
		/// <summary>
		/// Generates a random positive serial number.
		/// </summary>
		/// <returns>Serial number.</returns>
		public static BigInteger GenerateSerialNumber()
		{
			// Eight bytes from the cryptographic generator are read as a signed 64-bit value, its
			// absolute value is taken, and the result passes through its decimal string into a
			// BouncyCastle BigInteger. For example, bytes that read as -42 give serial 42.
			byte[] randomBytes = new byte[8];
			RandomNumberGenerator randomGenerator = RandomNumberGenerator.Create();
			randomGenerator.GetBytes(randomBytes);
			long randomValue = BitConverter.ToInt64(randomBytes, 0);
			return new BigInteger(Math.Abs(randomValue).ToString());
		}

		/// <summary>
		/// Generate authority certificate
		/// </summary>
		/// <param name="generatedCertPath">Available writeable path</param>
		/// <param name="fileNames">Basic file names</param>
		/// <param name="issuer">Issuer</param>
		/// <param name="validFrom">Date from</param>
		/// <param name="validTo">Date to</param>
		/// <param name="PasswordToCertificates">Password to result files</param>
		/// <param name="Url">URL for CRL</param>
		public static void GenerateCertificateAuthorityCertificate(string generatedCertPath, string fileNames, X509Name issuer, DateTime validFrom, DateTime validTo, string PasswordToCertificates, string Url)
		{
			// Each call creates a fresh 1024-bit key pair. The same pair is both the certificate's
			// key and the signer of the certificate and of the CRL.
			KeyGenerator generator = new KeyGenerator();
			//Certification Authority
			X509Certificate2 CACert = privateGenerateCACertificate(generator.PublicKey, generator.PrivateKey, issuer, validFrom, validTo, Url, fileNames);
			// The CRL uses the same issuer name and private key as the certificate, so it verifies
			// against the authority certificate being created.
			X509Crl crl = privateGenerateCLR(issuer, generator.PrivateKey);
			byte[] certData = CACert.Export(X509ContentType.Cert, PasswordToCertificates);
			byte[] crlData = crl.GetEncoded();
			// The private key must be attached before the Pfx export. Without it the .pfx would
			// hold no key entry, and IssueClientCertificate, which searches that file for a key
			// entry, would have nothing to sign with.
			CACert.PrivateKey = generator.RSA;
			byte[] rpackData = CACert.Export(X509ContentType.Pfx, PasswordToCertificates);
            

            // FileMode.CreateNew below throws if the file already exists, so any earlier output
            // with the same base name is removed first.
            if (File.Exists(Path.Combine(generatedCertPath, fileNames + ".pfx"))) File.Delete(Path.Combine(generatedCertPath, fileNames + ".pfx"));
            if (File.Exists(Path.Combine(generatedCertPath, fileNames + ".cer"))) File.Delete(Path.Combine(generatedCertPath, fileNames + ".cer"));
            if (File.Exists(Path.Combine(generatedCertPath, fileNames + ".crl")))  File.Delete(Path.Combine(generatedCertPath, fileNames + ".crl"));

            

			using (FileStream stream = new FileStream(Path.Combine(generatedCertPath,fileNames + ".pfx"),FileMode.CreateNew,FileAccess.ReadWrite))
			{
				stream.Write(rpackData, 0, rpackData.Length);
				stream.Flush();
				stream.Close();
			}
			using (FileStream stream = new FileStream(Path.Combine(generatedCertPath,fileNames+".cer"),FileMode.CreateNew,FileAccess.ReadWrite))
			{
				stream.Write(certData, 0, certData.Length);
				stream.Flush();
				stream.Close();
			}
			using (FileStream stream = new FileStream(Path.Combine(generatedCertPath,fileNames+".crl"),FileMode.CreateNew,FileAccess.ReadWrite))
			{
				stream.Write(crlData, 0, crlData.Length);
				stream.Flush();
				stream.Close();

			}
		}

		/// <summary>
		/// Generate client certificate
		/// </summary>
		/// <param name="generatedCertPath">Path to result files</param>
		/// <param name="fileNames">Basic file name (without extension)</param>
		/// <param name="PasswordToCertificates">Password to result files</param>
		/// <param name="pathToCAPfx">Path to pfx file of authority</param>
		/// <param name="PasswordToCAPfx">Password to authority pfx file</param>
		/// <param name="ValidFrom">Date from</param>
		/// <param name="ValidTo">Date to</param>
		/// <param name="SubjectName">Subject name</param>
        public static void IssueClientCertificate(string generatedCertPath, string fileNames, string PasswordToCertificates, string pathToCAPfx, string PasswordToCAPfx, DateTime ValidFrom, DateTime ValidTo, X509Name SubjectName)
		{
			    
			// This new key pair belongs to the client. Its public key goes into the certificate
			// and its private key only into the client .pfx, while the signature comes from the
			// authority key stored in pathToCAPfx.
			KeyGenerator generator = new KeyGenerator();
			//Certifikat
            X509Certificate2 clientCert = privateIssueClientCertificate(generator.PublicKey, generator.PrivateKey, pathToCAPfx, PasswordToCAPfx, ValidFrom, ValidTo, fileNames, SubjectName);

            
   
			// Attached so that the exported .pfx carries the client's private key next to its
			// certificate.
			clientCert.PrivateKey = generator.RSA;
			byte[] rpackData = clientCert.Export(X509ContentType.Pfx, PasswordToCertificates);

            // Removed first because CreateNew fails on an existing file.
            if (File.Exists(Path.Combine(generatedCertPath, fileNames + ".pfx"))) File.Delete(Path.Combine(generatedCertPath, fileNames + ".pfx"));
             
			using (FileStream stream = new FileStream(Path.Combine(generatedCertPath,fileNames+".pfx"),FileMode.CreateNew,FileAccess.ReadWrite))
			{
				stream.Write(rpackData, 0, rpackData.Length);
				stream.Flush();
				stream.Close();
			}
		}



		/// <summary>
		/// Generates the client certificate and returns X509Certificate2.
		/// </summary>
		/// <param name="ClientPublicKey">The client public key.</param>
		/// <param name="PrivateKey">The private key.</param>
		/// <param name="PathToAuthorityPfx">The path to authority PFX.</param>
		/// <param name="Password">The password.</param>
		/// <param name="BeginValidAt">The begin valid at.</param>
		/// <param name="ValidityEndsAt">The validity ends at.</param>
		/// <param name="FileNames">The file names.</param>
		/// <returns>X509Certificate2.</returns>
        private static X509Certificate2 privateIssueClientCertificate(AsymmetricKeyParameter ClientPublicKey, AsymmetricKeyParameter PrivateKey,
				string PathToAuthorityPfx, string Password, DateTime BeginValidAt, DateTime ValidityEndsAt, string FileNames, X509Name SubjectName)
		{
			AsymmetricKeyEntry authorityPrivateKey = null;
			X509CertificateEntry[] authorityCertificateChain = null;
			X509Certificate[] x509CertificateChain = null;

			Pkcs12Store loadStore = new Pkcs12StoreBuilder().Build();
			// The password opens the authority .pfx written by
			// GenerateCertificateAuthorityCertificate.
			loadStore.Load(new FileStream(PathToAuthorityPfx, FileMode.Open, FileAccess.Read), Password.ToCharArray());
			string alias = null;
			// The loop stops at the first alias that holds a private key. If no alias does, alias
			// is left at the last one listed.
			foreach (object obj in loadStore.Aliases)
			{
				alias = (string)obj;
				if (loadStore.IsKeyEntry(alias))
				{
					break;
				}
			}
			authorityPrivateKey = loadStore.GetKey(alias);
			authorityCertificateChain = loadStore.GetCertificateChain(alias);

			// The chain entries are unwrapped into plain certificates, and element 0 is used as
			// the authority's own certificate.
			x509CertificateChain = new X509Certificate[authorityCertificateChain.Length];
			for (int i = 0; i < authorityCertificateChain.Length; i++)
			{
				x509CertificateChain[i] = authorityCertificateChain[i].Certificate;
			}

			X509Certificate authorityCertificate = x509CertificateChain[0];

			//VICEUROVE INFORMACE
			X509V3CertificateGenerator certGen = new X509V3CertificateGenerator();

			// This copies the authority certificate's IssuerDN. For the self-signed authority made
			// by this class, issuer and subject are the same name.
			certGen.SetIssuerDN(authorityCertificate.IssuerDN);
			certGen.SetNotBefore(BeginValidAt);
			certGen.SetNotAfter(ValidityEndsAt);
			certGen.SetPublicKey(ClientPublicKey);
			certGen.SetSubjectDN(SubjectName);
			certGen.SetSerialNumber(GenerateSerialNumber());

			// Adds the client extensions. The authority key identifier is computed from the
			// authority certificate's public key, so a verifier can match this certificate to its
			// signer.
			privateModifyAuthorityForClientIdentifier(ref certGen, ClientPublicKey, authorityCertificate);

			X509Certificate cert = certGen.Generate(new Asn1SignatureFactory("SHA1WithRSAEncryption", authorityPrivateKey.Key));

            // The certificate is re-encoded into a .NET X509Certificate2 so the caller can attach
            // the .NET RSA key and export a PFX.
            return new X509Certificate2(cert.GetEncoded());

		}

		
		/// <summary>
		/// Generates the CLR.
		/// </summary>
		/// <param name="issuer">The issuer.</param>
		/// <param name="PrivateKey">The private key.</param>
		/// <returns>X509Crl.</returns>
        private static X509Crl privateGenerateCLR(X509Name issuer, AsymmetricKeyParameter PrivateKey)
		{
			// The CRL lists no revoked certificates. Its this-update is the current local time,
			// and its next-update is one year later.
			X509V2CrlGenerator gen1 = new X509V2CrlGenerator();
			gen1.SetIssuerDN(issuer);
			gen1.SetThisUpdate(DateTime.Now);
			gen1.SetNextUpdate(DateTime.Now.AddYears(1));
			return gen1.Generate(new Asn1SignatureFactory("SHA1WithRSAEncryption", PrivateKey));
		}

		/// <summary>
		/// Generates the CA certificate.
		/// </summary>
		/// <param name="PublicKey">The public key.</param>
		/// <param name="PrivateKey">The private key.</param>
		/// <param name="Issuer">The issuer.</param>
		/// <param name="BeginValidAt">The begin valid at.</param>
		/// <param name="ValidityEndsAt">The validity ends at.</param>
		/// <param name="CrlUrl">The CRL URL.</param>
		/// <param name="FileNames">The file names.</param>
		/// <returns>X509Certificate2.</returns>
        private static X509Certificate2 privateGenerateCACertificate(AsymmetricKeyParameter PublicKey, AsymmetricKeyParameter PrivateKey, X509Name Issuer,
				DateTime BeginValidAt, DateTime ValidityEndsAt, string CrlUrl, string FileNames)
		{
			X509Certificate2 ret = null;

			#region Certifikatni autorita
			// Self-signed: the same name is set as issuer and as subject below, and the
			// certificate is signed with its own private key.
			X509V3CertificateGenerator certGeneracache = new X509V3CertificateGenerator();

			certGeneracache.SetIssuerDN(Issuer);
			certGeneracache.SetNotBefore(BeginValidAt);
			certGeneracache.SetNotAfter(ValidityEndsAt);
			certGeneracache.SetSubjectDN(Issuer);
			certGeneracache.SetPublicKey(PublicKey);
			certGeneracache.SetSerialNumber(GenerateSerialNumber());

			//Chci udelat primarni CRL do vlastni firmy.
			DistributionPoint[] distributionPointArray = new DistributionPoint[1];

			// The CRL URL is the base URL plus FileNames and ".crl", with exactly one slash added.
			// For example, the base "crls" or "crls/" with FileNames "root" both give
			// "crls/root.crl".
			if (CrlUrl.EndsWith("/"))
			{
				CrlUrl += FileNames + ".crl";
			}
			else
			{
				CrlUrl += "/" + FileNames + ".crl";
			}
			// The finished URL is stored as UTF-8 octets inside a URI-typed general name.
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(CrlUrl);
			DerOctetString octes = new DerOctetString(bytes);
			DistributionPointName disPointName = new DistributionPointName(new GeneralNames(new GeneralName(GeneralName.UniformResourceIdentifier, octes)));

			// A single distribution point with no reason flags and no separate CRL issuer. The
			// extension is marked non-critical.
			distributionPointArray[0] = new DistributionPoint(disPointName, null, null);
			certGeneracache.AddExtension(X509Extensions.CrlDistributionPoints, false, new CrlDistPoint(distributionPointArray));

			// The CA extensions must be added before Generate, because extensions added after
			// signing would not be part of the certificate.
			privateModifyForCaExtensions(ref certGeneracache, PublicKey);
			// Generate the certificate
			X509Certificate cert = certGeneracache.Generate(new Asn1SignatureFactory("SHA1WithRSAEncryption", PrivateKey));
			// CheckValidity throws if the current time lies outside validFrom..validTo, so a start
			// date in the future fails here. Verify checks the self-signature against the
			// certificate's own public key.
			cert.CheckValidity();
			cert.Verify(PublicKey);

            ret = new X509Certificate2(cert.GetEncoded());

            return ret;
			#endregion Certifikatni autorita
		}

		
		/// <summary>
		/// BasicConstraints(3) marks the certificate as a CA with a path length limit of 3, and the
		/// extension is critical.
		/// </summary>
		private static void privateModifyForCaExtensions(ref X509V3CertificateGenerator Generator, AsymmetricKeyParameter PublicKey)
		{
			Generator.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(3));
			privateModifyAuthorityKeyIdentifier(ref Generator, PublicKey);
		}

		/// <summary>
		/// Critical key usage limits the client certificate to digital signatures and data
		/// encipherment. The authority identifier comes from the signer's key, and the subject
		/// identifier comes from the client's key.
		/// </summary>
		private static void privateModifyAuthorityForClientIdentifier(ref X509V3CertificateGenerator Generator, AsymmetricKeyParameter PublicKey, X509Certificate certificate)
		{
			Generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DataEncipherment | KeyUsage.DigitalSignature));
			Generator.AddExtension(X509Extensions.AuthorityKeyIdentifier, false, new AuthorityKeyIdentifierStructure(certificate.GetPublicKey()));
			Generator.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(PublicKey));
		}

		/// <summary>
		/// For the self-signed authority both identifiers come from the same public key, so they
		/// hold the same key identifier.
		/// </summary>
		private static void privateModifyAuthorityKeyIdentifier(ref X509V3CertificateGenerator Generator, AsymmetricKeyParameter PublicKey)
		{
			Generator.AddExtension(X509Extensions.AuthorityKeyIdentifier, false, new AuthorityKeyIdentifierStructure(PublicKey));
			Generator.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(PublicKey));
		}


		/// <summary>
		/// nCert identifier
		/// </summary>
		public static DerObjectIdentifier nCert = new DerObjectIdentifier("2.16.840.1.113730.1.1");
	}
}
