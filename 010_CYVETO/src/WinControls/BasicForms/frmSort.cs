/*
 * Lets the user choose report sort columns by moving them between two list boxes. The left box
 * holds the columns still available; the right box holds the chosen ones in sort order, each
 * wrapped in a Polozka that carries its direction. SetProcedureParams turns the right box into
 * ORDER BY text and a Czech description. SortKriteria shows only the result of the last such call,
 * while reading SortKriteriaCzech rebuilds both values.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.Sestavy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Třídění sestavy: ze sloupců pro třídění (SloupeckySestavySortovaci) se vyberou sloupce v pořadí
	/// třídění, každý vzestupně nebo sestupně (dvojklik přepne).
	/// </summary>
	public class frmSort : AvFormBasedOnUserControl
	{
		private readonly ListBox lstSloupce = new ListBox();
		private readonly ListBox lstTrideni = new ListBox();
		private string sortKriteria;
		private string sortKriteriaCzech;

		/// <summary>Vybraný sloupec třídění.</summary>
		private class Polozka
		{
			public SloupecekProSestavuSortovaci Sloupec;
			public bool Sestupne;
			public override string ToString() { return Sloupec.UzivatelskeJmeno + (Sestupne ? " sestupně" : " vzestupně"); }
		}

		public frmSort(PraAgenda agenda, string nadpis, DefiniceSestavy definiceSestavy) : base(agenda)
		{
			UkazSpodniCudlyOnForm = false;
			if (nadpis != null) NadpisNadForm = nadpis;
			lstSloupce.SetBounds(8, 8, 220, 200);
			lstTrideni.SetBounds(320, 8, 220, 200);
			lstSloupce.DisplayMember = "UzivatelskeJmeno";
			// Without sort columns the available list stays empty.
			if (definiceSestavy.SloupeckySestavySortovaci != null)
				lstSloupce.Items.AddRange(definiceSestavy.SloupeckySestavySortovaci);
			AvButton btnPridej = new AvButton(), btnOdeber = new AvButton();
			btnPridej.Text = ">";
			btnOdeber.Text = "<";
			btnPridej.SetBounds(240, 60, 70, 24);
			btnOdeber.SetBounds(240, 100, 70, 24);
			// Buttons and double-clicks pass SelectedIndex, which is -1 when nothing is selected;
			// each method ignores a negative index.
			btnPridej.Click += delegate { Pridej(lstSloupce.SelectedIndex); };
			btnOdeber.Click += delegate { Odeber(lstTrideni.SelectedIndex); };
			lstSloupce.DoubleClick += delegate { Pridej(lstSloupce.SelectedIndex); };
			lstTrideni.DoubleClick += delegate { PrepniSmer(lstTrideni.SelectedIndex); };
			HorniPanel.Controls.AddRange(new Control[] { lstSloupce, btnPridej, btnOdeber, lstTrideni });
		}

		/// <summary>Přidá sloupec seznamu sloupců na konec třídění (vzestupně).</summary>
		public void Pridej(int index)
		{
			if (index < 0) return;
			Polozka p = new Polozka();
			p.Sloupec = (SloupecekProSestavuSortovaci)lstSloupce.Items[index];
			// The column leaves the available list, so it can be chosen only once.
			lstSloupce.Items.RemoveAt(index);
			lstTrideni.Items.Add(p);
		}

		public void Odeber(int index)
		{
			if (index < 0) return;
			// A removed column goes to the end of the available list, not back to its earlier
			// place.
			lstSloupce.Items.Add(((Polozka)lstTrideni.Items[index]).Sloupec);
			lstTrideni.Items.RemoveAt(index);
		}

		public void PrepniSmer(int index)
		{
			if (index < 0) return;
			Polozka p = (Polozka)lstTrideni.Items[index];
			p.Sestupne = !p.Sestupne;
			// Assigning the item again makes the list box show the text for the new direction.
			lstTrideni.Items[index] = p;
		}

		/// <summary>Sestaví třídění pro ORDER BY a jeho české znění z vybraných sloupců.</summary>
		public void SetProcedureParams()
		{
			ArrayList sql = new ArrayList(), cesky = new ArrayList();
			foreach (Polozka p in lstTrideni.Items)
			{
				sql.Add(p.Sloupec.JmenoVDatabazi + (p.Sestupne ? " desc" : " asc"));
				cesky.Add(p.ToString());
			}
			// For example, kod ascending then datum descending gives "kod asc, datum desc". An
			// empty selection gives null, which means no sorting.
			sortKriteria = sql.Count == 0 ? null : String.Join(", ", (string[])sql.ToArray(typeof(string)));
			sortKriteriaCzech = cesky.Count == 0 ? null : String.Join(", ", (string[])cesky.ToArray(typeof(string)));
		}

		/// <summary>Třídění pro ORDER BY (null: netřídí se).</summary>
		public string SortKriteria { get { return sortKriteria; } }

		public string SortKriteriaCzech
		{
			get
			{
				// Rebuilding here also refreshes SortKriteria.
				SetProcedureParams();
				return sortKriteriaCzech;
			}
		}
	}
}
