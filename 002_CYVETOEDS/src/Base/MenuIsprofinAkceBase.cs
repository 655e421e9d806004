/*
 * A menu class with no behaviour of its own; its constructor hands the agenda and caption straight
 * to MenuIsprofinBase.
 */
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Report;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Base 
{
    public class MenuIsprofinAkceBase : MenuIsprofinBase
    {
        public MenuIsprofinAkceBase(AgendaIsprofinBase ag, string aCaption): base(ag, aCaption)
        {
        }
	}
}
