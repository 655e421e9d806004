using System.Reflection;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using Xunit;

namespace CYVETO.Tests.Part006
{
	/// <summary>
	/// The EDS exceptions are messages for the user: the error handler shows them in a message box, not as an error.
	/// </summary>
	[Collection("AvTrace settings")]
	public class ExceptionMessageTests
	{
		[Fact]
		public void LockedActionIsShownAsAMessage()
		{
			string videno = null;
			Timer zavirac = new Timer { Interval = 200 };
			zavirac.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
				{
					// Mono's message box draws its text itself: it is read from the form's fields.
					videno = f.Text;
					foreach (FieldInfo pole in f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
						if (pole.FieldType == typeof(string))
							videno += "|" + pole.GetValue(f);
					f.Close();
					break;
				}
			};
			zavirac.Start();
			try
			{
				CYVETOErrors.UserErrors(new AkceZamcenaException("Novák"));
			}
			finally
			{
				zavirac.Stop();
			}
			Assert.NotNull(videno);
			Assert.StartsWith("Upozornění|", videno);
			Assert.Contains("Akce je zamčená uživatelem Novák.", videno);
		}
	}
}
