using System.Collections.Generic;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>A list of items with check boxes; one click checks an item.</summary>
	public class AvCheckedListBox : CheckedListBox
	{
		public AvCheckedListBox()
		{
			CheckOnClick = true;
		}

		/// <summary>The checked items as text.</summary>
		public string[] VybranePolozky()
		{
			List<string> l = new List<string>();
			foreach (object o in CheckedItems) l.Add(o.ToString());
			return l.ToArray();
		}

		/// <summary>Checks the items whose text is in the list and unchecks the rest.</summary>
		public void NastavVybrane(IEnumerable<string> polozky)
		{
			HashSet<string> h = new HashSet<string>(polozky ?? new string[0]);
			for (int i = 0; i < Items.Count; i++) SetItemChecked(i, h.Contains(Items[i].ToString()));
		}
	}
}
