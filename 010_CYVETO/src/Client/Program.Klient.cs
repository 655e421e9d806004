using System;
using System.Threading;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.Client
{
	static partial class Program
	{
		/// <summary>
		/// Přizpůsobení aplikace, konfigurace klienta (client.config), služby pro CYVETOAplication, úvodní okno
		/// a hlavní okno aplikace.
		/// </summary>
		static partial void spustKlienta()
		{
			MainMdiContainer.NTaSpustenaInstanceApp = InstanceApp;
			MainMdiContainer.NTaRestartApp = RestartApp;

			// Nastaví identifikátor aplikace; podle něj se hledá client.config.<identifikátor>.
			HlavniTrida.Instance = new ViditelnePrvky();
			bool bezDatabaze = Enviroment.BezimBezDatabaze;
			// Bez databáze běží formulář EDS (projekt se vyplňuje a ukládá do souboru .EDS).
			if (bezDatabaze)
				CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDSForm;

			registrujSluzby();
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

			SplashScreen.ShowForm(null, null, HlavniTrida.Instance.NazevAplikaceDoSplashScreen);
			if (!bezDatabaze && !pripojSeKServeru())
				return;

			MainMdiContainer hlavniOkno = vytvorHlavniOkno();
			CYVETOAplication.Instance.SetMainAppFormObject(hlavniOkno);
			hlavniOkno.Shown += delegate { if (SplashScreen.IsShowed) SplashScreen.HideForm(); };
			Application.Run(hlavniOkno);
		}

		/// <summary>
		/// S databází: volá-li klient aplikační server po síti (webová služba CYVETOOneProxyService, adresa z client.config),
		/// nejdřív ověří proxy na cestě k němu (při 407 se zeptá na přihlášení do proxy), pak načte informace o serveru.
		/// Chybu ukáže oknem chyb programu a vrátí false (program skončí).
		/// </summary>
		internal static bool pripojSeKServeru()
		{
			try
			{
				if (Enviroment.BezimClientServer && CYVETO.Sys.AvTrace.OneProxyWS)
					NetKredence.OtestujProxy(WebServicesUtils.VratAdresuWeServisu(new CYVETO.Sys.CYVETOWebProxy.CYVETOOneProxyService()));
				HlavniTrida.Instance.GetServerInfo();
				return true;
			}
			catch (Exception ex)
			{
				if (SplashScreen.IsShowed) SplashScreen.HideForm();
				CYVETOErrors.UserErrors(ex);
				return false;
			}
		}

		/// <summary>
		/// Formuláře EDS/SMVS (EDSForm, SVMSForm) a aplikace SMP_OPPI/SMP_OPTP mají hlavní okno se zjednodušeným
		/// menu (cLightMenu), ostatní aplikace plné menu.
		/// </summary>
		internal static MainMdiContainer vytvorHlavniOkno()
		{
			switch (HlavniTrida.Instance.ApplicationIdentifier)
			{
				case CYVETOAplication.ApplicationIdentifierEnum.EDSForm:
				case CYVETOAplication.ApplicationIdentifierEnum.SVMSForm:
				case CYVETOAplication.ApplicationIdentifierEnum.SMP_OPPI:
				case CYVETOAplication.ApplicationIdentifierEnum.SMP_OPTP:
					return new CYVETO.EDS.Base.MainMdiContainerIsprofin();
			}
			return new MainMdiContainer();
		}

		/// <summary>
		/// Služby, přes které rámec (CYVETOAplication) volá okna klienta.
		/// </summary>
		internal static void registrujSluzby()
		{
			CYVETOAplication app = CYVETOAplication.Instance;
			app.SetMessageBoxObject(new WinMessageBox());
			app.SetCYVETOErrorsObject(new WinCYVETOErrors());
			app.SetCekaciOknoObject(new WinCekaciOkno());
			app.SetInfoWindowObject(new WinInfoWindow());
			app.SetShowReportObject(new WinShowReport());
			WinSeznamyAgend seznamy = new WinSeznamyAgend();
			app.SetDataGridAgenda(seznamy);
			app.SetTreeViewAgenda(seznamy);
			app.SetStateServerObject(new CYVETO.Sys.StateServer());
		}

		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			if (!(e.Exception is CYVETO.CYVETOFramework.Exceptions.InvisibleException))
				CYVETOErrors.UserErrors(e.Exception);
		}
	}
}
