using System;
using System.Data;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Čtení a zápis datového souboru EDS/SMVS: zip, v němž je každý DataSet jako XML se schématem
	/// (položky "0.xml", "1.xml", ... v pořadí pole), takže se zachovají typy sloupců i ExtendedProperties.
	/// </summary>
	public class cFileDataEDS
	{
		private cFileDataEDS()
		{
		}

		public static void UlozitDDS(string soubor, DataSet[] dss)
		{
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(soubor)))
			{
				zip.SetLevel(9);
				for (int i = 0; i < dss.Length; i++)
				{
					zip.PutNextEntry(new ZipEntry(i.ToString() + ".xml"));
					dss[i].WriteXml(zip, XmlWriteMode.WriteSchema);
					zip.CloseEntry();
				}
			}
		}

		public static DataSet[] NacistDDS(string soubor, int pocet)
		{
			DataSet[] dss = new DataSet[pocet];
			using (ZipFile zip = new ZipFile(soubor))
			{
				for (int i = 0; i < pocet; i++)
				{
					ZipEntry entry = zip.GetEntry(i.ToString() + ".xml");
					if (entry == null)
						throw new Exception("Soubor " + soubor + " neobsahuje datovou sadu " + i.ToString());
					dss[i] = new DataSet();
					using (Stream s = zip.GetInputStream(entry))
						dss[i].ReadXml(s, XmlReadMode.ReadSchema);
				}
			}
			return dss;
		}
	}
}
