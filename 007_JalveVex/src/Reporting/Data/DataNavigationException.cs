/*
 * Exception that carries a data member name passed by the thrower, readable through DataMember,
 * along with its message and inner exception.
 */
using System;

namespace JalveVex.Reporting.Data {
	public class DataNavigationException : Exception {
		// Fields
		private string dataMember = null;

		// Constructor
		public DataNavigationException(string dataMember, string message, Exception innerException) : base(message, innerException) {
			this.dataMember = dataMember;
		}
		// Properties
		public string DataMember { get { return dataMember; }} 
	}
}
