using System;
using System.Runtime.Serialization;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Summary description for LimitkaNetisknout.
	/// </summary>
	[Serializable]
	public class LimitkaNetisknout : OnlyMessageBoxException
	{
		/// <summary>
		/// Výjimka pokud se dané Limitce má zablokovat tisk
		/// </summary>
		public LimitkaNetisknout():base()
		{
		}

		/// <summary>
		/// Výjimka pokud se dané Limitce má zablokovat tisk
		/// </summary>
		/// <param name="amessage">
		/// Částečná hláška vysypávaná uživateli o tom jakou limitku uživatel otevřel
		/// </param>
		public LimitkaNetisknout(string amessage):base("LimitkaNetisknout " + amessage + ".")
		{
			
		}

		/// <summary>
		/// Výjimka pokud se dané Limitce má zablokovat tisk
		/// </summary>
		/// <param name="info">
		/// System.Runtime.Serialization.SerializationInfo 
		/// </param>
		/// <param name="context">
		/// System.Runtime.Serialization.StreamingContext 
		/// </param>
		protected LimitkaNetisknout(SerializationInfo info, StreamingContext context):base(info, context)
		{
		}

	}
}
