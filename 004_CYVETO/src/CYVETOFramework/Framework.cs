/*
 * Loads icons and bitmaps from embedded assembly resources and composes them. IcoManager reads the
 * ICO container format with ICONDIR and ICONDIRENTRY, pulls out one sized image and caches
 * coloured placeholder bitmaps when a resource cannot be loaded. The same source also holds a
 * user-activity log record, two app-server singletons, an enumerable collection base and lazily
 * cached serialization settings. Last in the source is a password and directory proxy that either
 * goes through CallProcedure or calls the singleton directly.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Text;
using System.Runtime.Remoting.Messaging;//Message bus
using System.Reflection;  
using System.Windows.Forms;   
using System.IO;  
using System.Security.Cryptography;

using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Security.Principal;

using System.Security.Cryptography.X509Certificates;
using CYVETO.Servis;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework{
	/// <summary>
	/// IconLib je správce znalostí o ikonách. 
	/// </summary>
	public class IcoManager {
        
		/// <summary>
		/// Funkce pro nacteni ikony
		/// </summary>
		/// <param name="Hinstance">handle dllky</param>
		/// <param name="name">jmeno ikony</param>
		/// <param name="type">typ ikony</param>
		/// <param name="width">sirka ikony</param>
		/// <param name="height">vyska ikony</param>
		/// <param name="load">LR_DEFAULTCOLOR  0x00000200</param>
		/// <returns>nacteny obrazek</returns>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern IntPtr LoadImage(int Hinstance, string name ,int type, int width, int height , int load);



        /// <summary>
        /// Shared scratch list used by LoadImageFromIconStream to scale an icon when no entry has
        /// the exact size; it is cleared and reused on each such call.
        /// </summary>
        static ImageList imglist;
        /// <summary>
        /// Cached placeholder bitmaps returned by LoadBitmapFromIconResource; they are rebuilt when
        /// the requested width differs from imageSize.
        /// </summary>
        static Bitmap bmpGreen;
        static Bitmap bmpRed;


        /// <summary>
        /// Typ ICONDIR speciální
        /// </summary>
        public class ICONDIR {
            /// <summary>
            /// Mirrors the 6-byte ICO file header: reserved word, image type (1 for icons) and
            /// number of directory entries that follow.
            /// </summary>
            public Int16 wReserved;
            public Int16 wType;
            public Int16 wCount;

            public ICONDIR() {
                // A new header is reserved 0, type 1 and count 0; GetIconByIndex sets the count to
                // 1 before writing it.
                wReserved = (short)(wCount = 0);
                wType = 1;
            }

            public ICONDIR(Stream s) {
                ReadFromStream(s);
            }

            /// <summary>
            /// Reads three little-endian Int16 values from the current position and advances the
            /// stream by 6 bytes.
            /// </summary>
            public void ReadFromStream(Stream s) {
                BinaryReader br = new BinaryReader(s);
                wReserved = br.ReadInt16();
                wType = br.ReadInt16();
                wCount = br.ReadInt16();
            }
            public void WriteToStream(Stream s) {
                BinaryWriter bw = new BinaryWriter(s);
                bw.Write(wReserved);
                bw.Write(wType);
                bw.Write(wCount);
            }
            public int GetInStreamSize() {
                return 6;
            }
        }


        /// <summary>
        /// Typ ICONDIRENTRY speciální
        /// </summary>
        public class ICONDIRENTRY {
            /// <summary>
            /// Mirrors one 16-byte ICO directory entry; dwBytesInRes and dwImageOffset locate the
            /// image data, and the offset counts from the start of the icon file.
            /// </summary>
            public Byte bWidth;
            public Byte bHeight;
            public Byte bColorCount;
            public Byte bReserved;
            public Int16 wPlanes;
            public Int16 wBitCount;
            public Int32 dwBytesInRes;
            public Int32 dwImageOffset;

            public ICONDIRENTRY(Stream s) {
                ReadFromStream(s);
            }

            /// <summary>
            /// Reads entry nIndex without moving the caller's stream: it skips the 6-byte header,
            /// then 16 bytes per earlier entry, reads, and restores the saved position. For index 2
            /// the read starts at p + 6 + 32.
            /// </summary>
            public ICONDIRENTRY(Stream s, int nIndex) {
                long p = s.Position;
                ICONDIR id = new ICONDIR(s);
                s.Position += GetInStreamSize() * nIndex;
                ReadFromStream(s);
                s.Position = p;
            }

            public void ReadFromStream(Stream s) {
                BinaryReader br = new BinaryReader(s);
                bWidth = br.ReadByte();
                bHeight = br.ReadByte();
                bColorCount = br.ReadByte();
                bReserved = br.ReadByte();
                wPlanes = br.ReadInt16();
                wBitCount = br.ReadInt16();
                dwBytesInRes = br.ReadInt32();
                dwImageOffset = br.ReadInt32();
            }
            public void WriteToStream(Stream s) {
                BinaryWriter bw = new BinaryWriter(s);
                bw.Write(bWidth);
                bw.Write(bHeight);
                bw.Write(bColorCount);
                bw.Write(bReserved);
                bw.Write(wPlanes);
                bw.Write(wBitCount);
                bw.Write(dwBytesInRes);
                bw.Write(dwImageOffset);
            }
            public int GetInStreamSize() {
                return 16;
            }
        }


        /// <summary>
        /// Get icon count in iconstream
        /// </summary>
        public static int GetIconImageCount(Stream s) {
            // Peeks at the header's count and puts the position back, so later reads still start
            // at the icon's first byte.
            long p = s.Position;
            ICONDIR id = new ICONDIR(s);
            s.Position = p;
            return id.wCount;
        }

        /// <summary>
        /// Load image from icon stream
        /// </summary>
        public static Bitmap LoadImageFromIconStream(Stream s, int nWidth, int nHeight, int nColorDepth) {
            // Looks for an entry whose stored width and height match exactly. Both are single
            // bytes, so by the ICO standard a 256-pixel image is stored as 0 and will not match a
            // request for 256.
            int n = GetIconImageCount(s);
            for (int i = 0; i < n; i++) {
                ICONDIRENTRY ie = new ICONDIRENTRY(s, i);
                if (nWidth == ie.bWidth && nHeight == ie.bHeight)
                    return GetIconByIndex(s, i).ToBitmap();
            }
            // With no exact match, the whole icon goes into an ImageList sized to the request, so
            // the ImageList picks and scales an image to nWidth x nHeight.
            if (imglist == null)
                imglist = new ImageList();
            else
                imglist.Images.Clear();
            imglist.ImageSize = new System.Drawing.Size(nWidth, nHeight);
            imglist.Images.Add(new Icon(s));
            Image img = imglist.Images[0];
            return (Bitmap)img;
        }

        /// <summary>
        /// Get icon by index from iconstream
        /// </summary>
        public static Icon GetIconByIndex(Stream s, int nIndex) {
            // Builds a one-image ICO file in memory so that Icon can be made from just the chosen
            // entry.
            Icon ico = null;
            long p = s.Position;
            Stream os = new MemoryStream();
            ICONDIR id = new ICONDIR();
            id.wCount = 1;
            id.WriteToStream(os);
            ICONDIRENTRY ie = new ICONDIRENTRY(s, nIndex);
            long imgoff = ie.dwImageOffset;
            // The copied entry's offset is rewritten to 6 + 16 = 22, because in the new stream the
            // image bytes come right after one header and one entry.
            ie.dwImageOffset = id.GetInStreamSize() + ie.GetInStreamSize();
            ie.WriteToStream(os);
            //copy image
            Byte[] img = new byte[ie.dwBytesInRes];
            // The original offset counts from the icon's first byte, so it is added to p, the
            // position at entry. The source position is restored afterwards.
            s.Position = p + imgoff;
            s.Read(img, 0, ie.dwBytesInRes);
            os.Write(img, 0, ie.dwBytesInRes);
            s.Position = p;
            os.Position = 0;
            // Rewinding is needed because the Icon constructor reads from the current position of
            // os.
            ico = new Icon(os, ie.bWidth, ie.bHeight);
            return ico;
        }

        public static Bitmap SpojDveIkony(string ico1, string ico2) {
            return SpojDveIkony(ico1, ico2, 32);
        }

        public static Bitmap SpojDveIkony(string ico1, string ico2, int size) {
            // Holds a lock on the type while both bitmaps load, because the loading path shares
            // the static imglist, placeholder bitmaps and imageSize.
            lock (typeof(IcoManager)) {
                Bitmap bitmap1 = NavalBitmapuZIkony(ico1, size);
                Bitmap bitmap2 = NavalBitmapuZIkony(ico2, size);
                return SpojDveIkony(bitmap1, bitmap2);
            }
        }

        public static Bitmap SpojDveIkony(Bitmap bitmap1, Bitmap bitmap2) {

            // The overlay is drawn with offsets -3 and 3 over the first bitmap.
            return SpojDveIkony(bitmap1, bitmap2, -3, 3);
        }

        public static Bitmap PrevedDoBW(Bitmap bitmap) {
            return null;
        }

        public static Bitmap SpojDveIkony(Bitmap bitmap1, Bitmap bitmap2, int posunx, int posuny) {

            // Two layers go to MergeImages in array order: the first bitmap with default offsets,
            // then the second bitmap with the given offsets.
            MergeImageParameters local = MergeImageParameters.Default;
            local.Image = bitmap1;

            MergeImageParameters overlay = MergeImageParameters.Default;
            overlay.Image = bitmap2;
            overlay.OffsetX = posunx;
            overlay.OffsetY = posuny;

            return cDrawingUtils.MergeImages(new MergeImageParameters[] { local, overlay }) as Bitmap;
        }

		/// <summary>
		/// Returns the named icon resource. The inner catch covers a missing or unreadable resource
		/// and returns the embedded green icon; the outer catch covers a failed assembly load and
		/// returns the embedded red icon.
		/// </summary>
		public static Icon LoadIconFromResource(string AssemblyName, string iconName) {
			try {
				//pokus o nacteni ikony ze zadaneho assembly
				Assembly assembly = Assembly.Load( AssemblyName );
				Icon ico;
                try {
                    // A path is turned into a manifest resource name. With assembly "Images" and
                    // "C:\app\images\toolbar\open.ico", the case-insensitive search finds
                    // "images\", leaves "toolbar\open.ico", and that becomes resource
                    // "Images.toolbar.open.ico".
                    if (iconName.IndexOf("\\") > -1) {
                        string vstup = AssemblyName.ToLower() + "\\";
                        int pozice = iconName.ToLower().IndexOf(vstup);
                        int delka = vstup.Length;
                        iconName = iconName.Substring(pozice + delka, iconName.Length - pozice - delka);
                        iconName = iconName.Replace("\\", ".");
                    }

                    ico = new Icon(assembly.GetManifestResourceStream(AssemblyName + "." + iconName));
                } catch {
                    return new Icon(typeof(IcoManager).Assembly.GetManifestResourceStream("CYVETO.Sys.green.ico"));
                }
				return ico; //vraci ikonu
			} catch {
				//pokus o nacteni ikony ze zadaneho assembly selhal, vratim defaultni ikonu
				return new Icon(typeof(IcoManager).Assembly.GetManifestResourceStream("CYVETO.Sys.red.ico"));
			}
		} 
		/// <summary>
		///nacteni obrazku z resource
		/// </summary>
		/// <param name="AssemblyName">jmeno dllky</param>
		/// <param name="bitmapName">poloha v resource</param>
		/// <returns>nacteny obrazek</returns>
		public static Bitmap LoadBitmapFromResource(string AssemblyName, string bitmapName) {
			// Same path-to-resource mapping as LoadIconFromResource, but any failure, whether
			// loading the assembly or the resource, gives a new blank 100x100 bitmap.
			try {
				//Pokus o nacteni obrazku z resource
				Assembly assembly = Assembly.Load( AssemblyName ); //nacteni assembly
                Bitmap bitmap;
                try {
                    if (bitmapName.IndexOf("\\") > -1) {
                        string vstup = AssemblyName.ToLower() + "\\";
                        int pozice = bitmapName.ToLower().IndexOf(vstup);
                        int delka = vstup.Length;
                        bitmapName = bitmapName.Substring(pozice + delka, bitmapName.Length - pozice - delka);
                        bitmapName = bitmapName.Replace("\\", ".");
                    }

                    bitmap = new Bitmap(assembly.GetManifestResourceStream(AssemblyName + "." + bitmapName)); //nacteni stramu
                } catch {
                    bitmap = new Bitmap(100, 100);
                    return bitmap;
                }
				return bitmap; //navraceni bitmapy
			}
			catch {
                Bitmap bitmap = new Bitmap(100, 100);
                return bitmap;
			}
		} 
		
		public static Bitmap NavalBitmapuZIkony(string fileName, int size) {
            // Outside the web interface the application folder prefix is removed, so a full path
            // becomes relative to the application folder.
            if (Prizpusobeni.CYVETOAplication.Instance.CYVETORozhrani != Prizpusobeni.CYVETOAplication.CYVETOTypRozhrani.Web) {
                fileName = fileName.Replace(Enviroment.GetAppPath() + "\\", "");
            }
			if (fileName.IndexOf("\\") == 0) fileName = fileName.Remove(0, 1);
            string assemblyName = "Images";
			// The first path segment names the assembly. For "Toolbar\open.ico" the assembly is
			// "Toolbar"; a name of 7 characters or fewer, or one with no backslash, falls back to
			// "Images".
			if (fileName != null && fileName.Length > 7 && fileName.IndexOf("\\") != -1)
                assemblyName = fileName.Substring(0, fileName.IndexOf("\\"));
			// The colour depth is passed as 0, and width and height both use size, so the icon is
			// looked up as a square.
			return LoadBitmapFromIconResource(assemblyName, fileName, size, size, 0);
		}

        /// <summary>
        /// Pokusí se nastavit BitmapAImage na vrácenou Bitmapu z handle.
        /// Pokud se to nezdaří vrací null
        /// </summary>
        /// <param name="handle">handle z metody ExtractAssociatedIcon</param>
        /// <returns></returns>
        public static Bitmap NavalBitmapuZIkony(IntPtr handle) {
            // Bitmap.FromHicon raises ArgumentException for a handle it cannot use; in that case
            // null is returned instead of passing the exception on.
            Bitmap vratBitmap = null;
            try {
                vratBitmap = Bitmap.FromHicon(handle);
            } catch (ArgumentException) {
                //nic, řešeno vrácením null
            }
            return vratBitmap;
        }
		/// <summary>
		///nacteni obrazku z resource
		/// </summary>
		/// <param name="AssemblyName">jmeno dllky</param>
		/// <param name="bitmapName">poloha v resource</param>
		/// <returns>nacteny obrazek</returns>
		public static Bitmap LoadBitmapFromDll(string AssemblyName, string bitmapName) {
			try {
				//pokus o nacteni obrazku z resource
				Assembly assembly = Assembly.Load( AssemblyName ); //nacteni assembly
				// Scans the manifest names for an exact, case-sensitive match before opening the
				// stream. A missing name gives a 32-pixel green placeholder; any exception gives a
				// 32-pixel red one.
				string[] names = assembly.GetManifestResourceNames(); //nacteni jmen z dll
				bool nalezena = false;
				foreach (string s in names) { // cyklem porovnam zda nazev existuje
					if (s.Equals(AssemblyName + "." + bitmapName)) {
                        nalezena = true; break;
                    }
				}
				if (!nalezena)
					return EmptyBitmap(Color.Green, 32);
				Bitmap bitmap = new Bitmap(assembly.GetManifestResourceStream(AssemblyName + "." + bitmapName)); //nacteni stramu
				return bitmap; //navraceni bitmapy
			}
			catch {
				return EmptyBitmap(Color.Red, 32);
			}
		}

		/// <summary>
		/// Loads one size of an icon resource as a bitmap. The path mapping matches
		/// LoadIconFromResource, and the image is chosen through LoadImageFromIconStream.
		/// </summary>
		public static Bitmap LoadBitmapFromIconResource(string AssemblyName, string bitmapName, int nWidth, int nHeight, int nColorDepth) {
			try {
				//Pokus o nacteni obrazku z resource
				Assembly assembly = Assembly.Load(AssemblyName); //nacteni assembly
                Bitmap bitmap;
                try {
                    if (bitmapName.IndexOf("\\") > -1) {
                        int pozice = bitmapName.ToLower().IndexOf(AssemblyName.ToLower() + "\\");
                        int delka = (AssemblyName + "\\").Length;
                        bitmapName = bitmapName.Substring(pozice + delka, bitmapName.Length - pozice - delka);
                        bitmapName = bitmapName.Replace("\\", ".");
                    }
                    
                    bitmap = LoadImageFromIconStream(assembly.GetManifestResourceStream(AssemblyName + "." + bitmapName)
                        , nWidth, nHeight, nColorDepth); //nacteni stramu
				} catch {
					// A resource that fails to load gives the green placeholder. It is rebuilt
					// only when nWidth differs from the last placeholder size, so repeated
					// failures at one size share a single bitmap instance.
					if (!imageSize.Equals(nWidth))
						bmpGreen = EmptyBitmap(Color.Green, nWidth);
					if (bmpGreen == null)
						bmpGreen = EmptyBitmap(Color.Green, nWidth);
					imageSize = nWidth;
					return bmpGreen;
				}
				return bitmap; //navraceni bitmapy
			} catch {
				// A failed assembly load gives the red placeholder, cached the same way and
				// sharing imageSize with the green one.
				if (!imageSize.Equals(nWidth))
					bmpRed = EmptyBitmap(Color.Red, nWidth);
				if (bmpRed == null)
					bmpRed = EmptyBitmap(Color.Red, nWidth);
				imageSize = nWidth;
				return bmpRed;
			}
		} 

        /// <summary>
        /// Width of the most recently served placeholder; it starts at 0, so the first placeholder
        /// of any size is always built.
        /// </summary>
        private static int imageSize = 0;

        private static Bitmap EmptyBitmap(Color barva, int size) {
		// Draws a 1-pixel coloured border around a white square, then both diagonals in the same
		// colour.
		Bitmap b = new Bitmap(size, size);
            int width = b.Width, height = b.Height;
			
			for (int i = 0; i < width; i++) {
				for (int j = 0; j < height; j++) {
					if (i < 1 || i > width - 2 || j < 1 || j > height - 2)
						b.SetPixel(i,j, barva);
					else
						b.SetPixel(i,j, Color.White);
				}
				// For i = 0 the second diagonal's y equals height, which is out of range. The
				// SetPixel exception is swallowed so only that pixel is skipped and the loop goes
				// on.
				try {
					b.SetPixel(i, width * i / height, barva);
					b.SetPixel(i, height - height * i / width, barva);
				} catch {}
			}
			return b;
		}

	}



}

//**********************************************************
//**********************************************************

namespace CYVETO.Servis {
    /// <summary>
    /// One user-activity log record: date, user id, agenda, action and detail, stored in the
    /// cUserActivity database object.
    /// </summary>
    [Serializable()]
    public class cUserActivity : SmallBaseObject {


        //prvni aktualizace parametru urcujícího, zda se má logovat bude provedena do 10 minut po prvním spusteni logovaného prvku
        private static DateTime
            posledniAktualizaceParametruLogovat;

        private DBDateTime datumZapisu;
        private DBGuid cUzivatel_id;
        private DBString agenda;
        private DBString akce;
        private DBString detail;

        public  cUserActivity(DBGuid sId) : base(sId) {
        }


        public override string SQLObjectName {
            get {
                return "cUserActivity";
            }
        }

        private static bool
            logovat = false;

        /// <summary>
        /// Re-reads the LogovatUserActivity parameter at most every 10 minutes and compares it to
        /// "true" without regard to case. The timestamp is set before the lookup, so a failing
        /// lookup keeps the previous value (false at first) for another 10 minutes.
        /// </summary>
        private static bool Logovat {
            get {
                try {
                    if ((DateTime.Now - posledniAktualizaceParametruLogovat).TotalMinutes > 10) {
                        posledniAktualizaceParametruLogovat = DateTime.Now;
                        string tmpLogovat = cParametr.DejHodnotu("OO", "GC", "LogovatUserActivity", Session.Current.ID);
                        logovat = tmpLogovat.ToLower() == "true";
                    }
                }
                catch (Exception){
                }
                return logovat;
            }   
        }

        /// <summary>
        /// Writes a record only while logging is enabled, using the current session's user. Any
        /// error from ClientSave is swallowed, so logging never breaks the calling action.
        /// </summary>
        public static void ZalogujAkci(DBGuid sId, string akce, string agenda, string detail) {
            if (Logovat) {
                cUserActivity ua = new cUserActivity(sId);
                ua.Akce = (DBString)akce;
                ua.Agenda = (DBString)agenda;
                ua.Detail = (DBString)detail;
                ua.CUzivatel_id = Session.Current.CUzivatel_id;
                try { //ošetření pro případ nepovedení logování, prasklé databází atp
                    ua.ClientSave();
                } catch (Exception) {                    
                }
            }
        }



        public override void ServerLoad(string Guid) {

            // Reads the first row of the loaded data set, so an empty result raises an exception
            // here. Each column passes through ToString before conversion to its DB type.
            DataSet ds = LoadDataset(Guid);

            this.ID = ds.Tables[0].Rows[0]["id"].ToString();
            this.datumZapisu = (DBDateTime)ds.Tables[0].Rows[0]["datumZapisu"].ToString();
            this.cUzivatel_id = (DBGuid)ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
            this.agenda = (DBString)ds.Tables[0].Rows[0]["agenda"].ToString();
            this.akce = (DBString)ds.Tables[0].Rows[0]["akce"].ToString();
            this.detail = (DBString)ds.Tables[0].Rows[0]["detail"].ToString();
        }

        public override void ServerSave() {

            // FillEmpty supplies a one-row data set. Every field is copied through .Value before
            // SaveDataSet, so all five fields must be set first.
            CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];


            row["datumZapisu"] = datumZapisu.Value;
            row["cUzivatel_id"] = cUzivatel_id.Value;
            row["agenda"] = agenda.Value;
            row["akce"] = akce.Value;
            row["detail"] = detail.Value;

            base.SaveDataSet(ds);
        }

        public DBDateTime DatumZapisu {
            get {
                return datumZapisu;
            }
            set {
                datumZapisu = value;
            }
        }

        public DBGuid CUzivatel_id {
            get {
                return cUzivatel_id;
            }
            set {
                cUzivatel_id = value;
            }
        }

        public DBString Agenda {
            get {
                return agenda;
            }
            set {
                agenda = value;
            }
        }

        public DBString Akce {
            get {
                return akce;
            }
            set {
                akce = value;
            }
        }

        public DBString Detail {
            get {
                return detail;
            }
            set {
                detail = value;
            }
        }

    }



}

namespace CYVETO.CYVETOFramework {

    /// <summary>
    /// App-server singleton that replaces the stored list of selected cost centres for a session
    /// and report.
    /// </summary>
    [ServerSide(ServerMode.AppServer)]
	internal class cStrediskaVyberSingl :cBaseForSingl	{

		public cStrediskaVyberSingl()	{
			
		}
        [MethodSingl()]
        public void SaveSelectedStred(DBGuid sId,DataTable tmpDataTable,string sestava,bool ok) {
            // Existing rows for this session and report are deleted before anything else. Even
            // when ok is false the delete still runs, which leaves the selection empty.
            cBaseDataCommunication.SpustSQLProceduru("dsp_cStrediskaVyberObj_delete",sId,sestava);               //vymaze soucasné hodnoty
            try {
                if (ok) {
                    // One object is reused for every row; Reset after each ServerSave clears it so
                    // the next row is saved as a new record.
                    cStrediskaVyber novy = new cStrediskaVyber(sId);
                    foreach (DataRow row in tmpDataTable.Rows) {
                        novy.Sestava = (DBString)row["sestava"].ToString();
                        novy.Nazev = (DBString)row["nazev"].ToString();
                        novy.Cislo = (DBString)row["cislo"].ToString();
                        novy.CStredisko_id = (DBGuid)row["cStredisko_id"].ToString();
                        novy.CUzivatel_id = (DBGuid)row["cUzivatel_id"].ToString();
                        novy.ServerSave();
                        novy.Reset();
                    }
                }        
            }
            catch (Exception) {
                throw;
            }        
        }
	}
}

namespace CYVETO.CYVETOFramework{
    /// <summary>
    /// Manages server multiinstance
    /// </summary>
    [ServerSide(ServerMode.AppServer)]
    internal class cServerSoubehSingl : cBaseForSingl {

		/// <summary>
		/// App-server singleton whose methods each hand straight on to cServerSoubeh.Instance, so
		/// all callers share one register of concurrent-access records.
		/// </summary>
		public cServerSoubehSingl() {
		}

        [MethodSingl()]
        public string PridejZaznam(string objektID, string loginName) {
            return cServerSoubeh.Instance.PridejZaznam(objektID, loginName);
        }

        [MethodSingl()]
        public void OdeberZaznam(string uid) {
            cServerSoubeh.Instance.OdeberZaznam(uid);
        }

        [MethodSingl()]
        public DataTable SeznamSoubehu(string objektID) {
            return cServerSoubeh.Instance.SeznamSoubehu(objektID);
        }
	}
}
namespace CYVETO.LanbeVan.SpisovaSluzba {
    using CYVETO.CYVETOFramework;

    /// <summary>
    /// Base for collections loaded with an optional where filter; it also acts as its own
    /// enumerator over arstring.
    /// </summary>
    [Serializable()]
    public abstract class cAVCollection : SmallBaseObject, System.Collections.IEnumerator {
        private string where = null;
        public cAVCollection(DBGuid sId) : base(sId) {
        }

        public override string SQLObjectName {
            get {
                return "";
            }
        }

        public string Where {
            get {
                return where;
            }
            set {
                where = value;
            }
        }

        /// <summary>
        /// The where value goes to the server as the "where" additional parameter and may be null.
        /// </summary>
        public override Hashtable GetAdditionalParams() {
            Hashtable ht = new Hashtable();
            ht.Add("where", where);
            return ht;
        }

        public override void ServerLoad(string Guid) {
            
        }

        /// <summary>
        /// Wraps the one table returned by VratTabulkuZSQL for SQLObjectName and the where
        /// parameter in a new DataSetMain.
        /// </summary>
        protected override CYVETO.Sys.Data.DataSetMain LoadDataset(string uid) {
            CYVETO.Sys.Data.DataSetMain dsm = new Sys.Data.DataSetMain();
            dsm.Tables.Add(cBaseDataCommunication.VratTabulkuZSQL(null, this.SQLObjectName, this.SessionId, null, GetAdditionalParams()));
            return dsm;
        }
        
        /// <summary>
        /// Returns the object itself, so every enumeration shares the same position. Reset must be
        /// called before enumerating the same object again.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() {
            return this;
        }

        public object[] arstring;
        private int i = -1;

        /// <summary>
        /// Moves the index forward first, so the first call points at element 0. It returns false
        /// once the index reaches the array length.
        /// </summary>
        public bool MoveNext() {
            i++;
            if (i >= arstring.Length)
                return false;
            else
                return true;
        }

        public override void Reset() {
            i = -1;
        }

        public object Current {
            get { return arstring[i]; }
        }
    }
}


namespace CYVETO.CYVETOFramework {
    using System;
    using System.Text;


/// <summary>
/// Caches server-side serialization settings (row and column separators, null marker, date-time
/// mask) that are fetched once through SQLDataObjectSingl_Proxy.
/// </summary>
public class SQLDataObject {

    public SQLDataObject() {
    }

    /// <summary>
    /// Decodes bytes with Windows code page 1250, the encoding used on the app server.
    /// </summary>
    internal static string prevedPoleBNaStringJakoNaAppServeru(byte[] bs) {
        return System.Text.Encoding.GetEncoding(1250).GetString(bs);
    }

    private static string oddelovacRadkuStringDef = null;
    private static string oddelovacSloupcuStringDef = null;

    /// <summary>
    /// The character '\0' marks "not loaded yet", so a separator whose real value is '\0' would be
    /// fetched again on every call.
    /// </summary>
    private static char oddelovacRadkuCharDef = '\0';
    private static char oddelovacSloupcuCharDef = '\0';

    private static string oddelovacRadku = null, oddelovacSloupcu = null, nullSloupecRadek = null,
        maskaProSerializaciDateTimuDef = null;

    private static DBBool povolitSerializaciDTPodleMaskyServer = (DBBool)(string)null;

    private static AvTrace.TypSerializaceNactenychDatServerEnum typSerializaceNactenychDatServer 
        = AvTrace.TypSerializaceNactenychDatServerEnum.dataSetBezSchemat;

    /// <summary>
    /// Clears only the separator and null-marker caches, so the next getters fetch them again. The
    /// date-time mask, the mask flag and the serialization type keep their values.
    /// </summary>
    public static void VymazCacheOddelovacuAtd() {
       oddelovacRadkuStringDef = null;
       oddelovacSloupcuStringDef = null;
       oddelovacRadkuCharDef = '\0';
       oddelovacSloupcuCharDef = '\0';
       oddelovacRadku = null;
       oddelovacSloupcu = null;
       nullSloupecRadek = null;
    }

    /// <summary>
    /// Each getter follows one pattern: if the cached value is still the null sentinel, fetch it
    /// without cache through the proxy, store it and return it.
    /// </summary>
    public static string GetOddelovacRadkuStringDef() {
        if (oddelovacRadkuStringDef == null) {
            oddelovacRadkuStringDef = SQLDataObjectSingl_Proxy.GetOddelovacRadkuStringDefBezCache();
        }
        return oddelovacRadkuStringDef;
    }

    public static string GetOddelovacSloupcuStringDef() {
        if (oddelovacSloupcuStringDef == null) {
            oddelovacSloupcuStringDef = SQLDataObjectSingl_Proxy.GetOddelovacSloupcuStringDefBezCache();
        }
        return oddelovacSloupcuStringDef;
    }

    public static char GetOddelovacRadkuCharDef() {
        if (oddelovacRadkuCharDef == '\0') {
            oddelovacRadkuCharDef = SQLDataObjectSingl_Proxy.GetOddelovacRadkuCharDefBezCache();
        }
        return oddelovacRadkuCharDef;
    }

    public static char GetOddelovacSloupcuCharDef() {
        if (oddelovacSloupcuCharDef == '\0') {
            oddelovacSloupcuCharDef = SQLDataObjectSingl_Proxy.GetOddelovacSloupcuCharDefBezCache();
        }
        return oddelovacSloupcuCharDef;
    }

	public static string GetOddelovacRadku() {
		if (oddelovacRadku == null) {
            oddelovacRadku = SQLDataObjectSingl_Proxy.GetOddelovacRadkuBezCache();
        }
		return oddelovacRadku;
	}

    public static string GetOddelovacSloupcu() {
		if (oddelovacSloupcu == null) {
            oddelovacSloupcu = SQLDataObjectSingl_Proxy.GetOddelovacSloupcuBezCache();
        }
		return oddelovacSloupcu;
	}

	public static string GetNullSloupecRadek() {
		if (nullSloupecRadek == null) {
			nullSloupecRadek = SQLDataObjectSingl_Proxy.GetNullSloupecRadekBezCache();
        }
		return nullSloupecRadek;
	}

    public static string GetMaskaProSerializaciDateTimuDef() {
        if (maskaProSerializaciDateTimuDef == null) {
            maskaProSerializaciDateTimuDef = SQLDataObjectSingl_Proxy.GetMaskaProSerializaciDateTimuDefBezCache();
        }
        return maskaProSerializaciDateTimuDef;
    }
    /// <summary>
    /// A DBBool made from a null string is in the IsNull state, which means "not fetched"; after
    /// the fetch the method returns IsTrue.
    /// </summary>
    public static bool GetPovolitSerializaciDTPodleMaskyServer() {
        if (povolitSerializaciDTPodleMaskyServer.IsNull) {
            povolitSerializaciDTPodleMaskyServer = (DBBool)SQLDataObjectSingl_Proxy.GetPovolitSerializaciDTPodleMaskyServerBezCache();
        }
        return povolitSerializaciDTPodleMaskyServer.IsTrue;
    }

    /// <summary>
    /// Changes only the value reported by GetTypSerializaceNactenychDatServer; until it is called
    /// that value is dataSetBezSchemat.
    /// </summary>
    internal static void nastavTypSerNacDatSerJenProInfoNaClientu(CYVETO.Sys.AvTrace.TypSerializaceNactenychDatServerEnum typSerNacDatServer) {
        typSerializaceNactenychDatServer = typSerNacDatServer;
    }

    public static AvTrace.TypSerializaceNactenychDatServerEnum GetTypSerializaceNactenychDatServer() {
        return typSerializaceNactenychDatServer;
    }
}
}
namespace CYVETO.Rights {
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using CYVETO.CYVETOFramework;
using System.Reflection;

/// <summary>
/// Static proxy for cOverHesloSingl. When AvTrace.OnlyOneProxy is set, each call goes through
/// CallProcedure.Invoke by method name and the result is cast back; otherwise a new cOverHesloSingl
/// is created and called directly.
/// </summary>
public class cOverHesloSingl_Proxy {
    public static bool Zkontroluj(DBString login, DBString heslo, string cUzivatel_id, DBGuid sId) {
        if (CYVETO.Sys.AvTrace.OnlyOneProxy) {
            // The method name is passed as a string, so it and the argument list must match a
            // method on cOverHesloSingl.
            return (bool)CYVETO.CYVETOFramework.CallProcedure.Invoke(typeof(cOverHesloSingl), "Zkontroluj", login, heslo, cUzivatel_id, sId);
        } else {
            cOverHesloSingl singl = new cOverHesloSingl();
            return singl.Zkontroluj(login, heslo, cUzivatel_id, sId);
        }
    }
    public static bool Authenticate(string Identity) {
        if (CYVETO.Sys.AvTrace.OnlyOneProxy) {
            return (bool)CYVETO.CYVETOFramework.CallProcedure.Invoke(typeof(cOverHesloSingl), "Authenticate", Identity);
        } else {
            cOverHesloSingl singl = new cOverHesloSingl();
            return singl.Authenticate(Identity);
        }
    }
    public static UserAccountControlFlags GetUserAccountFlagStatus(string Identity) {
        if (CYVETO.Sys.AvTrace.OnlyOneProxy) {
            return (UserAccountControlFlags)CYVETO.CYVETOFramework.CallProcedure.Invoke(typeof(cOverHesloSingl), "GetUserAccountFlagStatus", Identity);
        } else {
            cOverHesloSingl singl = new cOverHesloSingl();
            return singl.GetUserAccountFlagStatus(Identity);
        }
    }
    /// <summary>
    /// The Invoke path uses the same name "Authenticate" as the one-argument overload; the two are
    /// told apart only by the arguments passed.
    /// </summary>
    public static bool Authenticate(string UserName, string Password, string Domain) {
        if (CYVETO.Sys.AvTrace.OnlyOneProxy) {
            return (bool)CYVETO.CYVETOFramework.CallProcedure.Invoke(typeof(cOverHesloSingl), "Authenticate", UserName, Password, Domain);
        } else {
            cOverHesloSingl singl = new cOverHesloSingl();
            return singl.Authenticate(UserName, Password, Domain);
        }
    }
    public static System.Collections.Generic.List<string> GetUserGroups(string Identity) {
        if (CYVETO.Sys.AvTrace.OnlyOneProxy) {
            return (System.Collections.Generic.List<string>)CYVETO.CYVETOFramework.CallProcedure.Invoke(typeof(cOverHesloSingl), "GetUserGroups", Identity);
        } else {
            cOverHesloSingl singl = new cOverHesloSingl();
            return singl.GetUserGroups(Identity);
        }
    }
    /// <summary>
    /// Returns the user list data set for session sId. The Invoke path casts the result to DataSet,
    /// so any other return type fails with an invalid cast.
    /// </summary>
    public static DataSet VratSeznamUzivatelu(DBGuid sId) {
        if (CYVETO.Sys.AvTrace.OnlyOneProxy) {
            return (System.Data.DataSet)CYVETO.CYVETOFramework.CallProcedure.Invoke(typeof(cOverHesloSingl), "VratSeznamUzivatelu", sId);
        } else {
            cOverHesloSingl singl = new cOverHesloSingl();
            return singl.VratSeznamUzivatelu(sId);
        }
    }
}
}
