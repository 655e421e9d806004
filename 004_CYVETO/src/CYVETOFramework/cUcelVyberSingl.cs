/*
 * Server-only service that replaces the stored purpose selection for one sestava in a session. It
 * runs the delete procedure first and, when ok is true, saves one cUcelVyber per table row.
 */
using System;
using System.Data;
using System.Web.Services;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Obj;


namespace CYVETO.CYVETOFramework
{
	[ServerSide(ServerMode.ServerOnly)]
	internal class cUcelVyberSingl : cBaseForSingl
	{

		public cUcelVyberSingl()
		{
		}


		[MethodSingl]
		public void SaveSelectedUcel(DBGuid sId, DataTable tmpDataTable, string sestava, bool ok)
		{
            // The delete runs even when ok is false, so a call with ok false only clears the
            // selection.
            cBaseDataCommunication.SpustSQLProceduru("dsp_cUcelVyberObj_delete", sId, sestava);
			try
			{
				if(ok)
				{
					cUcelVyber objDataSet = new cUcelVyber(sId);
						// A single instance is reused for every row, and Reset after each save
						// makes the next row a new record. Each row needs the sestava, nazevUcelu,
						// kodUcelu, cUcel_id and cUzivatel_id columns.
						foreach(DataRow myRow in tmpDataTable.Rows )
						{
							objDataSet.Sestava=(DBString)myRow["sestava"].ToString();
							objDataSet.Nazev=(DBString)myRow["nazevUcelu"].ToString();
							objDataSet.Kod=(DBString)myRow["kodUcelu"].ToString();
							objDataSet.CUcel_id=(DBGuid)myRow["cUcel_id"].ToString();
							objDataSet.CUzivatel_id=(DBGuid)myRow["cUzivatel_id"].ToString();
							objDataSet.ServerSave();
							objDataSet.Reset();
						}
				}
			}
			catch(Exception)
			{
				throw;
			}
		}
	}
}
