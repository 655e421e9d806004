using System;
using System.Windows.Forms;
using System.Data;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Class used for building context menus
	/// </summary>
	public class GridContextMenu:CYVETO.WinControls.Basic.AvContextMenu
	{
		private CYVETO.CYVETOFramework.PraAgenda agenda;

		public GridContextMenu(CYVETO.CYVETOFramework.PraAgenda ag)
		{
			this.Agenda = ag;
		}

		/// <summary>
		/// reference to Agenda object that instantiates context menu
		/// </summary>
		public CYVETO.CYVETOFramework.PraAgenda Agenda
		{
			get { return this.agenda; }
			set { this.agenda = value; }
		}

		/// <summary>
		/// Return currently selected datarow (selected in Grid)
		/// </summary>
		public DataRow CurrentDataRow()
		{
			DataRow dr = null;
			try
			{
				// Only NullReferenceException is caught; a list that does not implement these
				// interfaces still throws InvalidCastException.
				dr = ((CYVETO.WinControls.Interfaces.ISeznamProMenu)(CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma)
                    (object)this.Agenda.Seznam).CurrentDataRow;
			}
			catch (NullReferenceException)
			{
			}
			return dr;
		}
	}
}
