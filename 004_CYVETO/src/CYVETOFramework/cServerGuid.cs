using System;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Obsahuje GUID serveru, ktery se generuje nahodne na serveru po spusteni
	/// </summary>
    [CYVETO.CYVETOFramework.Attribute.ServerSideAttribute(CYVETO.CYVETOFramework.Attribute.ServerMode.StandardServer)]
	class cServerGuid : cBaseForSingltOn 
	{
		private static Guid cur_id;
		public cServerGuid()
		{
			// The static field starts as Guid.Empty, so only the first instance generates the id.
			// It then stays fixed for the life of the process.
			if (cur_id == Guid.Empty) cur_id = Guid.NewGuid();
		}

		/// <summary>
		/// Vraci GUID servrerové instance, nelze pouzit pro sablony. Guid je nahodne generovano na serveru a je fixni po dobu trvani instance
		/// </summary>
		/// <returns></returns>
        [MethodSinglAttribute()]
        public string GetCurrentID()
        {
            return cur_id.ToString();
        }
	}
}
