/*
 * Shows rows from a data source as a tree in a WinForms user control, and a derived control pairs
 * that tree with a list loaded for the selected node. Data goes from objektProLoad through
 * AvSeznamSCudly.GetTable into TreeView.SetDataTable. Requery does this synchronously, while
 * RequeryVeVlakne first rebuilds an empty tree, then loads the table on a worker thread and hands
 * it back to the UI thread through BeginInvoke. Loading state is tracked by
 * nastavProbihaNacitaniDat, which also drives a nested wait-cursor counter and
 * ProbihaNacitaniDatEvent. Tree row changes reach OnSynchronize, which passes them to the linked
 * AvISynchronize object and to SynchronizeEvent; in the derived control they also requery the list
 * by the row's key.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Interfaces;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYVETO.WinControls.Custom;
using System.Threading;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Utils;
using System.Data.SqlClient;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Seznam zobrazeny jako strom.
	/// </summary>
	public class AvTreeViewSCudly : System.Windows.Forms.UserControl, CYVETO.WinControls.Interfaces.ISeznamSCudly, CYVETO.CYVETOFramework.IOdstranSiObjekty, CYVETO.WinControls.Interfaces.ICount, CYVETO.WinControls.Prizpusobeni.ITreeViewSeVsemaVlastnostma, CYVETO.Prizpusobeni.ITreeViewProAgendu, CYVETO.WinControls.Interfaces.ISeznamProMenu, CYVETO.Prizpusobeni.IDataGridProAgendu
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Receives the Synchronize call from OnSynchronize on each tree row change, while BLock is
		/// held.
		/// </summary>
		private AvISynchronize objektProSynchronizaci;
		public AvTreeView TreeView;
		private bool bLock = false;


		private IDataSource objektProLoad;
		/// <summary>
		/// Tells worker-thread code whether BeginInvoke can be used; the HandleCreated and
		/// HandleDestroyed handlers keep it current.
		/// </summary>
		private bool hasHandle=false;
		/// <summary>
		/// Column names that requery passes to TreeView.SetDataTable: node id, node text and parent
		/// id.
		/// </summary>
		private string idIdentifier = "id";
		private string idText;
		private string idParentIdentifier;
		/// <summary>
		/// While true, nastavProbihaNacitaniDat ignores every call, so a manual loading state set
		/// by NastavRucneProbihaNacitaniDat is not ended by automatic loads.
		/// </summary>
		private bool zapnutoRucne = false;
		/// <summary>
		/// Nesting depth of wait-cursor requests: raised by nahodHodiny and lowered by shodHodiny.
		/// </summary>
		private int pocetHodin = 0;
		private bool probihaNacitaniDat=false;
		private bool nevyhazujCekaciOkno = false;
		private ProbihaNacitaniDatDelegate probihaNacitaniDatHandler;
		/// <summary>
		/// Set by the worker when its table is ready before any handle exists; the HandleCreated
		/// handler then posts the refresh.
		/// </summary>
		private bool zavolejBeginInvoke=false;
		/// <summary>
		/// True from RequeryVeVlakne until zlikvidujThreadRequery; it tells requery to use
		/// tableProVlakno instead of loading again.
		/// </summary>
		bool veVlakne=false;
		/// <summary>
		/// Table loaded by the worker thread; requery consumes it once.
		/// </summary>
		System.Data.DataTable tableProVlakno = null;
		/// <summary>
		/// Identifies the latest worker load; a thread whose own guid no longer matches this field
		/// discards its result and its errors.
		/// </summary>
		string guidForThread = null;
		private AvFramesSeznamDetail mainFrame;
		string uid;
		private bool odstranSiObjektyVolano = false;
		/// <summary>
		/// Last UID and row seen by OnSynchronize, kept even while sync events are suppressed, so
		/// FirstSynchronize can replay them.
		/// </summary>
		private string lastUID = null;
		DataRow lastDataRow = null;
		/// <summary>
		/// Lets FirstSynchronize replay only once.
		/// </summary>
		private bool probehloFirstSynchronize = false;
		bool nevyvolavejSynchroEventy = false;

		public AvTreeViewSCudly()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Reading Handle creates the window handle if it does not exist yet, so hasHandle
			// normally starts true.
			if (this.Handle!=IntPtr.Zero) hasHandle=true;
			this.HandleCreated +=new EventHandler(AvSeznamSCudly_HandleCreated);
			this.HandleDestroyed+=new EventHandler(AvTreeViewSCudly_HandleDestroyed);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Aborts any running background load; with abort set, zlikvidujThreadRequery also asks
			// the server to end the select procedure before the control is disposed.
			zlikvidujThreadRequery(true);
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		public AvISynchronize ObjektProSynchronizaci
		{
			get
			{
				return this.objektProSynchronizaci;
			}
			set
			{
				this.objektProSynchronizaci = value;
			}
		}
		/// <summary>
		/// This and the image properties and methods below forward directly to the inner
		/// AvTreeView.
		/// </summary>
		public bool IgnorujChybejiciNody
		{
			get
			{
				return TreeView.IgnorujChybejiciNody;
			}
			set
			{
				TreeView.IgnorujChybejiciNody = value;
			}
		}
		public IDataSource ObjektProLoad
		{
			get
			{
				return this.objektProLoad;
			}
			set
			{
				this.objektProLoad = value;
			}
		}
		public string IDIdentifier
		{
			get
			{
				return this.idIdentifier;
			}
			set
			{
				this.idIdentifier = value;
			}
		}
		public string IDText
		{
			get
			{
				return this.idText;
			}
			set
			{
				this.idText = value;
			}
		}
		public string IDParentIdentifier
		{
			get
			{
				return idParentIdentifier;
			}
			set
			{
				idParentIdentifier = value;
			}
		}

		public bool BLock
		{
			get
			{
				return bLock;
			}
			set
			{
				bLock = value;
			}
		}
		
        /// <summary>
        /// Název obrázku, který má být vyberán podle hodnoty sloupce ImageIndexField.
        ///    Ukázka definice obrázku:
        ///        w12-DodaciListDialog1required||w16-DodaciListDialog1withoutRequired
        /// </summary>
        ///
        public string Picture
		{
			get
			{
				return TreeView.Picture;
			}
			set
			{
				TreeView.Picture=value;
			}
		}

		/// <summary>
		/// Název obrázku, který má být vyberán podle hodnoty sloupce SelectedImageIndexField.
		/// </summary>
		public string SelectedPicture
		{
			get
			{
				return TreeView.SelectedPicture;
			}
			set
			{
				TreeView.SelectedPicture=value;
			}
		}
		
		/// <summary>
		/// Jmeno sloupce, z ktereho se ctou ImageIndex pro obrazky. Vychozi je StatusImageIndex (sloupec se muze vygenerovat
		/// pomoci stavovych oken v editoru)
		/// </summary>
		public string ImageIndexField
		{
			get
			{
				return TreeView.ImageIndexField;
			}
			set
			{
				TreeView.ImageIndexField=value;
			}
		}

		/// <summary>
		/// Jmeno sloupce, z ktereho se ctou ImageIndex pro obrazky u vybrane atributu. Vychozi je StatusImageIndex (sloupec se muze vygenerovat
		/// pomoci stavovych oken v editoru)
		/// </summary>
		public string SelectedImageIndexField
		{
			get
			{
				return TreeView.SelectedImageIndexField;
			}
			set
			{
				TreeView.SelectedImageIndexField=value;
			}
		}

		/// <summary>
		/// Metoda přidá obrázek do pole images. Složka je přidaná automaticky.
		/// </summary>
		/// <param name="imageFileName"></param>
		public void AddImage(string imageFileName)
		{
			TreeView.AddImage(imageFileName);
		}
		/// <summary>
		/// Metoda odstraní obrázek z pole images na daném indexu.
		/// </summary>
		/// <param name="imageIndex"></param>
		public void RemoveImageAt(int imageIndex)
		{
			TreeView.RemoveImageAt(imageIndex);
		}
		/// <summary>
		/// Metoda smaže každý obrázek z dataGridu.
		/// </summary>
		public void ClearImages()
		{
			TreeView.ClearImages();
		}
		
		/// <summary>
		/// Lze rucne nastavit, zda probiha nacitani dat.
		/// Par 1.  true, pokud se jedna o prubeh nacitani
		/// Par 2.  informace o activite pro GUI
		/// </summary>
		public void NastavRucneProbihaNacitaniDat(bool probiha, string text)
		{
			// The manual flag is cleared first so the call below is not ignored; it is then kept
			// set only when loading was switched on, so switching it off re-enables automatic
			// calls.
			zapnutoRucne = false;
			nastavProbihaNacitaniDat(probiha,text);
			zapnutoRucne = probiha;
		}

		/// <summary>
		/// Subscribers are kept in a private delegate that nastavProbihaNacitaniDat invokes with
		/// this control's UID, the loading flag and the text.
		/// </summary>
		public event ProbihaNacitaniDatDelegate ProbihaNacitaniDatEvent
		{
			add // Call this method to register.
			{
				probihaNacitaniDatHandler += value;
			}
			remove // Call this method to unregister.
			{
				probihaNacitaniDatHandler -= value;
			}
		}

		/// <summary>
		/// Updates the loading flag and the wait-cursor counter, then notifies subscribers; an
		/// exception from a handler is reported and not rethrown.
		/// </summary>
		private void nastavProbihaNacitaniDat(bool probiha, string text)
		{
			try
			{
				if (zapnutoRucne==false)
				{
					this.probihaNacitaniDat = probiha;
					if (probiha) nahodHodiny(); else shodHodiny();
					if (probihaNacitaniDatHandler!=null) probihaNacitaniDatHandler.Invoke(uid,probiha,text);
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
		}

		private void nahodHodiny()
		{
			pocetHodin++;
			this.Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// Trace: RefreshDataset and then Requery each switch loading on, so the count is 2. When
		/// Requery ends, the count drops to 1 and, with the flag now false, the cursor is left as
		/// is. When RefreshDataset ends, the count reaches 0 and the cursor returns to Default.
		/// </summary>
		private void shodHodiny()
		{
			pocetHodin--;
			if (pocetHodin<1) this.Cursor = Cursors.Default; else
			{
				if (probihaNacitaniDat) this.Cursor = Cursors.AppStarting;
			}
		}

		public bool ProbihaNacitaniDat
		{
			get
			{
				return probihaNacitaniDat;
			}
		}

		public bool NevyhazujCekaciOkno
		{
			get
			{
				return this.nevyhazujCekaciOkno;
			}
			set
			{
				nevyhazujCekaciOkno = value;
			}
		}


		
		Thread threadRequery;
		public void RequeryVeVlakne()
		{
			// Falls back to the synchronous Requery when AvTrace disallows threaded requery, or
			// for one user type.
			if (AvTrace.PovolitRequeryVeVlakne==false || AvTrace.UserType==AvTrace.UserTypeEnum.Seneca)
			{
				Requery();
				return;
			}

			string portalID = null;
			if (nevyhazujCekaciOkno==false)
			{
				string strValue = "Právě se načítají data.";	//  v kazdem pripade nutnost
				if (CYVETO.Sys.AvTrace.UserType==CYVETO.Sys.AvTrace.UserTypeEnum.Bart)
					if (objektProLoad.SQLObjectName!=null)
						strValue += " ("+objektProLoad.SQLObjectName.ToString()+")";

				portalID = CekaciOkno.NahodOkno(strValue);
			}
			
			try
			{
				veVlakne=true;
				// This loading request stays open, keeping the wait cursor, until refreshniVInvoke
				// or ukonciNacitaniZVlakna closes it on the UI thread.
				nastavProbihaNacitaniDat(true,null);
				string where = objektProLoad.Where;
				// The SQL condition 1=2 matches no rows, so the synchronous Requery below only
				// empties the tree. The real filter is restored in finally even if Requery throws,
				// so the worker loads with it.
				objektProLoad.Where = " 1=2 ";
				try
				{
					Utils.Utils.AvApplicationDoEvents();
					Requery();
				}
				finally
				{
					objektProLoad.Where = where;
				}
				Utils.Utils.AvApplicationDoEvents();
				threadRequery= new Thread(new ThreadStart(nactiTabluVeVlakne));
				threadRequery.Start();
			}
			catch (Exception)
			{
				nastavProbihaNacitaniDat(false,null);
				throw;
			}
			finally	//  pojistka
			{
				// The wait window closes as soon as the worker has started, not when its load
				// finishes.
				CekaciOkno.ShodOkno(portalID);
			}
		}

		void nactiTabluVeVlakne()
		{
			// Each load gets a fresh guid in the shared field. A newer RequeryVeVlakne, or
			// OdstranSiObjekty, replaces or clears it; the check after loading then throws
			// InvisibleException, which the general catch swallows because the guids differ.
			string guid = Guid.NewGuid().ToString().ToLower();
			this.guidForThread = guid;
			bool changeConnection;
			try
			{
				Utils.Utils.AvApplicationDoEvents();
				changeConnection = objektProLoad.PermanentConnection;
				// The worker loads with PermanentConnection off and sets the previous value back
				// after GetTable returns.
				objektProLoad.PermanentConnection=false;
				tableProVlakno = AvSeznamSCudly.GetTable(objektProLoad, null);
				objektProLoad.PermanentConnection = changeConnection;
				if (guidForThread!=guid) throw new CYVETO.CYVETOFramework.Exceptions.InvisibleException();
				// The table must be applied on the UI thread; without a handle, the refresh is
				// deferred to AvSeznamSCudly_HandleCreated through zavolejBeginInvoke.
				if (this.hasHandle) this.BeginInvoke(new EventHandler(this.refreshniVInvoke));
				else this.zavolejBeginInvoke=true;
			}
			catch (InvalidOperationException) {if (guidForThread==guid) ukonciNacitaniZVlakna();}
			catch (System.Threading.ThreadAbortException) 
			{
				//Když se ThreadAbortException spouští explicitně v rámci programu je nutné na konci obsluhy
				// zavolat metodu Thread.ResetAbort, jinak jsou automaticky spouštěny výjimky ThreadAbortException
				//v operacích, které vyžadují spuštění nového kódu (jako blokování).
				CYVETO.Sys.SharedFramework.ResetAbort();
				if (guidForThread==guid) ukonciNacitaniZVlakna();
			}
			catch (Exception ex)
			{
				if (guidForThread==guid)
				{
					ukonciNacitaniZVlakna();
					CYVETOErrors.UserErrors(ex);
				}
			}
		}

		/// <summary>
		/// Ends the loading state after a failed worker load, marshalled to the UI thread when a
		/// handle exists; an InvalidOperationException from BeginInvoke is ignored.
		/// </summary>
		private void ukonciNacitaniZVlakna()
		{
			try
			{
				if (this.hasHandle) this.BeginInvoke(new MethodInvoker(delegate { nastavProbihaNacitaniDat(false,null); }));
				else nastavProbihaNacitaniDat(false,null);
			}
			catch (InvalidOperationException) {}
		}

		private void AvTreeViewSCudly_HandleDestroyed(object sender, EventArgs e)
		{
			hasHandle=false;
		}
		private void AvSeznamSCudly_HandleCreated(object sender, EventArgs e)
		{
			hasHandle=true;
			// Posts the refresh that the worker could not post while no handle existed, and clears
			// the request so it is posted once.
			if (zavolejBeginInvoke)
			{
				zavolejBeginInvoke=false;
				this.BeginInvoke(new EventHandler(this.refreshniVInvoke));
			}
		}
		/// <summary>
		/// Runs on the UI thread. RefreshDataset reaches requery with veVlakne still true, so the
		/// worker's table is shown and the current node is kept. The finally closes the loading
		/// request opened by RequeryVeVlakne and releases the thread without aborting it.
		/// </summary>
		private void refreshniVInvoke(object sender, EventArgs e)
		{
			try
			{
				RefreshDataset();
			}
			catch (InvalidOperationException) {nastavProbihaNacitaniDat(false,null);}
			catch (System.Threading.ThreadAbortException) 
			{
				//Když se ThreadAbortException spouští explicitně v rámci programu je nutné na konci obsluhy
				// zavolat metodu Thread.ResetAbort, jinak jsou automaticky spouštěny výjimky ThreadAbortException
				//v operacích, které vyžadují spuštění nového kódu (jako blokování).
				CYVETO.Sys.SharedFramework.ResetAbort();									
				nastavProbihaNacitaniDat(false,null);
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
			finally
			{
				nastavProbihaNacitaniDat(false,null);
				zlikvidujThreadRequery(false);
			}
		}

		/// <summary>
		/// Always clears thread mode and any loaded table. The thread itself is aborted and dropped
		/// only when abort is true or it has already ended; with abort false, a thread that is
		/// still alive stays referenced.
		/// </summary>
		private void zlikvidujThreadRequery(bool abort)
		{
			try
			{
				veVlakne=false;
				tableProVlakno = null;
				if (threadRequery!=null)
				{
					if (abort || threadRequery.IsAlive==false)
					{
						if (abort)
						{
							try
							{
								//  nechavalo spojeni otevrene na SQL serveru
								//  ochrana pred System.Exception: Cannot access a disposed object named "objektProLoad"
								if (objektProLoad!=null && objektProLoad.SQLObjectName!=null && objektProLoad.SQLObjectName!="")
								{
									string loginName="";
									if (CYVETO.CYVETOFramework.Session.Current.LoginName.IsNull==false)
										loginName += "["+CYVETO.CYVETOFramework.Session.Current.LoginName.ToString()+"] ";
									if (CYVETO.CYVETOFramework.Session.Current.JmenoZamestnance.IsNull==false)
										loginName += CYVETO.CYVETOFramework.Session.Current.JmenoZamestnance.ToString();

									CYVETO.CYVETOFramework.cBaseDataCommunication.UkonciSQLProcesZaSessionID(
										"dsp_"+objektProLoad.SQLObjectName+"_select", CYVETO.CYVETOFramework.Session.Current.ID,loginName);
								}
							}
							catch (Exception ex)
							{
								CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
							}
						}
						Utils.Utils.AvApplicationDoEvents();
						threadRequery.Abort();
						threadRequery=null;
					}
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
		}

		public void OdstranSeZPameti()
		{
			KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(this);

		}
		/// <summary>
		/// Metoda nastavi vnitrni promenne na null. Predefinovane prvky jsou vyhozeny.
		/// </summary>
		public void OdstranSiObjekty()
		{
			// Setting the flag makes OnSynchronize return at once, and clearing guidForThread
			// makes a running worker drop its result; the handlers wired in InitializeComponent
			// are then detached.
			this.odstranSiObjektyVolano = true;
			this.guidForThread = null;
			this.tableProVlakno = null;
			this.zlikvidujThreadRequery(true);
			this.TreeView.RowChange-=new CYVETO.WinControls.Basic.AvTreeView.EventHandlerUID(OnSynchronize);
			this.TreeView.BeforeSelect -= new TreeViewCancelEventHandler(TreeView_BeforeSelect);
			this.TreeView.DoubleClick -=new EventHandler(TreeView_DoubleClick);
		}

		public bool OdstranSiObjektyVolano
		{
			get
			{
				return odstranSiObjektyVolano;
			}
		}
		/// <summary>
		/// This requery is for refresh complete dataset.
		/// </summary>
		public void Requery()
		{
			string portalID = null;
			// A wait window is shown unless NevyhazujCekaciOkno is set; for one user type, its
			// text also names the SQL object.
			if (nevyhazujCekaciOkno==false)
			{
				string strValue = "Právě se načítají data.";	//  v kazdem pripade nutnost
				if (CYVETO.Sys.AvTrace.UserType==CYVETO.Sys.AvTrace.UserTypeEnum.Bart)
					if (objektProLoad.SQLObjectName!=null)
						strValue += " ("+objektProLoad.SQLObjectName.ToString()+")";

				portalID = CekaciOkno.NahodOkno(strValue);
			}

			try
			{
				// Loading is switched on and then off around requery, or off in catch before
				// rethrowing, so the cursor counter stays balanced.
				nastavProbihaNacitaniDat(true,null);
				requery();

				nastavProbihaNacitaniDat(false,null);
			}
			catch(Exception)
			{
				nastavProbihaNacitaniDat(false,null);
				throw;
			}
			finally
			{
				CekaciOkno.ShodOkno(portalID);
			}
		}
			
		private void requery()
		{
			try
			{
				AvTrace.WriteToTrace("Begin Requery()", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
				System.Data.DataTable dt;
				// In thread mode the worker's table is used once and then cleared, so a later
				// Requery loads from the data source again.
				if (veVlakne && tableProVlakno!=null) dt=tableProVlakno;
				else dt = AvSeznamSCudly.GetTable(objektProLoad, null);
				tableProVlakno=null;

				TreeView.SetDataTable(dt,IDIdentifier,IDParentIdentifier,IDText);
				TreeView.RequeryFromDataSet();

				// Zřídkakdy se v tomto programu stane (díky return ve WZpracIInterface), že v TreeView nejsou žádné Nody.	Pak ale dojde k IndexOutOfRange při TreeView.Nodes[0].
				if (TreeView.Nodes.Count==0) OnSynchronize(null,null);
				else
				{
					TreeView.SelectedNode = TreeView.Nodes[0];
				}

				if(TreeView.Nodes.Count>0 && TreeView.Nodes[0]!=null)
				{
					//tohle tu je, protoze kdyz je focus na prvnim nody a je collapsed, tak se nenahodi az na refreshRow
					//tim se v nactiRadkyProVybranyUzel v MasterSlave hodi znicehonic samy prvni inner collapsed row...
					TreeView.Nodes[0].Expand();
					TreeView.Nodes[0].Collapse();
				}
				AvTrace.WriteToTrace("End Requery()", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
			}
			catch (Exception)
			{
				nastavProbihaNacitaniDat(false,null);
				throw;
			}
		}



		/// <summary>
		/// This refresh for currention filter
		/// </summary>
		public void RefreshDataset()
		{
			// Remembers the current node ID, reloads everything through Requery (which selects the
			// first node), then restores the remembered node.
			try
			{
				nastavProbihaNacitaniDat(true,null);
				string currentNodeID = TreeView.CurrentNodeID; 
				Requery();

				TreeView.CurrentNodeID=currentNodeID;
				nastavProbihaNacitaniDat(false,null);
			}
			catch (Exception)
			{
				nastavProbihaNacitaniDat(false,null);
				throw;
			}
		}


		/// <summary>
		/// This refresh only current row end refreshing in Tree.
		/// </summary>
		public void RefreshRow(string uid)
		{

			// An empty uid returns without loading; a message is shown only when
			// Enviroment.JsemNaProseku() is true.
			if (uid==null || uid=="") 
			{
				if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku()) AvMessageBox.Show("Do metody AvTreeViewSCudly.RefreshRow nelze poslat null.");
				return;
			}
			
			string portalID = null;
			if (nevyhazujCekaciOkno==false)
			{
				string strValue = "Právě se načítají data.";	//  v kazdem pripade nutnost
				if (CYVETO.Sys.AvTrace.UserType==CYVETO.Sys.AvTrace.UserTypeEnum.Bart)
					strValue += " ("+objektProLoad.SQLObjectName.ToString()+")";

				portalID = CekaciOkno.NahodOkno(strValue);
			}

			try
			{
				nastavProbihaNacitaniDat(true,null);

				DataTable dtRow = null;
				// The row is loaded by uid alone. Its first row refreshes the node; when nothing
				// comes back, TreeView.RefreshRow gets null for that uid.
				if (this.objektProLoad!=null) dtRow = objektProLoad.LoadTable(uid);

				if (dtRow != null && dtRow.Rows.Count > 0)
				{
					TreeView.RefreshRow(uid, dtRow.Rows[0]);
					// If the tree's table has no rows after the refresh, linked objects are
					// synchronized with nulls.
					if (TreeView.GetDataTable().Rows.Count == 0) OnSynchronize(null,null);
				}
				else
				{
					DataRow rw = null;
					TreeView.RefreshRow(uid, rw);
				}
			}
			catch(Exception)
			{
				nastavProbihaNacitaniDat(false,null);
				throw;
			}
			finally
			{
				nastavProbihaNacitaniDat(false,null);
				CekaciOkno.ShodOkno(portalID);
			}
		}

		internal AvFramesSeznamDetail MainFrame
		{
			get
			{
				return mainFrame;
			}
			set
			{
				mainFrame = value;
			}
		}

		public void SetEnableOnMenuItem(string UID, bool enable)
		{
			// Forwards only when this control's UID and mainFrame are both set, passing this
			// control's UID along with the item's UID.
			if (this.UID != null && mainFrame != null)
				mainFrame.SetEnableOnMenuItem(this.UID, UID, enable);
		}

		public string UID
		{
			get
			{
				return uid;
			}
			set
			{
				uid = value;
			}
		}

		private void InitializeComponent()
		{
			this.TreeView = new CYVETO.WinControls.Basic.AvTreeView();
			this.SuspendLayout();
			// 
			// TreeView
			// 
			this.TreeView.Dock = DockStyle.Fill;
			this.TreeView.HideSelection = false;
			this.TreeView.Name = "TreeView";
			this.TreeView.Size = new System.Drawing.Size(360, 312);
			this.TreeView.TabIndex = 0;
			this.TreeView.RowChange += new CYVETO.WinControls.Basic.AvTreeView.EventHandlerUID(this.OnSynchronize);
			this.TreeView.BeforeSelect += new TreeViewCancelEventHandler(this.TreeView_BeforeSelect);
			this.TreeView.DoubleClick += new EventHandler(this.TreeView_DoubleClick);
			// 
			// AvTreeViewSCudly
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.TreeView});
			this.Name = "AvTreeViewSCudly";
			this.Size = new System.Drawing.Size(360, 312);
			this.ResumeLayout(false);
		}
		
		public DataRow CurrentDataRow
		{
			get
			{
				return TreeView.CurrentDataRow;
			}
		}

		public event CYVETO.WinControls.Interfaces.SynchronizeDelegate SynchronizeEvent;

		/// <summary>
		/// Replays the last OnSynchronize call once, after re-enabling sync events. A detached last
		/// row skips the replay and leaves it pending for the next call; a null row is replayed.
		/// </summary>
		public void FirstSynchronize()
		{
			if (probehloFirstSynchronize != true)
			{
				if (lastDataRow==null || lastDataRow.RowState!=DataRowState.Detached)	//  pokud by uzivatel dal pouze Requery() pred tim, tak je zde System.Data.DeletedRowInaccessibleException: Access to a deleted row (row state = Detached)
				{
					this.nevyvolavejSynchroEventy=false;
					this.OnSynchronize(this.lastUID, this.lastDataRow);
					probehloFirstSynchronize = true;
				}
			}
		}

		/// <summary>
		/// Pokud je nastaveno na true, nebudou probihat eventy pro synchronizaci.
		/// </summary>
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool NevyvolavejSynchroEventy
		{
			get { return nevyvolavejSynchroEventy; }
			set
			{
				nevyvolavejSynchroEventy=value;
			}
		}

		/// <summary>
		/// UID and row are recorded before the suppression check, so FirstSynchronize can replay a
		/// change suppressed earlier. The linked object is synchronized before SynchronizeEvent
		/// subscribers run.
		/// </summary>
		public void OnSynchronize(string UID, DataRow dr)
		{
			if (this.odstranSiObjektyVolano==true) return;
			this.lastUID = UID;
			this.lastDataRow = dr;
			if (nevyvolavejSynchroEventy==true) return;

			if (this.ObjektProSynchronizaci != null) 
			{
				// BLock stays on while the linked object synchronizes, and TreeView_BeforeSelect
				// cancels any selection change during that time. The lock is released even if
				// Synchronize throws.
				this.BLock = true;
				try
				{
					this.ObjektProSynchronizaci.Synchronize(UID,dr);
				}
				finally
				{
					this.BLock = false;
				}
			}
			if (SynchronizeEvent != null) SynchronizeEvent(UID, dr);
		}

		private void TreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (this.BLock) e.Cancel = true;
		}
		private CYVETO.CYVETOFramework.AvSeznamMenu.Item itemForDoubleClick;
		public CYVETO.CYVETOFramework.AvSeznamMenu.Item ItemForDoubleClick
		{
			get{return itemForDoubleClick;}
			set{itemForDoubleClick = value;}
		}
		private void TreeView_DoubleClick(object sender, EventArgs e)
		{
			// Runs the configured menu item through its parent's Click with the item ID, only when
			// an item is set and enabled.
			if (ItemForDoubleClick!=null && ItemForDoubleClick.Enabled) ItemForDoubleClick.Parent.Click(ItemForDoubleClick.ID);
			}


		public System.Data.DataTable GetDataTable()
		{
			return TreeView.GetDataTable();
		}

		/// <summary>
		/// The count is ignored; the whole dataset is reloaded.
		/// </summary>
		public void RefreshDataset(int maxCount){
			RefreshDataset();
		}


		/// <summary>
		/// Nastavuje aktualni nod stromu podle jeho id
		/// </summary>
		/// <param name="id">Identifikacni string nodu - hodnota z tabulky (bud prvni
		/// ci druhy sloupec)</param>
		public void SelectRow(string id)
		{
			// Selection is cleared first, so an id with no match leaves nothing selected. Both
			// sides are trimmed and lowercased, so " ABC " selects a node whose ID is "abc".
			try
			{
				this.TreeView.SelectedNode=null;
				if (string.IsNullOrEmpty(id)==false) selectRowRec(TreeView.Nodes,id.Trim().ToLower());
			}
			catch(CYVETO.CYVETOFramework.Exceptions.InvisibleException) {}
		}

		private void selectRowRec(TreeNodeCollection tnc, string id)
		{
			foreach (AvTreeNode tn in tnc)
			{
				if (tn.ID.Trim().ToLower() == id) 
				{
					this.TreeView.SelectedNode= tn;
					// The exception ends the depth-first search at the first match, and SelectRow
					// catches it.
					throw new CYVETO.CYVETOFramework.Exceptions.InvisibleException("selectRowRec");

				}
				if (tn.Nodes != null && tn.Nodes.Count>0) selectRowRec(tn.Nodes,id);
			}

		}

		public DataTable GetSelectedRows()
		{
			return null;	// neimplementovano aktualne
		}

		public int CurrentRowNumber
		{
			// Reports only whether a row is current: 0 when CurrentDataRow is set, otherwise -1.
			get
			{
				int rowIndex = -1;
				if (CurrentDataRow != null)
					rowIndex = 0;
				return rowIndex;
			}
			set
			{
				
			}
		}
		public bool IsMultiSelect
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
		public bool ShowFiltrMenu
		{
			get { return false; }
		}
		public int Count
		{
			get
			{
				// Passing true counts nodes in subtrees too.
				return TreeView.GetNodeCount(true);
			}
		}
	}


	/// <summary>
	/// Places the tree on the left and a list from HlavniTrida.Instance.VratSeznamSCudly on the
	/// right; selecting a tree row loads the list by that row's key.
	/// </summary>
	public class AvTreeGridSCudly : AvTreeViewSCudly, IOptionToXML
	{
		public ISeznamSCudlySeVsemaVlastnostma Seznam;
		AvSplitter splitter1;

		public delegate void BeforeTreeView_RowChangeDelegate(string UID, DataRow dr);
		BeforeTreeView_RowChangeDelegate beforeRowChangeHandler;
		/// <summary>
		/// Column of the selected tree row whose value becomes the list's LoadKeyValue.
		/// </summary>
		string gridLoadKeyName ="id";
		/// <summary>
		/// Pending key. A later row change before the timer fires overwrites it, so only the latest
		/// key is loaded.
		/// </summary>
		string loadKeyValue;
		System.Windows.Forms.Timer timerProSeznam;

		public string GridLoadKeyName
		{
			get{return gridLoadKeyName;}
			set{gridLoadKeyName=value;}
		}

		private System.ComponentModel.IContainer components = null;

		public AvTreeGridSCudly()
		{
			// The base constructor has already built the tree and its handlers; this adds a second
			// RowChange handler, so each row change runs both OnSynchronize and
			// TreeView_RowChange.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Seznam = HlavniTrida.Instance.VratSeznamSCudly(this.components);
			this.splitter1 = new CYVETO.WinControls.Basic.AvSplitter();
			this.SuspendLayout();
			// 
			// TreeView
			// 
			this.TreeView.Dock = DockStyle.Left;
			this.TreeView.Size = new System.Drawing.Size(104, 312);
			this.TreeView.RowChange += new CYVETO.WinControls.Basic.AvTreeView.EventHandlerUID(this.TreeView_RowChange);
			// 
			// Seznam
			//
			((Control)this.Seznam).Dock = DockStyle.Fill;
			((Control)this.Seznam).Location = new System.Drawing.Point(112, 0);
			((Control)this.Seznam).Name = "Seznam";
			((Control)this.Seznam).Size = new System.Drawing.Size(512, 312);
			((Control)this.Seznam).TabIndex = 1;
			this.Seznam.CheckBoxColumns = null;
			((ISeznamProMenu)this.Seznam).IsMultiSelect = false;
			this.Seznam.ItemForDoubleClick = null;
			((ISeznamProMenu)this.Seznam).ObjektProLoad = null;
			((IDataGridProAgendu)this.Seznam).ObjektProSynchronizaci = null;
			//
			// splitter1
			//
			this.splitter1.Location = new System.Drawing.Point(104, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 312);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// AvTreeGridSCudly
			//
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  (Control)this.Seznam, this.splitter1,
																		  this.TreeView});
			this.Name = "AvTreeGridSCudly";
			this.Size = new System.Drawing.Size(624, 312);
			this.ResumeLayout(false);
		}

		public event BeforeTreeView_RowChangeDelegate BeforeTreeView_RowChangeEvent{
			add // Call this method to register
			{
				beforeRowChangeHandler += value;
			}
			remove// Call this method to unregister
			{
				beforeRowChangeHandler -= value;
			}
		}

		/// <summary>
		/// Null rows are ignored, and BeforeTreeView_RowChangeEvent subscribers run before the key
		/// is read. While this control is loading, the list load is deferred to the timer;
		/// otherwise the tick handler is called directly.
		/// </summary>
		private void TreeView_RowChange(string UID, DataRow dr)
		{
			if (dr!=null)
			{
				if (beforeRowChangeHandler != null) beforeRowChangeHandler(UID,dr);
				loadKeyValue = dr[gridLoadKeyName].ToString();
				if (this.ProbihaNacitaniDat)nastavTimer();
				else timerProSeznam_Tick(null,null);
			}
		}

		private void nastavTimer()
		{
			// A second row change while a timer is running stops the first timer and creates
			// a new one.
			zlikvidujTimer();
			timerProSeznam = new System.Windows.Forms.Timer();
			// Polls every 100 ms until loading is off.
			timerProSeznam.Interval = 100;
			timerProSeznam.Tick +=new EventHandler(this.timerProSeznam_Tick);
			timerProSeznam.Start();
		}

		private void zlikvidujTimer()
		{
			if (timerProSeznam!=null)
			{
				timerProSeznam.Stop();
				timerProSeznam.Dispose();
				timerProSeznam = null;
			}
		}

		private void timerProSeznam_Tick(object sender, EventArgs e)
		{
			try
			{
				// While loading is on, the tick does nothing and the timer keeps firing. Once it
				// is off, the timer is removed before the list requeries in thread mode and reads
				// its saved options again.
				if (this.ProbihaNacitaniDat==false)
				{
					this.zlikvidujTimer();
					this.Seznam.LoadKeyValue=loadKeyValue;
					this.Seznam.RequeryVeVlakne();
					this.Seznam.ReadOptionFromXML();
				}
			}
			catch (Exception ex)
			{
				// On failure the timer is removed, so no retry follows.
				zlikvidujTimer();
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
			}
		}

		public void SaveOptionToXML()
		{
			try
			{
				// The key is per SQL object: for SQLObjectName "Faktura", the width goes under
				// "AvTreeGridSettings\Faktura\TreeViewWidth". List settings are saved by Seznam
				// itself.
				string settingsKey = @"AvTreeGridSettings\"+this.ObjektProLoad.SQLObjectName;

				AvClientUserConfigSingl.SetProperty(settingsKey+"\\TreeViewWidth", this.TreeView.Width.ToString());

				Seznam.SaveOptionToXML();
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}

		public void ReadOptionFromXML()
		{
			try
			{
				string settingsKey = @"AvTreeGridSettings\"+this.ObjektProLoad.SQLObjectName;

				// A missing or non-numeric stored width falls back to 200; for example, "abc"
				// fails Convert.ToInt32 and leaves 200. Only the tree width is read here, while
				// Seznam reads its options after each list requery in timerProSeznam_Tick.
				string strTreeViewWidth = AvClientUserConfigSingl.GetProperty(settingsKey+"\\TreeViewWidth","200");
				int iTreeViewWidth = 200;
				try
				{
					iTreeViewWidth = Convert.ToInt32(strTreeViewWidth);
				}
				catch {}
				this.TreeView.Width = iTreeViewWidth;
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}

	}
}
