using System;
using System.Collections;
using System.ComponentModel;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition on a sub-list (podseznam) of the agenda: it holds the WHERE syntax of the
	/// sub-list. The filter dialog keeps it out of the main WHERE text (setavWhere) and passes it
	/// to the sub-list instead; the name of the sub-list is shown beside the syntax.
	/// </summary>
	public class AvSeznamSCudlyWhere : AvUserControl, IWhereAbleControl, ICloneable, IUID
	{
		private readonly AvLabel lblPodseznam = new AvLabel();
		private readonly AvTextBox txtSyntax = new AvTextBox();
		private AvSeznamSCudlyProFilterObject seznamSCudlyObject;
		private AvSeznamSCudlyProFilterDefOnly seznamySCudlyDefOnly;
		private string uid;

		public AvSeznamSCudlyWhere()
		{
			lblPodseznam.SetBounds(0, 4, 80, 13);
			txtSyntax.SetBounds(88, 0, 456, 20);
			Controls.AddRange(new System.Windows.Forms.Control[] { txtSyntax, lblPodseznam });
			Size = new System.Drawing.Size(584, 21);
			txtSyntax.TextChanged += (s, e) => AfterValueChange?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler AfterValueChange;

		[DefaultValue(null)]
		public string UID { get { return uid; } set { uid = value; } }

		[DefaultValue(FilterRezim.Simple)]
		public FilterRezim Rezim { get; set; } = FilterRezim.Simple;
		public int TopProSimple { get; set; } = -1;
		public int TabIndexProSimple { get; set; }
		public int TopProDetail { get; set; }
		public int TabIndexProDetail { get; set; }

		/// <summary>Show the working window while the sub-list loads.</summary>
		public bool NahoditWorkingOkno { get; set; }

		/// <summary>The filter dialog that holds this condition.</summary>
		public frmFilterProGrid FrmFilter { get; set; }

		/// <summary>The sub-list itself, when the agenda has it open.</summary>
		public AvSeznamSCudlyProFilterObject SeznamSCudlyObject
		{
			get { return seznamSCudlyObject; }
			set { seznamSCudlyObject = value; if (value != null) lblPodseznam.Text = value.GetAlias(); }
		}

		/// <summary>Only the definition of the sub-list (name and server object).</summary>
		public AvSeznamSCudlyProFilterDefOnly SeznamySCudlyDefOnly
		{
			get { return seznamySCudlyDefOnly; }
			set { seznamySCudlyDefOnly = value; if (value != null) lblPodseznam.Text = value.Nazev; }
		}

		/// <summary>The WHERE syntax of the sub-list; null or empty when no condition is set.</summary>
		public string Syntax
		{
			get { return txtSyntax.Text.Length == 0 ? null : txtSyntax.Text; }
			set { txtSyntax.Text = value ?? ""; }
		}

		public string VratVyrazWhere(bool cesky)
		{
			return Syntax;
		}

		public void RozeberVyraz(string vyraz)
		{
			Syntax = vyraz;
		}

		public void Smaz()
		{
			Syntax = null;
		}

		public string DalsiWhere { get { return null; } }

		public bool ModAddParams { get { return false; } }

		public string PridejAddParams(ref Hashtable addp, bool cesky)
		{
			return VratVyrazWhere(cesky);
		}

		public object Clone()
		{
			AvSeznamSCudlyWhere c = new AvSeznamSCudlyWhere();
			c.UID = UID;
			c.Rezim = Rezim;
			c.NahoditWorkingOkno = NahoditWorkingOkno;
			c.FrmFilter = FrmFilter;
			c.seznamSCudlyObject = seznamSCudlyObject;
			c.seznamySCudlyDefOnly = seznamySCudlyDefOnly;
			c.lblPodseznam.Text = lblPodseznam.Text;
			c.Syntax = Syntax;
			return c;
		}
	}
}
