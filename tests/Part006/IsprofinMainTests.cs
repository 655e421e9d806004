using System;
using CYVETO.EDS.Base;
using Xunit;

namespace CYVETO.Tests.Part006
{
	/// <summary>
	/// cIsprofinMain without a database: the year is today's and the default country and currency are those of the opened file.
	/// </summary>
	[Collection("AvTrace settings")]
	public class IsprofinMainTests
	{
		[Fact]
		public void LocalModeKeepsTheFilesDefaults()
		{
			bool lokalne = CYVETO.Sys.AvTrace.BezimBezDatabaze;
			try
			{
				CYVETO.Sys.AvTrace.SetBezimBezDatabaze(true);
				Guid stat = Guid.NewGuid(), mena = Guid.NewGuid();
				cIsprofinMain.NastavDefaultStat(stat);
				cIsprofinMain.NastavDefaultMena(mena);
				Assert.Equal(stat, cIsprofinMain.VratDefaultStat(null));
				Assert.Equal(mena, cIsprofinMain.VratDefaultMena(null));
				Assert.Equal(DateTime.Now.Year, cIsprofinMain.VratRok(null));

				// With a database the file's values are not taken.
				CYVETO.Sys.AvTrace.SetBezimBezDatabaze(false);
				cIsprofinMain.NastavDefaultStat(Guid.NewGuid());
				CYVETO.Sys.AvTrace.SetBezimBezDatabaze(true);
				Assert.Equal(stat, cIsprofinMain.VratDefaultStat(null));
			}
			finally
			{
				CYVETO.Sys.AvTrace.SetBezimBezDatabaze(lokalne);
			}
		}
	}
}
