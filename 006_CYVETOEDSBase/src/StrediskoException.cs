/*
 * Serializable message-box exception whose three constructors only hand their arguments to
 * OnlyMessageBoxException.
 */
using System;
using System.Runtime.Serialization;
using CYVETO.CYVETOFramework.Exceptions;	

namespace CYVETO.EDS.Base
{
	///<summary>
	///	Výjimka pro projekty a akce
	///</summary>
	///<date>2002-08-02</date>
	///<help>Base\PripravaNovehoRozpoctu.html</help>
	[Serializable]
	public class StrediskoException : OnlyMessageBoxException
	{
		public StrediskoException():base() {}

		/// <summary>
		/// The message goes to the base unchanged, with no fixed sentence around it.
		/// </summary>
		public StrediskoException(string amessage):base(amessage) {}
		
		protected StrediskoException(SerializationInfo info, StreamingContext context):base(info, context) {}
	}
}
