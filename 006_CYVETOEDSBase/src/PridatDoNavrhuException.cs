using System;
using System.Runtime.Serialization;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Summary description for PridatDoNavrhuException.
	/// </summary>
	[Serializable]
	public class PridatDoNavrhuException : OnlyMessageBoxException
	{
		/// <summary>
		/// Výjimka při pokusu o editaci akce, která není přiřazena k návrhu(nemá stav Uvolnen nebo Otevřen)
		/// </summary>
		public PridatDoNavrhuException() : base()
		{
		}

		/// <summary>
		/// Výjimka při pokusu o editaci akce, která není přiřazena k návrhu(nemá stav Uvolnen nebo Otevřen)
		/// </summary>
		/// <param name="amessage">
		/// Částečná hláška vysypávaná uživateli, bude doplněna o konec věty
		/// </param>
		public PridatDoNavrhuException(string amessage) : base("Editovat akci je možné až po přiřazení akce k návrhu." + amessage + ".")
		{
		}

		/// <summary>
		/// Výjimka při pokusu o editaci akce, která není přiřazena k návrhu(nemá stav Uvolnen nebo Otevřen)
		/// </summary>
		/// <param name="info">
		/// System.Runtime.Serialization.SerializationInfo 
		/// </param>
		/// <param name="context">
		/// System.Runtime.Serialization.StreamingContext 
		/// </param>
		protected PridatDoNavrhuException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
