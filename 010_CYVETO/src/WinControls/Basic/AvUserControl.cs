/*
 * Base user control that lets derived controls run delegates on the UI thread, keep tables of
 * lookups and lookup threads, and release them. AvInvoke marshals a delegate through Invoke or
 * BeginInvoke when a handle exists and another thread is calling; otherwise it runs the delegate
 * directly. OdstranSiObjekty clears the report definition and both tables, asks each lookup thread
 * to release its objects, then sets the tables to null. Dispose runs that cleanup once, unless
 * application shutdown has begun. WaitReadLookups blocks while pumping messages until the
 * joined-thread counter reaches zero and every tracked thread has ended or is marked NoWait.
 */
using System;
using System.Threading;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.Sestavy;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;


namespace CYVETO.WinControls.Basic
{
	/// <summary> 
	/// Bazova trida pro ostatni WinControls controly
	/// </summary> 
	public class AvUserControl : UserControl, IOdstranSiObjekty, IControlRekUvolnPamet
	{
		/// <summary>
		/// Set by OdstranSiObjekty or through Nasilnik; while true, Dispose skips OdstranSiObjekty
		/// so the cleanup does not run a second time.
		/// </summary>
		protected bool odstranSiObjektyVolano = false;

		private bool ctrlUzProselRekurzivnimUvolnovanimPameti = false;
		public bool CtrlUzProselRekurzivnimUvolnovanimPameti
		{
			get
			{
				return this.ctrlUzProselRekurzivnimUvolnovanimPameti;
			}
		}

		public virtual object AvInvoke(Delegate method)
		{
			return this.AvInvoke(method, (object[])null);
		}

		public virtual object AvInvoke(Delegate method, params object[] args)
		{
			return this.AvInvoke(method, false, args);
		}

		public virtual object AvInvoke(Delegate method, bool wait)
		{
			return this.AvInvoke(method, wait, (object[])null);
		}

		/// <summary>
		/// When marshalling is needed and wait is false, the return value is the IAsyncResult from
		/// BeginInvoke, not the delegate's result. Any exception is swallowed and null is returned.
		/// It is logged only if it has an inner exception that is not an ArgumentException, for
		/// example a TargetInvocationException from DynamicInvoke wrapping a
		/// NullReferenceException.
		/// </summary>
		public virtual object AvInvoke(Delegate method, bool wait, params object[] args)
		{
			object ret = null;

			try
			{
				// InvokeRequired is checked only once a handle exists, because Invoke and
				// BeginInvoke cannot marshal without one; before that, the delegate runs on the
				// caller's thread.
				if(this.IsHandleCreated && this.InvokeRequired)
				{
					if(wait)
						ret = this.Invoke(method, args);
					else
						ret = this.BeginInvoke(method, args);
				}
				else
					ret = method.DynamicInvoke(args);
			}
			catch(Exception e)
			{
				if(e.InnerException != null && !(e.InnerException is System.ArgumentException))
					CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
			}

			return ret;
		}

		public void NastavCtrlUzProselRekurzivnimUvolnovanimPameti()
		{
			this.ctrlUzProselRekurzivnimUvolnovanimPameti = true;
		}

		private Hashtable lookupList = new Hashtable();
		public System.Collections.Hashtable LookupList
		{
			get
			{
				return lookupList;
			}
		}

		/// <summary>
		/// Uvolni definici sestavy, seznam lookupu a lookup thready.
		/// </summary>
		public virtual void OdstranSiObjekty()
		{
			// The flag is set before any work, so a later Dispose will not call this method again,
			// even if a step below fails.
			odstranSiObjektyVolano = true;
			this.definiceSestavy = null;

			try
			{
				if(lookupList != null && lookupList.Count > 0)
				{
					lookupList.Clear();
				}
			}
			catch(Exception e)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(e);
			}

			try
			{
				if(threadList != null && threadList.Count > 0)
				{
					try
					{
						foreach(object thrd in threadList.Values)
						{
							try
							{
								// Each thread is released in its own try block, so one failure
								// does not stop the rest; values of other types are skipped.
								if(thrd != null && thrd is AvFormBasedOnUserControl.lookupThread)
								{
									((AvFormBasedOnUserControl.lookupThread)thrd).OdstranSiObjekty();
								}
							}
							catch(Exception e)
							{
								CYVETOErrors.UserErrorsDeveloperOnly(e);
							}
						}
					}
					catch(Exception e)
					{
						CYVETOErrors.UserErrorsDeveloperOnly(e);
					}

					threadList.Clear();
				}
			}
			catch(Exception e)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(e);
			}

