using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.WFFramework
{
    /// <summary>
    /// Who acts in a workflow step: the session, user and employee, and the functional places
    /// (with their org units) the employee holds. LoadCurrentClient fills it for the signed-in user.
    /// </summary>
    [Serializable]
    public class SessionOrgData
    {
        public Guid Session_ID;
        public DBGuid CUzivatel_id;
        public DBGuid CZamestnanec_id;
        public List<string> FunkcniMista = new List<string>();
        public List<string> Utvary = new List<string>();

        public SessionOrgData(Guid session_ID)
        {
            Session_ID = session_ID;
        }

        /// <summary>Takes the signed-in user of this client and reads his functional places.</summary>
        public void LoadCurrentClient()
        {
            Session_ID = Session.Current.ID.ToGuid();
            CUzivatel_id = Session.Current.CUzivatel_id;
            CZamestnanec_id = Session.Current.CZamestnanec_id;
            FunkcniMista.Clear();
            Utvary.Clear();
            Hashtable parms = new Hashtable();
            parms.Add("cZamestnanec_id", CZamestnanec_id.ToString());
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cFunkcniMistoZamestnance", Session.Current.ID, null, parms);
            if (dt != null)
                foreach (DataRow row in dt.Rows)
                {
                    FunkcniMista.Add(row["cFunkcniMisto_id"].ToString());
                    Utvary.Add(row["cUtvar_id"].ToString());
                }
        }
    }
}
