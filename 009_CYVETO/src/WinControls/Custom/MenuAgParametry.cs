/*
 * Builds an agenda's "&Parametry" menu with a single OPRAV item. For agenda OP_PARAMETRY, that
 * item is marked PouzeAktualniUcetniRok.
 */
using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
namespace CYVETO.WinControls.Custom {

	public class MenuAgParametry : AvSeznamMenu	{
		public MenuAgParametry (PraAgenda Ag) : base(Ag) {
			this.Caption = "&Parametry";
				Item itemNewPosition = new Item ("OPRAV","&Opravit","Opraví parametry pro modul.","\\Images\\univerzalni\\opravit.ico");
			if (Ag.ID.Equals("OP_PARAMETRY")==true)
			{
				itemNewPosition.PouzeAktualniUcetniRok = true;
			}
			this.SetItems (
				new Item[]{itemNewPosition});
		}
	}
}
