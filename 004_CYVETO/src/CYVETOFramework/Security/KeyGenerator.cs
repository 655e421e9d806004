using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;

namespace CYVETO.CYVETOFramework.Security
{
	/// <summary>
	/// KeyGenerator.
	/// </summary>
	public class KeyGenerator
	{
		protected RSACryptoServiceProvider mCrypto=null;

		public KeyGenerator()
		{
			GenerateNew();
		}

		public virtual bool Generated
		{
			get
			{
				return mCrypto!=null;
			}
		}

		public virtual void GenerateNew()
		{
			CspParameters oCSP=new CspParameters();
			// The name is fixed, so every KeyGenerator in the process shares this one key
			// container.
			oCSP.KeyContainerName="CYVETOKeyContainer";
			// An existing container would hand back its old key, so it is removed first
			RSACryptoServiceProvider oldCrypto=new RSACryptoServiceProvider(oCSP);
			// With persistence off, Clear also deletes the stored key, so the next provider
			// generates a new key instead of reusing the old one.
			oldCrypto.PersistKeyInCsp=false;
			oldCrypto.Clear();
			// Public key	- cast as RSACryptoServiceProvider because the Keys property must be specified at creation
			// Key length	- this should not really be anything less than 648
			mCrypto=new RSACryptoServiceProvider(1024,oCSP);
		}

		public virtual void Clear()
		{
			mCrypto=null;
		}

		public AsymmetricAlgorithm RSA
		{
			get
			{
				return mCrypto;
			}
		}
		
		/// <summary>
		/// Gets the public key.
		/// </summary>
		/// <value>The public key.</value>
		public AsymmetricKeyParameter PublicKey
		{
			get
			{
				if (Generated)
				{
					// ExportParameters(false) returns only the modulus and public exponent;
					// BigInteger(1, ...) reads these bytes as unsigned.
					RSAParameters keyParams=mCrypto.ExportParameters(false);
					return new RsaKeyParameters(false,new BigInteger(1,keyParams.Modulus),new BigInteger(1,keyParams.Exponent));
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Gets the private key.
		/// </summary>
		/// <value>The private key.</value>
		public AsymmetricKeyParameter PrivateKey
		{
			get
			{
				if (Generated)
				{
					RSAParameters keyParams=mCrypto.ExportParameters(true);
					// This private key holds only the modulus and private exponent, without CRT
					// parameters, which is enough for Bouncy Castle signing.
					return new RsaKeyParameters(true,new BigInteger(1,keyParams.Modulus),new BigInteger(1,keyParams.D));
				}
				else
				{
					return null;
				}
			}
		}

	}
}
