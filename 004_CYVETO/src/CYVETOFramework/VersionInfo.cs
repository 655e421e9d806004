/*
 * Static helpers that read version strings from the database. Object versions come from the
 * "adm_Objects_version" query filtered by name and type. The database version comes from
 * "adm_version_number". When no session is passed, both use the current session.
 */
using System.Collections;
using System.Data;
using CYVETO.Sys.Data;

namespace CYVETO.CYVETOFramework
{
  public class VersionInfo
  {

    public VersionInfo()
    {
 
    }

    public static string Modul(string Nazev)
    {
      return GetString(Nazev, "Modul");
    }

    public static string Aplikace
    {
      get
      {
        // Looks up the object named "LanbeVan" with type "Aplikace".
        return GetString("LanbeVan", "Aplikace");
      }
    }

    public static string Databaze()
    {
      return  Databaze(Session.Current.ID);
    }

    /// <summary>
    /// Needs at least one row in the result. An empty table makes the Rows[0] access throw.
    /// </summary>
    public static string Databaze(DBGuid sId)
    {  
        DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("adm_version_number", sId, null, null);

        return dt.Rows[0]["verze"].ToString();
    }

    public static string GetString(string Name, string Typ)
    {        

        Hashtable param = new Hashtable();

        param.Add("name", Name);
        param.Add("type_object", Typ);

        DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("adm_Objects_version", Session.Current.ID, null, param);

        // Stays empty when no matching row exists, so callers get "" rather than an exception.
        string jeVerze = "";

        if (dt.Rows.Count != 0)
        {
            jeVerze = dt.Rows[0]["version"].ToString();

        }
      
      return jeVerze;
    }
  }
}
