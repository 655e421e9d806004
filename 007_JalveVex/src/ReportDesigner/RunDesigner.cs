/*
 * Starts the report designer, loading a template first when a path is given on the command line.
 */
using System;
using System.Windows.Forms;
using JalveVex.Reporting;
using JalveVex.Reporting.Components;
using JalveVex.Reporting.Designer;

namespace ReportDesigner
{
	class RunDesigner
	{
		[STAThread]
		static void Main(string[] args)
		{
			Register.SetLicenseKey(@"YOUR-LICENSE-KEY");

			ReportGenerator main = new ReportGenerator();
			
			string s = String.Empty;
			if (args.Length > 0)
				s = args[0];
			// Rejoins all arguments with single spaces, so an unquoted path containing spaces
			// arrives as one string; with no arguments it stays empty and loading is skipped.
			for (int i = 1; i < args.Length; i++)
			{
				s = s + @" " + args[i];
			}
			if (s.Length != 0)
				main.LoadTemplate(s);
			main.DesignTemplate(s);
		}
	}
}
