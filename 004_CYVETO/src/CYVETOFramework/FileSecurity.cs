/*
 * Copies files to temp, computes a position-weighted checksum over file bytes or XML text, stamps
 * and checks that checksum in a root attribute named security, records and restores last-write
 * times for a folder tree, and unpacks a two-layer zip package. GetUniqueFileKey and
 * getUniqueStringKey use the same sum. WriteCRC stores a file's key beside it, and
 * DeCompressDirectoryWithDecryptAndCRC compares that key before optional decryption and
 * extraction. GetDirecroryFilesDate fills the static directoryHtb through directoryRecurse, so it
 * must clear the table before recursing.
 */
using System;
using System.IO;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Security;
using System.Data;
using System.Xml;
using System.Collections;

namespace CYVETO.CYVETOFramework
{
	
	public class FileSecurity
	{
		public FileSecurity()
		{
		}
		
		/// <summary>
		/// Copies an existing file to a new GUID-named .tmp file in the temp folder and returns its
		/// path, or returns null when the source is missing; nothing here deletes the copy.
		/// </summary>
		public static string ExemptFile(string filename)
		{
			try 
			{
			    string path = Path.GetTempPath() + Guid.NewGuid().ToString() + ".tmp";
			    if(File.Exists(filename))
                    File.Copy(filename, path, true);
                else
                    path=null;
                
                return path;
			}
			catch(Exception) 
			{
				throw;
			}
		}
	
	    /// <summary>
	    /// Overi podpis uvnitr XML souboru a vraci informaci jestli soubor je nezmenen.
	    /// </summary>
	    /// <param name="filename"></param>
	    /// <returns></returns>
		public static bool CheckXMLSignature(string filename)
		{
			string uniqueKey;
            string xmlKey;
			try 
			{
			    // Returns true only when the root's security attribute equals the key of InnerXml
			    // taken after that attribute is removed, which mirrors AuthorizeXMLFile; with no
			    // attribute it returns false, and load errors propagate.
			    XmlDocument doc=new XmlDocument();
			    // A null resolver keeps Load from fetching external DTDs or entities.
			    doc.XmlResolver=null;
			    doc.Load(filename);
			    if(doc.DocumentElement.Attributes["security"]!=null)
			    {
			        xmlKey=doc.DocumentElement.Attributes["security"].Value.ToString();
			        // The attribute must be removed before hashing, because the stored key was
			        // computed without it; the document is changed in memory only.
			        doc.DocumentElement.Attributes.Remove(doc.DocumentElement.Attributes["security"]);
                    uniqueKey=getUniqueStringKey(doc.InnerXml).ToString();
                    if (xmlKey==uniqueKey)
                        return true;
			    }
			    return false;
			}
			catch(Exception) 
			{
				throw;
			}
		}

		public static void AuthorizeXMLFile(string filename)
		{
			XmlDocument doc=new XmlDocument();
			doc.XmlResolver=null;
			doc.Load(filename);
			AuthorizeXMLFile(doc);
			doc.Save(filename);
		}
		/// <summary>
		/// Removes any old security attribute first so the key covers only the rest of the markup,
		/// then adds the key as decimal text.
		/// </summary>
		public static void AuthorizeXMLFile(XmlDocument dok)
		{
		    if(dok.DocumentElement.Attributes["security"]!=null)
			    dok.DocumentElement.Attributes.Remove(dok.DocumentElement.Attributes["security"]);
			uint uniqueKey = getUniqueStringKey(dok.InnerXml);
		    XmlNode attr= dok.CreateNode(XmlNodeType.Attribute, "security", "");
			attr.Value=uniqueKey.ToString();
			dok.DocumentElement.Attributes.SetNamedItem(attr);
		}

		/// <summary>
		/// Vyrabi specialni hashcode pro zadany soubor.
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public static uint GetUniqueFileKey(string filename)
		{
			// encryption key calculation
			try 
			{
				// Adds each byte times its 1-based position, with uint wrap-around. The final read
				// of -1 adds (uint)-1*key, and the later +=key cancels it, so bytes 1,2 give 5 and
				// bytes 2,1 give 4. A zero sum, as for an empty file, becomes uint.MaxValue.
				Stream filestr = new FileStream(filename, FileMode.Open);
				int i;
				uint uniqueKey=0;
				uint key=0;
				do
				{
					key++;
					i=filestr.ReadByte();
					uniqueKey += (uint)i*key;
				}
				while(i!=-1);
				uniqueKey+=key;
				if (uniqueKey==0 ) uniqueKey=~uniqueKey;
				filestr.Close();
				return uniqueKey;
			}
			catch(Exception) 
			{
				throw;
			}
		}

		/// <summary>
		/// "ab" gives 97*1+98*2 = 293, plus the count 2 = 295; an empty string sums to 0 and
		/// becomes uint.MaxValue.
		/// </summary>
		private static uint getUniqueStringKey(string str)
		{
			// encryption key calculation
			uint uniqueKey=0;
			uint key=0;
			char[] charStr=str.ToCharArray();
			foreach(char c in charStr)
			{
				key++;
				uniqueKey += (uint)c*key;
			}
			uniqueKey+=key;
			if (uniqueKey==0 ) uniqueKey=~uniqueKey;
			return uniqueKey;
		}

