/*
 * Provides a lookup over "cOrganizacniStrukturaBrowse" that shows kod with nazev as detail. Three
 * server settings, maska, kodUtvaru and znevidNeobsazFM, are read from the first row of
 * "cSSParametrSer" and cached in Session.Current.StaticStack. After that first read, later getters
 * use the cache and do not query again. Outside design mode the constructor passes kodUtvaru as
 * the podUtvar parameter before Init. VratRowFilter adds a non-null cZamestnanec_id condition when
 * the znevidNeobsazFM flag is true.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	public class DDCiselnikFMDleParamSS : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// Loads and caches all three keys together, so a miss on any one getter refreshes all of
		/// them. The table needs at least one row, because dt.Rows[0] throws otherwise. DBNull
		/// values are cached as "" or false.
		/// </summary>
		private static void nactiKodUtvaruAMasku()
		{
			string kodUtvaru = "";
			string maska = "";
			DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(null, "cSSParametrSer", Session.Current.ID, null, null, false);

			if (! (dt.Rows[0]["maska"] == DBNull.Value) )
				maska = dt.Rows[0]["maska"].ToString();
			Session.Current.StaticStack["_SSUtils.SSCacheClient.ParamServer.Maska"] = maska;

			kodUtvaru = "";
			
			if (! (dt.Rows[0]["kodUtvaru"] == DBNull.Value) )
				kodUtvaru = dt.Rows[0]["kodUtvaru"].ToString();
			Session.Current.StaticStack["_SSUtils.SSCacheClient.ParamServer.KodUtvaru"] = kodUtvaru;

			bool znevidNeobsazFM = false;
			
			if (! (dt.Rows[0]["znevidNeobsazFM"] == DBNull.Value) )
				znevidNeobsazFM = (dt.Rows[0]["znevidNeobsazFM"].ToString().ToLower().Trim() == "true");
			Session.Current.StaticStack["_SSUtils.SSCacheClient.ParamServer.ZnevidNeobsazFM"] = znevidNeobsazFM;
		}
		
		/// <summary>
		/// A cached "" is not null, so it does not trigger a reload. The getter then turns it into
		/// a null result.
		/// </summary>
		public static string GetSSParamServerKodUtvaru()
		{
			if (Session.Current.StaticStack["_SSUtils.SSCacheClient.ParamServer.KodUtvaru"] == null)
				nactiKodUtvaruAMasku();
			
			string val =  Session.Current.StaticStack["_SSUtils.SSCacheClient.ParamServer.KodUtvaru"].ToString();
			return val == "" ? null : val;
		}

		public static string GetSSParamServerMaska()
		{
			if (Session.Current.StaticStack["_SSUtils.SSCacheClient.ParamServer.Maska"] == null)
				nactiKodUtvaruAMasku();
			
			string val =  Session.Current.StaticStack["_SSUtils.SSCacheClient.ParamServer.Maska"].ToString();
			return val == "" ? null : val;
		}

		public static bool GetSSParamServerZnevidNeobsazFM()
		{
			if (Session.Current.StaticStack["_SSUtils.SSCacheClient.ParamServer.ZnevidNeobsazFM"] == null)
				nactiKodUtvaruAMasku();
			
			// The cast relies on nactiKodUtvaruAMasku having stored a bool under this key.
			return (bool) Session.Current.StaticStack["_SSUtils.SSCacheClient.ParamServer.ZnevidNeobsazFM"];
		}
		
		public override string VratRowFilter()
		{
			string rowFilter = base.VratRowFilter();
			
			// The condition is joined with " and " only when the base filter is non-empty, so the
			// result never starts with "and".
			if (DDCiselnikFMDleParamSS.GetSSParamServerZnevidNeobsazFM())
			{
				if (! string.IsNullOrEmpty(rowFilter))
					rowFilter += " and ";
				rowFilter += " cZamestnanec_id is not null ";
			}
			
			return rowFilter;
		}
		
		private System.ComponentModel.Container components = null;

		public DDCiselnikFMDleParamSS()
		{
			// This call is required by the Windows.Forms Designer.
			
			InitializeComponent();

            KeyField = "id";

			DisplayField = "kod";
			DetailField = "nazev";
			IDProCache = "cZastupovani";
						
			// Implicitni definice popup formy
			AddPopupColumn("kod","Kód místa",30);
			AddPopupColumn("nazev","Název místa",300);

		    // Failures while reading the parameters are swallowed and reported only when
		    // Enviroment.JsemNaProseku() is true; Init runs either way.
		    try {
		        if (base.NotDesignMode)
		        {
		            //	nacteni parametru serveru
		            PridejAdditionalParms("utvaryVsFM", 2);
		            // Receives null when the cached kodUtvaru is empty.
		            PridejAdditionalParms("podUtvar", DDCiselnikFMDleParamSS.GetSSParamServerKodUtvaru());
		        }
		    } catch (Exception exc) {
		        if (Enviroment.JsemNaProseku())
		            CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
		    }
			Init("cOrganizacniStrukturaBrowse");
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
