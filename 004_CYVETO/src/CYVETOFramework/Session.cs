/*
 * Chooses the InnerSession that Current returns: the static instance in the services interface,
 * one stored per HTTP session when a web session exists, and otherwise the static instance after a
 * server-side misuse check.
 */
using CYVETO.CYVETOFramework.Exceptions;

using CYVETO.Prizpusobeni;
using CYVETO.Sys;


namespace CYVETO.CYVETOFramework
{
	public class Session
	{
		internal static bool potlacitChybuNaCurrent = false;
		private static InnerSession current = new InnerSession();

		public static bool IsClient
		{
			get
			{
				return SharedFramework.IsClient;
			}
			set
			{
				SharedFramework.IsClient = value;
			}
		}

		public static InnerSession Current
		{
			get
			{
				InnerSession toReturn = null;

				if (CYVETOAplication.Instance.CYVETORozhrani == CYVETOAplication.CYVETOTypRozhrani.CYVETOSluzby)
				{
					return current;
				}
				else
				{
					if (IsWebSestavy == false)
					{
                        // Throws only if all four hold: not a client, JsemNaProseku is true, the
                        // suppression flag is off and the trace user type is not INTERNAL.
                        if (IsClient == false && Enviroment.JsemNaProseku() == true && potlacitChybuNaCurrent == false &&
                            AvTrace.UserType != AvTrace.UserTypeEnum.INTERNAL)
							throw new SpatnePouzitiSessionException("Na serveru se někdo ptá na Current.Session."
								+ " Toto nemusí být v pořádku.");

						toReturn = current;
					}
					else
					{
						toReturn = getSessionForWeb();
					}

				}

				return toReturn;
			}
		}
		private static InnerSession getSessionForWeb()
		{
			// The first access in an HTTP session creates the InnerSession and stores it under a
			// fixed key, so later requests in that session get the same object.
			if (System.Web.HttpContext.Current.Session["session_from_pseudowin"] == null)
				System.Web.HttpContext.Current.Session["session_from_pseudowin"] = new InnerSession();

			return (InnerSession)System.Web.HttpContext.Current.Session["session_from_pseudowin"];
		}


		public static bool IsWebSestavy
		{
			get
			{

				bool IsWebSestavy = false;
				if (System.Web.HttpContext.Current != null &&
								System.Web.HttpContext.Current.Session != null)
					IsWebSestavy = true;
				return IsWebSestavy;
			}
		}

	}
}