		/// <summary>
		/// Static set of full file paths, each key also its value, shared by every call.
		/// </summary>
		private static Hashtable directoryHtb= new Hashtable();
		/// <summary>
		/// Adds files depth-first, skipping paths already present; folders themselves aren't
		/// recorded.
		/// </summary>
		private static void directoryRecurse(string path)
		{
			string[] files=Directory.GetFiles(path);
			foreach(string file in files)
			{
				if(!directoryHtb.ContainsKey(file))
					directoryHtb.Add(file,file);
			}
			string[] dirs=Directory.GetDirectories(path);
			foreach(string dir in dirs)
			{
				directoryRecurse(dir);
			}

		}

		/// <summary>
		/// Vraci tabulku vsech souboru a adresare v zadanem adresari i podadresarich.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static DataTable GetDirecroryFilesDate(string path)
		{
			DataTable dt=new DataTable();
			dt.Columns.Add("file");
			dt.Columns.Add("date",typeof(DateTime));

			directoryHtb.Clear();
			directoryRecurse(path);
			int i=0;
			// Hashtable keys come in no set order, so the rows aren't sorted.
			string[] list=new string[directoryHtb.Count];
			foreach(object file in directoryHtb.Keys)
			{
				list[i]=file.ToString();
				i++;
			}
			// For C:\data\app, commonPath is C:\data, so C:\data\app\x.txt becomes \app\x.txt; a
			// path without a backslash makes Substring throw.
			string commonPath=path.Substring(0,path.LastIndexOf(@"\"));
			foreach(string file  in list)
			{
				DataRow r=dt.NewRow();
				r["file"]=file.Replace(commonPath,"");
				r["date"]=File.GetLastWriteTime(file);
				dt.Rows.Add(r);
			}
			dt.AcceptChanges();
			return dt;
		}

		/// <summary>
		/// Vytvori tabulku zmenenych dat souboru
		/// </summary>
		/// <param name="fileDateTable">nazev souboru </param>
		/// <returns></returns>
		public static DataTable getFileDateTable(string fileDateTable)
		{
			DataSet ds=new DataSet();
			ds.ReadXml(fileDateTable);
			return ds.Tables[0];
		}

		/// <summary>
		/// Nastavi logicke datum souboru podle zadane tabulky.
		/// </summary>
		/// <param name="dirPath"></param>
		/// <param name="fileDateTable"></param>
		public static void setFilesDate(string dirPath, DataTable fileDateTable)
		{
			// Each file is joined to dirPath with a backslash, and its date text is parsed in the
			// current culture.
			foreach(DataRow row in fileDateTable.Rows)
			{
				string file=row["file"].ToString();
				DateTime date=Convert.ToDateTime(row["date"].ToString());
				System.IO.File.SetLastWriteTime(dirPath + @"\" + file,date);
			}
		}


		/// <summary>
		/// Zapise file.crc se stejnou cestou a jmenem jako zadany soubor.
		/// </summary>
		/// <param name="filePath"></param>
		public static uint WriteCRC(string filePath)
		{
			// C:\pkg\data.zip gives C:\pkg\data.crc, which is overwritten and holds the key as
			// decimal text.
			string newFilePath = Path.GetDirectoryName(filePath) + @"\" + Path.GetFileNameWithoutExtension(filePath) + ".crc";
			uint crcCode = FileSecurity.GetUniqueFileKey(filePath);
					
			TextWriter tw=File.CreateText(newFilePath);
			tw.Write(crcCode.ToString());
			tw.Close();
			return crcCode;
		}

		/// <summary>
		/// UZIPUJE SOUBOR A DEKRIPTUJE
		/// </summary>
		/// <param name="zipSourceFile"></param>
		/// <param name="destDir"></param>
		public static void DeCompressDirectoryWithDecryptAndCRC(string zipSourceFile,string destDir,bool withDecrypt)
		{
			// The fixed temp folder is wiped at the start of each call, so leftovers from a failed
			// call are cleared by the next one.
			string tempPath=System.IO.Path.GetTempPath();
			tempPath+=@"CYVETO\ZaltevexUtils\CRCDeCompressor";
			if(Directory.Exists(tempPath)) 
			   System.IO.Directory.Delete(tempPath,true);
			System.IO.Directory.CreateDirectory(tempPath);

			// The outer zip must hold CRCCompressor\file.crc and file.zip; fileDateTable.xml there
			// is optional.
			Compression.ZipDecompress(zipSourceFile, tempPath);
			DataTable fileDateTable=null;
			if(System.IO.File.Exists(tempPath + @"\CRCCompressor\fileDateTable.xml"))
                fileDateTable=getFileDateTable(tempPath + @"\CRCCompressor\fileDateTable.xml");
			string crcFile=tempPath + @"\CRCCompressor\file.crc";
			System.IO.StreamReader sr = new System.IO.StreamReader(crcFile);
			string text=sr.ReadToEnd();
			uint crc=System.Convert.ToUInt32(text);
			sr.Close();

			string zipFile=tempPath + @"\CRCCompressor\file.zip";
			// The key is checked before decryption overwrites file.zip in place; on a mismatch the
			// temp folder stays.
			uint uniqueKey = GetUniqueFileKey(zipFile);
			if(uniqueKey!=crc)
				throw new OnlyMessageBoxException("CRC cislo hfi sourobu nesouhlasi!");
			
			Cipher c = new Cipher();
			if(withDecrypt) 
			   c.DecryptFile(zipFile, zipFile);
			Compression.ZipDecompress(zipFile, destDir); 
			if(fileDateTable!=null) 
			   setFilesDate(destDir,fileDateTable);
			System.IO.Directory.Delete(tempPath,true);
		}
	}
}