			// From here on, LookupList and ThreadList return null, so callers must check before
			// using them.
			lookupList = null;
			threadList = null;
		}

		/// <summary>
		/// Objekty odstraněny násilně (OdstranSiObjekty potomka): Dispose už OdstranSiObjekty nevolá.
		/// </summary>
		protected bool Nasilnik
		{
			get { return odstranSiObjektyVolano; }
			set { odstranSiObjektyVolano = value; }
		}

		public bool OdstranSiObjektyVolano
		{
			get
			{
				return odstranSiObjektyVolano;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// During application shutdown the control's own cleanup is skipped entirely, but base
			// disposal still runs.
			if(!CYVETO.CYVETOFramework.Enviroment.ZaviraniAplikaceZahajenoB
				&& !odstranSiObjektyVolano)
			{
				OdstranSiObjekty();
			}

			base.Dispose(disposing);

			this.Events.Dispose();
						
		}

		private bool modAddParams = false;
		public virtual bool ModAddParams
		{
			get 
			{
				return modAddParams;
			}
			set 
			{
				modAddParams = value;
			}
		}

		private string dalsiWhere = null;
		public virtual string DalsiWhere
		{
			get 
			{
				return dalsiWhere;
			}
			set 
			{
				dalsiWhere = value;
			}
		}

		/// <summary>
		/// The base implementation leaves addp unchanged and returns null; derived controls
		/// override it to add their parameters.
		/// </summary>
		public virtual string PridejAddParams(ref Hashtable addp, bool cesky)
		{
			return null;
		}
		
		#region definiceSestavy

		private DefiniceSestavy definiceSestavy;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual DefiniceSestavy DefiniceSestavy
		{
			get
			{
				return this.definiceSestavy;
			}
			set
			{
				this.definiceSestavy = value;
			}
		}

		#endregion //definiceSestavy

		#region VsechnyVyrazy

		bool vsechnyVyrazy = false;
		public virtual bool VsechnyVyrazy
		{
			get
			{
				return vsechnyVyrazy;
			}
			set
			{
				vsechnyVyrazy = value;
			}
		}

		#endregion //VsechnyVyrazy

		#region Text a NeplatneVyplneny

		/// <summary> 
		/// pouziti pri vyzvani controlku k vyplneni
		/// </summary> 
		public virtual string ErrorMessageProNevyplneny
		{
			get  {return AvTextBox.ErrorMessageProNevyplnenyGlobal;}
		}

		/// <summary> 
		/// po najeti mysi nad vykricnik
		/// </summary> 
		public virtual string ErrorMessageToolTipNadVykricnikemProNevyplneny
		{
			get  {return AvTextBox.ErrorMessageToolTipProNevyplneneControlkyGlobal;}
		}

		#region neplatne vyplneny

		private AvPictureBox pictureBoxProNevyplneny;

		/// <summary> 
		/// vykricnik pro nevyplneny control
		/// </summary> 
		public AvPictureBox PictureBoxProNevyplneny
		{
			get  {return this.pictureBoxProNevyplneny;}
			set  {this.pictureBoxProNevyplneny = value;}
		}

		/// <summary> 
		/// pri vyzvani controlu k vyplneni 
		/// </summary> 
		public void GetFocus(object sender, EventArgs e)
		{
			this.Select();	
		}

		#endregion //neplatne vyplneny

		#endregion //Text a NeplatneVyplneny

		#region threadAsynchronniVyhledavani

		/// <summary>
		/// WaitReadLookups loops while this is above zero, so every increment needs a matching
		/// decrement or a reset, or the wait never ends.
		/// </summary>
		private int joinedThreadCount = 0;
		public void JoinedThreadCountIncrement()
		{
			joinedThreadCount++;
		}
		public void JoinedThreadCountDecrement()
		{
			joinedThreadCount--;
		}
		public void JoinedThreadCountReset()
		{
			joinedThreadCount = 0;
		}

		public virtual void WaitReadLookups()
		{
			try
			{
				// The loop polls every 200 ms and pumps application events, so the UI keeps
				// processing messages during the wait.
				while(joinedThreadCount > 0)
				{
					Thread.Sleep(200);
					Utils.Utils.AvApplicationDoEvents();
				}

				AvFormBasedOnUserControl.lookupThread kdo = null;
				bool jeDojeden = false;
				// The lock on this is held for the whole wait on the threads, so other code
				// locking the control blocks until it finishes.
				lock(this)
				{
					IDictionaryEnumerator lookupListEnum = threadList.GetEnumerator();
					while(lookupListEnum.MoveNext())
					{
						kdo = (AvFormBasedOnUserControl.lookupThread)lookupListEnum.Value;
						if(kdo != null)
						{
							jeDojeden = (!kdo.IsAlive); 
							
							while(!jeDojeden)
							{
								jeDojeden = !(kdo.IsAlive);
								
								// A thread marked NoWait counts as finished even while it is still
								// alive.
								if(kdo.NoWait)
									jeDojeden = true;
								if(!jeDojeden)
								{
									Thread.Sleep(200);
									Utils.Utils.AvApplicationDoEvents();
								}
							}
						}
					}
				}
			}                
			catch(ThreadAbortException)
			{
				SharedFramework.ResetAbort();
			}
			catch(Exception e)
			{
				CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
			}
		}

		/// <summary>
		/// Keys are chosen by callers. WaitReadLookups casts every value to lookupThread, so a
		/// value of another type ends the wait with a logged error.
		/// </summary>
		private System.Collections.Hashtable threadList = new Hashtable();
		public System.Collections.Hashtable ThreadList
		{
			get
			{
				return threadList;
			}
		}
		#endregion //threadAsynchronniVyhledavani

		public bool NotDesignMode
		{
			get
			{
				return SharedFramework.NotDesignMode;
			}
		}		
	}
}
