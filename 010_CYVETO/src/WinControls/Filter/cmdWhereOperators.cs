using System.Windows.Forms;

namespace CYVETO.WinControls.Filter
{
	/// <summary>
	/// Výběr operátoru podmínky filtru: položky "popis (operátor)"; VratOperatorZComboBoxu vrací operátor SQL.
	/// </summary>
	public class cmdWhereOperators : ComboBox
	{
		private static readonly string[,] operatory = new string[,]
		{
			{ "rovno", "=" },
			{ "nerovno", "<>" },
			{ "větší", ">" },
			{ "větší nebo rovno", ">=" },
			{ "menší", "<" },
			{ "menší nebo rovno", "<=" },
			{ "obsahuje", "like" },
			{ "mezi", "between" },
			{ "je prázdné", "is null" },
			{ "není prázdné", "is not null" }
		};

		public cmdWhereOperators()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>Naplní seznam operátorů a vybere první.</summary>
		public void SestavComboBox()
		{
			Items.Clear();
			for (int i = 0; i < operatory.GetLength(0); i++)
				Items.Add(operatory[i, 0] + " (" + operatory[i, 1] + ")");
			SelectedIndex = 0;
		}

		/// <summary>Operátor SQL vybrané položky ("=" bez výběru).</summary>
		public string VratOperatorZComboBoxu()
		{
			int i = SelectedIndex;
			return i < 0 || i >= operatory.GetLength(0) ? "=" : operatory[i, 1];
		}
	}
}
