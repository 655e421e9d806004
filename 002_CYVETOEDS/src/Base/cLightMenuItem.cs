using System;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Položka zjednodušeného menu (cLightMenu): modul nebo agenda z katalogu agend, nese její Guid.
	/// </summary>
	public class cLightMenuItem : AvMenuItem
	{
		private string guid;

		public cLightMenuItem(string guid, string text, EventHandler onClick) : base()
		{
			this.guid = guid;
			this.UID = guid;
			this.Text = text;
			this.Click += onClick;
		}

		/// <summary>
		/// shortcut je jméno hodnoty System.Windows.Forms.Shortcut (např. "CtrlO"); prázdné = bez zkratky.
		/// </summary>
		public cLightMenuItem(string guid, string text, EventHandler onClick, string shortcut) : this(guid, text, onClick)
		{
			if (!string.IsNullOrEmpty(shortcut))
				this.Shortcut = (Shortcut)Enum.Parse(typeof(Shortcut), shortcut, true);
		}

		public string Guid
		{
			get { return guid; }
		}
	}
}
