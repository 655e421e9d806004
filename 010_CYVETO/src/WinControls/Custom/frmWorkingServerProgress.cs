namespace CYVETO.WinControls.Custom
{
	using System;
	using System.Windows.Forms;
	using System.Threading;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Utils;
	using CYVETO.CYVETOFramework.Interfaces;

	/// <summary>
	/// Pouzije se delegat, kterym se preda metoda k zavolani ve vlaknu a jeji parametry.<br/>
	/// Application.DoEvents se provadi v metode JustDoIt, takze puziti delegatu je nutne a asi i dostatecne.<br/>
	/// </summary>
	public class frmWorkingServerProgress
	{
		private string textInicializaceAkce = "Inicializace...";
		public string TextInicializaceAkce
		{
			get{return textInicializaceAkce;}
			set{textInicializaceAkce = value;}
		}

		private int progressCheckInterval = -1;
		public int ProgressCheckInterval
		{
			get{return progressCheckInterval;}
			// -1 means the interval adapts to progress speed. Any negative value becomes -1 and
			// any value from 0 to 499 is raised to 500 ms.
			set
			{
				progressCheckInterval = value;
				if (progressCheckInterval<0)
					progressCheckInterval = -1;
				else
				{
					if (progressCheckInterval<500)
						progressCheckInterval = 500;
				}
			}
		}
		
		private IProgress frmProgress = null;
		public IProgress FrmProgress
		{
			get{return frmProgress;}
			set{frmProgress = value;}
		}

		private IProgress serverProgressObj = null;
		public IProgress ServerProgressObj
		{
			get{return serverProgressObj;}
			set{serverProgressObj = value;}
		}
		
		private object param = null;
		private object returnValue = null;
		private	Exception inThreadException = null;

		/// <summary>
		/// Pouzije se delegat, kterym se preda metoda k zavolani ve vlaknu a jeji parametry.
		/// </summary>
		public delegate object MetodaProSpusteniVeVlakne(object param);
		private MetodaProSpusteniVeVlakne methodForThread = null;

		/// <summary>
		/// Metoda pro puštění nějaké jiné metody do threadu s přehledem o stavu této metody.
		/// </summary>
		/// <param name="methodForThread">Metoda, která má ještě přijít do threadu</param>
		/// <param name="param">Parametr, který se předá v threadu metodě</param>
		/// <param name="progress_id">Identifikátor průběhu zpracování na serveru</param>
		/// <returns>Vrací návratovou hodnotu předanou z threadu.</returns>
		public object JustDoIt(MetodaProSpusteniVeVlakne methodForThread, object param, Guid progress_id)
		{
            // A server progress record is registered under this id, so the empty Guid is rejected.
            if (progress_id == Guid.Empty) throw new Exception("Identifikátor vývoje zpracování probíhajícího na serveru není vyplněn.");
            if (methodForThread == null) throw new Exception("Metoda určená ke spuštění ve vlákně není zadána.");
			
			this.methodForThread = methodForThread;
            
			inThreadException = null;
			returnValue = null;
			this.param = param;

			//nejprve zkontroluji jestli je nastaven frmProgress, pokud ne, tak zalozim CekaciOknoProgress
            bool bChanged = false;
			// The window is created here only when none is given, and bChanged records that it
			// must also be closed here.
			if (frmProgress == null)
			{
				frmProgress = new CYVETO.WinControls.Custom.CekaciOknoProgress(textInicializaceAkce,100);
				frmProgress.CurrentActionText = textInicializaceAkce;
				frmProgress.CurrentProgressItemText = "";
				frmProgress.MaxCountItems = 100;
				frmProgress.MaxCountSteps = 100;
                bChanged = true;
			}

            //zde se vypina automaticky prepocet kroku
            if (frmProgress is CekaciOknoProgress)
                ((CekaciOknoProgress)frmProgress).PocitatKrokyAutomaticky = false;

			bool? isHiddenOrig = null;
			try
			{
                if (frmProgress is IProgressForm)
                {
                    // The previous hidden state of the shared CekaciOkno is saved so the finally
                    // block can restore it.
                    isHiddenOrig = CekaciOkno.IsHidden;
                    CekaciOkno.IsHidden = true;
                    ((IProgressForm)frmProgress).ShowMe();
                    CekaciOkno.ZmenText(frmProgress.CurrentProgressItemText);
                }

                //zalozim v zodpovednosti Frameworku serverovy objekt
                if(serverProgressObj==null)
                    CYVETO.CYVETOFramework.ServerProgressSingl_Proxy.ZalozServerProgress(progress_id);
                else
                    CYVETO.CYVETOFramework.ServerProgressSingl_Proxy.ZalozServerProgress(progress_id,serverProgressObj);

                //spustim vlakno s metodou
                Thread th = new Thread(new ThreadStart(this.justDoIt));
                // Set before Start so the polling loop cannot see false before the worker has
                // begun.
                vlaknoBezi = true;
                th.Name = "frmWorkingServerProgress: " + textInicializaceAkce;
				th.Start();

				CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();

				DateTime dtVypocet = System.DateTime.Now;
				int sleepInterval = 500;
				if (progressCheckInterval>499) 
					sleepInterval = progressCheckInterval;
                
				int lastStep = 0; 
				int lastPosition = 0;

                IProgress cyveToProgressInst = null;
                while (this.vlaknoBezi)
				{
                    cyveToProgressInst = CYVETO.CYVETOFramework.ServerProgressSingl_Proxy.VratServerProgress(progress_id);

                    if (cyveToProgressInst != null)
                    {

                        frmProgress.CurrentStep = cyveToProgressInst.PercentDoneSteps;
                        frmProgress.CurrentPosition = cyveToProgressInst.PercentDoneItems;

                        frmProgress.CurrentActionText = cyveToProgressInst.CurrentActionText;
                        frmProgress.CurrentProgressItemText = cyveToProgressInst.CurrentProgressItemText;
                        if (frmProgress is IProgressForm)
                            CekaciOkno.ZmenText(cyveToProgressInst.CurrentProgressItemText);

                        //vloze dopocitany interval
                        if (progressCheckInterval == -1 && (DateTime.Now - dtVypocet).TotalMilliseconds > 4000)
                        {
                            if (lastStep == cyveToProgressInst.CurrentStep && cyveToProgressInst.PercentDoneItems > 0)
                            {
                                if (cyveToProgressInst.PercentDoneItems - lastPosition != 0)
                                {
                                    sleepInterval = 4000 / (cyveToProgressInst.PercentDoneItems - lastPosition);
                                    if (sleepInterval < 500)
                                        sleepInterval = 500;
                                }
                                else
                                    sleepInterval = 10000;
                            }
                            else
                                sleepInterval = 500;

                            lastStep = cyveToProgressInst.CurrentStep;
                            lastPosition = cyveToProgressInst.PercentDoneItems;

                            dtVypocet = DateTime.Now;
                        }
                    }
                    Thread.Sleep(sleepInterval);

                }
				//na konci nastavim progress na 100%
                frmProgress.CurrentStep = frmProgress.MaxCountSteps;
                frmProgress.CurrentPosition = frmProgress.MaxCountItems;
                frmProgress.CurrentProgressItemText = "100% hotovo";
					
                if (frmProgress is IProgressForm)
                    CekaciOkno.ZmenText("100% hotovo");
            
			}
			finally
			{
				CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                if (isHiddenOrig != null)
					CekaciOkno.IsHidden = (bool)isHiddenOrig;

                if (bChanged)
                    ((IProgressForm)frmProgress).CloseMe();
                
                // The window reference is cleared after every run, so a window given by the caller
                // must be set again before the next call.
                frmProgress = null;

			}

			//pokud metoda v threadu vyhodila Exception, pak ji vyhodim i ze samotne metody
			if (inThreadException!=null)
				throw inThreadException;
	
			return returnValue;
		}
		/// <summary>
		/// Metoda, ktera se ma poustet v threadu.
		/// </summary>
		private void justDoIt()
		{
			try
			{
				try
				{
					vlaknoBezi = true;
					inThreadException = null;
					returnValue = methodForThread(param);
					CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
				}
				catch (Exception exc)
				{
					inThreadException = exc; //Exception se predaji v metode JustDoIt
				}
			}
			finally
			{
				// Cleared in finally so the polling loop in JustDoIt ends even when the delegate
				// throws.
				vlaknoBezi = false;
				CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
			}
		}
		private bool vlaknoBezi = false;
	}

}
