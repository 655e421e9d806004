using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.WinControls.Utils
{
	/// <summary>
	/// Check for concurrent edits (souběh) when a form opens: shows frmOznameniOSoubehu when other
	/// users edit the same record. The user can switch the notice off per form; that choice lives
	/// for the running client.
	/// </summary>
	public static class cSoubeh
	{
		/// <summary>How often the notice is shown for one form.</summary>
		public enum Frekvence
		{
			Vzdy,
			Zadna
		}

		private static readonly Dictionary<string, Frekvence> frekvence = new Dictionary<string, Frekvence>();

		/// <summary>Stores the frequency chosen for the form with the given identifier.</summary>
		public static void UlozFrekvenci(string idFormulare, Frekvence f)
		{
			lock (frekvence) frekvence[idFormulare ?? ""] = f;
		}

		/// <summary>The stored frequency; Vzdy when none was stored.</summary>
		public static Frekvence VratFrekvenci(string idFormulare)
		{
			lock (frekvence)
				return frekvence.TryGetValue(idFormulare ?? "", out Frekvence f) ? f : Frekvence.Vzdy;
		}

		/// <summary>
		/// Shows the notice when needed. Cancelling it throws InvisibleException, which tells the
		/// caller not to show the form.
		/// </summary>
		public static void KontrolujSoubeh(IKontrolaSoubehu form)
		{
			if (form == null) return;
			if (VratFrekvenci(form.IDFormulareProSoubeh) == Frekvence.Zadna)
			{
				form.PosledniKontrolniSoucetSoubeh = "VYPNUTO";
				return;
			}
			using (frmOznameniOSoubehu frm = new frmOznameniOSoubehu(form))
			{
				if (frm.ShowAsDialog() == DialogResult.Cancel)
					throw new InvisibleException();
			}
		}
	}
}
