/*
 * Proxy for ExportFormSingl.GetSFXEDSForm that uses CallProcedure.Invoke when AvTrace.OnlyOneProxy
 * is set, and otherwise calls a new ExportFormSingl directly.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	public class ExportFormSingl_Proxy
	{
		public static byte[] GetSFXEDSForm(string dataFileName, byte[] dataFile)
		{
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {
                return (byte[])CallProcedure.Invoke(typeof(ExportFormSingl), "GetSFXEDSForm", new object[] { dataFileName, dataFile });
            }

			ExportFormSingl server = new ExportFormSingl();
			return server.GetSFXEDSForm(dataFileName, dataFile);
		}
	}
}
