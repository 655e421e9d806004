using System;
using System.Runtime.Serialization;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Výjimka při zamčené Akci
	/// </summary>
	[Serializable]
	public class AkceZamcenaException : OnlyMessageBoxException
	{
		/// <summary>
		/// Výjimka při pokusu o editaci zamknuté Akce
		/// </summary>
		public AkceZamcenaException() : base()
		{
		}

		/// <summary>
		/// Výjimka při pokusu o editaci zamknuté Akce
		/// </summary>
		/// <param name="amessage">
		/// Částečná hláška vysypávaná uživateli o tom kdo Akci zamknul
		/// </param>
		public AkceZamcenaException(string amessage) : base("Akce je zamčená uživatelem " + amessage + ".")
		{
		}

		/// <summary>
		/// Výjimka při pokusu o editaci zamknuté Akce
		/// </summary>
		/// <param name="info">
		/// System.Runtime.Serialization.SerializationInfo 
		/// </param>
		/// <param name="context">
		/// System.Runtime.Serialization.StreamingContext 
		/// </param>
		protected AkceZamcenaException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
