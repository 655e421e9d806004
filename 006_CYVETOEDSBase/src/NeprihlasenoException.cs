using System;
using System.Runtime.Serialization;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Summary description for NeprihlasenoException.
	/// </summary>
	[Serializable]
	public class NeprihlasenoException : OnlyMessageBoxException
	{
		/// <summary>
		/// Výjimka pokud se uživatel nemá právo přihlásit
		/// </summary>
		public NeprihlasenoException() : base()
		{
		}

		/// <summary>
		/// Výjimka pokud se uživatel nemá právo přihlásit
		/// </summary>
		/// <param name="amessage">
		/// Informace proč není oprávněn
		/// </param>
		public NeprihlasenoException(string amessage) : base(amessage)
		{
		}

			/// <summary>
			/// NeprihlasenoException pokud se uživatel nemá právo přihlásit
			/// </summary>
			/// <param name="info">
			/// System.Runtime.Serialization.SerializationInfo 
			/// </param>
			/// <param name="context">
			/// System.Runtime.Serialization.StreamingContext 
			/// </param>
			protected NeprihlasenoException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
