using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("CYVETO.Tests")]

namespace CYVETO.Client
{
	/// <summary>
	/// The client's start: restart arguments, the client side of the framework, the editor and grid localizers and
	/// visual styles here; the application's customisation, its service objects, the splash screen and the main
	/// window in spustKlienta (Program.2.cs).
	/// </summary>
	static partial class Program
	{
		/// <summary>Číslo spuštěné instance programu (argument nTaInstance:N při restartu automatem).</summary>
		internal static int InstanceApp = 1;
		/// <summary>Kolikátý restart programu (argument nTaRestartApp:M).</summary>
		internal static int RestartApp = 1;

		[STAThread]
		static void Main(string[] args)
		{
			nactiArgumenty(args);
			CYVETO.Sys.SharedFramework.IsClient = true;

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpress.XtraEditors.Controls.EditCZLocalizer();
			DevExpress.XtraGrid.Localization.GridLocalizer.Active = new DevExpress.XtraGrid.Localization.GridCZLocalizer();

			spustKlienta();
		}

		/// <summary>
		/// Argumenty restartu: "nTaInstance:N" a "nTaRestartApp:M" (automat spouští program znovu s nimi).
		/// </summary>
		internal static void nactiArgumenty(string[] args)
		{
			if (args == null) return;
			foreach (string arg in args)
			{
				int hodnota;
				string[] casti = arg.Split(':');
				if (casti.Length != 2 || !int.TryParse(casti[1], out hodnota)) continue;
				if (string.Equals(casti[0], "nTaInstance", StringComparison.OrdinalIgnoreCase))
					InstanceApp = hodnota;
				else if (string.Equals(casti[0], "nTaRestartApp", StringComparison.OrdinalIgnoreCase))
					RestartApp = hodnota;
			}
		}

		static partial void spustKlienta();
	}
}
