using System.ComponentModel;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// What an application built on the client customises: its lists, running-agenda list, reports form, names,
	/// icons and behaviour after login (HlavniTrida.Instance).
	/// </summary>
	public interface IPrizpusobeni
	{
		ISeznamSCudlySeVsemaVlastnostma VratSeznamSCudly(PraAgenda agenda);
		ISeznamSCudlySeVsemaVlastnostma VratSeznamSCudly();
		ISeznamSCudlySeVsemaVlastnostma VratSeznamSCudly(IContainer components);
		ISeznamSpustenychAgend VratSeznamSpustenychAgend();
		bool PouzitPrepsaneMenu { get; }
		IfrmReportsSeVsemaVlastnostma VratFrmReports();
		string PrefixProCisloSestavy { get; }
		ISestavyOld ObjektProStareSestavy { get; set; }
		CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum ApplicationIdentifier { get; }
		string PostfixProUlozeniNastaveniDoRegistru { get; }
		bool LightMode { get; }
		void GetServerInfo();
		bool BezimSWebovymRozhranim { get; set; }
		bool PoPrihlaseniPrepnoutDoAktualUcRoku { get; }
		System.Drawing.Icon GetMainIcon { get; }
		System.Drawing.Image GetMainImage { get; }
		string NazevAplikaceDoSplashScreen { get; }
		bool NadpisNadAgendouPovolen { get; }
		void UzivatelOdhlasen();
	}
}
