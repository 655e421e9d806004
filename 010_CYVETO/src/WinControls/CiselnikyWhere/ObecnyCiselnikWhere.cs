using System;
using System.Collections;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Condition on a column filled from a code list (číselník): two instances of the same code
	/// list serve as the "from" and "to" boxes; the condition compares the displayed code.
	/// </summary>
	public class ObecnyCiselnikWhere : WhereEditorBase
	{
		private readonly AvCiselnik od;
		private readonly AvCiselnik @do;

		public ObecnyCiselnikWhere(AvCiselnik od, AvCiselnik @do) : base(od, @do)
		{
			this.od = od; this.@do = @do;
		}

		public override object Clone()
		{
			return new ObecnyCiselnikWhere((AvCiselnik)Activator.CreateInstance(od.GetType()),
				(AvCiselnik)Activator.CreateInstance(@do.GetType()));
		}

		private static bool podleKlice(AvCiselnik c) { return c.CoMamVracetDoFiltru == AvCiselnik.CoMamVracetDoFiltruEnum.ID; }

		// A list set to give its ID compares the key; otherwise the displayed code.
		protected override string HodnotaOd
		{
			get { return podleKlice(od) ? od.Key : od.Display; }
			set { if (podleKlice(od)) od.Key = value; else od.Display = value; }
		}
		protected override string HodnotaDo
		{
			get { return podleKlice(@do) ? @do.Key : @do.Display; }
			set { if (podleKlice(@do)) @do.Key = value; else @do.Display = value; }
		}

		/// <summary>
		/// The condition for a list that passes its values as query parameters. This editor has
		/// no parameters of its own, so it returns the WHERE text and leaves addp as it is;
		/// pospichej (skip slow look-ups) changes nothing here.
		/// </summary>
		public string PridejAddParams(ref Hashtable addp, bool cesky, bool pospichej)
		{
			return VratVyrazWhere(cesky);
		}
	}

	/// <summary>
	/// Condition on a column with a fixed drop-down list (DropDownSeznam): the boxes offer the
	/// items of the list and the condition compares the item code.
	/// </summary>
	public class EMSeznamyWhere : WhereEditorBase
	{
		public EMSeznamyWhere() : base(NovyVyber(), NovyVyber()) { }

		/// <summary>The items come from a DropDownSeznam subclass named by its full type name.</summary>
		public EMSeznamyWhere(string typSeznamu) : this()
		{
			Type t = typSeznamu == null ? null : Type.GetType(typSeznamu) ?? typeof(EMSeznamyWhere).Assembly.GetType(typSeznamu);
			if (t != null && typeof(DropDownSeznam).IsAssignableFrom(t))
				InicializujDDItems((DropDownSeznam)Activator.CreateInstance(t));
		}

		private static ComboBox NovyVyber()
		{
			return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		}

		/// <summary>Fills both boxes with the items of the list, an empty item first.</summary>
		public void InicializujDDItems(DropDownSeznam seznam)
		{
			foreach (ComboBox c in new[] { (ComboBox)boxOd, (ComboBox)boxDo })
			{
				c.Items.Clear();
				c.Items.Add("");
				if (seznam != null && seznam.Items != null)
					foreach (DropDownSeznam.DDItem i in seznam.Items) c.Items.Add(i);
			}
		}

		private static string Kod(ComboBox c)
		{
			DropDownSeznam.DDItem i = c.SelectedItem as DropDownSeznam.DDItem;
			return i == null ? "" : i.Kod;
		}

		private static void NastavKod(ComboBox c, string kod)
		{
			c.SelectedIndex = c.Items.Count > 0 ? 0 : -1;
			for (int n = 0; n < c.Items.Count; n++)
			{
				DropDownSeznam.DDItem i = c.Items[n] as DropDownSeznam.DDItem;
				if (i != null && i.Kod == kod) { c.SelectedIndex = n; return; }
			}
		}

		protected override string HodnotaOd { get { return Kod((ComboBox)boxOd); } set { NastavKod((ComboBox)boxOd, value); } }
		protected override string HodnotaDo { get { return Kod((ComboBox)boxDo); } set { NastavKod((ComboBox)boxDo, value); } }
	}

	/// <summary>The drop-down list editor for lists of the contracts module (SmlouvyAObjednavky).</summary>
	public class SOSeznamyWhere : EMSeznamyWhere
	{
		public SOSeznamyWhere() { }

		public SOSeznamyWhere(DropDownSeznam seznam)
		{
			InicializujDDItems(seznam);
		}
	}
}
