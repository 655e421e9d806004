using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Předek agend EDS: potomek sestaví menu a seznam ve svém konstruktoru, InitAgenda se volá z konstruktoru předka.
	/// </summary>
	public abstract class AgendaIsprofinBase : PraAgenda
	{
		public AgendaIsprofinBase(IDefiniceAgendy agenda) : base(agenda)
		{
			InitAgenda();
		}

		protected abstract void InitAgenda();

		/// <summary>
		/// Obchodní objekt, nad kterým agenda pracuje (null, pokud žádný nemá).
		/// </summary>
		public abstract cIsprofinCommunication of_getBusinessObject();
	}
}
