/*
 * Fills a temporary table on the server: the given IDs are wrapped in XML and sent, with the
 * target column, a marker and delete options, to dsp_cTempFill_Insert under the caller's session
 * id.
 */
using System;
using System.Text;
using System.Collections;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Summary description for cTempTabulkaSingl.
	/// </summary>
	[CYVETO.CYVETOFramework.Attribute.ServerSide(CYVETO.CYVETOFramework.Attribute.ServerMode.Server)]
	class cTempTabulkaSingl : cBaseForSingl
	{
		public cTempTabulkaSingl()
		{}
		
		[MethodSingl]
		public void NaplnTempTabulku(DBGuid sId, string[] sData, string sField, bool vymazatPredNaplnenim, string znacka, bool vymazatJenZnacku)
		{
			// A null array does nothing; an empty array still calls the procedure, with
			// <ROOT></ROOT>.
			if (sData != null)
			{
				StringBuilder sbXML  = new StringBuilder();
				
				sbXML.Append("<ROOT>");
				// Each ID becomes one IDs element, e.g. {"a","b"} gives <ROOT><IDs ID="a"/><IDs
				// ID="b"/></ROOT>.
				foreach (string sid in sData)
					sbXML.Append("<IDs ID=\"" + sid + "\"/>");
				sbXML.Append("</ROOT>");

				Hashtable htSPData = new Hashtable();
				htSPData.Add("znacka", znacka);
				htSPData.Add("fillCol", sField);
				htSPData.Add("XMLDOC", sbXML.ToString());
				htSPData.Add("vymazat", vymazatPredNaplnenim);
				// vymazatZnacku is sent only when true; a false value leaves the parameter out.
				if (vymazatJenZnacku)
					htSPData.Add("vymazatZnacku", vymazatJenZnacku);
				cBaseDataCommunication.SpustSQLProceduru("dsp_cTempFill_Insert", sId.ToString(), null, htSPData);
				
				htSPData = null;
				sbXML = null;
			}
		}
	}
}
