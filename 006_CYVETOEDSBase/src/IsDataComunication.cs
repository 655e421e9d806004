using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;
using CYVETO.Sys;
using CYVETO.Sys.Data;
using System.Collections;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Base
{
	public abstract class IsDataComunication : cBaseDataCommunication
	{
		protected IsDataComunication():base()
		{
		}

		///<summary>
		///Bude pouze IsprofinPripojeni
		///</summary>
		///<param name="aId"></param>
		///<param name="aSQLObjectName"></param>
		///<return></return>
		public static DataTable GetTable(string aId, string aSQLObjectName, DBGuid aSessionId)
		{
			return VratTabulkuZSQL(aId, aSQLObjectName, aSessionId, null, null);

		}
	
		///<summary>
		///Bude pouze IsprofinPripojeni
		///</summary>
		///<param name="aSQLObjectName"></param>
		///<return></return>
		public static DataTable GetTable(string aSQLObjectName, DBGuid aSessionId)
		{
			return VratTabulkuZSQL(null, aSQLObjectName, aSessionId, null, null);
		}

		///<summary>
		///Bude pouze IsprofinPripojeni
		///</summary>
		///<param name="aSQLObjectName"></param>
		///<param name="parms"></param>
		///<return></return>
		public static DataTable GetTable(string aSQLObjectName, DBGuid aSessionId, object[,] parms)
		{
			return GetTable(aSQLObjectName, aSessionId, null, parms);
		}

		///<summary>
		///Bude pouze IsprofinPripojeni
		///</summary>
		///<param name="aSQLObjectName"></param>
		///<param name="aSQLObjectName"></param>
		///<param name="parms"></param>
		///<return></return>
		public static DataTable GetTable(string aSQLObjectName, DBGuid aSessionId, string where, object[,] parms)
		{
			Hashtable ht = new Hashtable();

			if (parms != null)
			{
				// parms.Length counts both columns, so Length / 2 is the number of rows; rows with
				// a null name are skipped.
				for (int i = 0; i <= parms.Length / 2 - 1; i++)
				{
					if (parms[i, 0] != null)
					{
						// A repeated parameter name throws, since Hashtable.Add rejects duplicate
						// keys.
						ht.Add(parms[i, 0], parms[i, 1]);
					}
				}
				// With parameters null the call passes null, while GetDataSet always passes a
				// possibly empty table.
				return VratTabulkuZSQL(null, aSQLObjectName, aSessionId, where, ht);
			}
			else
			{
				return VratTabulkuZSQL(null, aSQLObjectName, aSessionId, where, null);
			}
		}

        /// <summary>
        ///Bude pouze IsprofinPripojeni.
        ///</summary>
        ///<param name="aSQLObjectName"></param>
        ///<param name="aSQLObjectName"></param>
        ///<param name="parms"></param>
        ///<return></return>
        public static DataSet GetDataSet(string aSQLObjectName, DBGuid aSessionId, object[,] parms)
        {
            return GetDataSet(aSQLObjectName, aSessionId, null, parms);
        }

        /// <summary>
        ///Bude pouze IsprofinPripojeni.
        ///</summary>
        ///<param name="aSQLObjectName"></param>
        ///<param name="aSQLObjectName"></param>
        ///<param name="parms"></param>
        ///<return></return>
        public static DataSet GetDataSet(string aSQLObjectName, DBGuid aSessionId, string where, object[,] parms)
        {
            Hashtable ht = new Hashtable();

            if (parms != null)
            {
                for (int i = 0; i <= parms.Length / 2 - 1; i++)
                    if (parms[i, 0] != null)
                        ht.Add(parms[i, 0], parms[i, 1]);
            }
            return VratDataSetZSQL(aSQLObjectName, aSessionId, where, ht);
        }
    }
}
