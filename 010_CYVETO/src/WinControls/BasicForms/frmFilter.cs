/*
 * Builds a report filter form from a report definition. NactiSeZDefiniceSestavy lays out one
 * caption and one condition control per report column, stacked down HorniPanel, and stores the
 * controls and their columns in two lists at matching indexes. SetProcedureParams walks those
 * lists to build the WHERE text, the extra parameters and a Czech description of the criteria.
 * CheckControl uses the same lists to insist on mandatory columns. NactiSeZDefiniceSestavy must
 * therefore run first, and SetProcedureParams must run before Where, AdditionalParms or
 * FiltrKriteriaCzech are read.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.Sestavy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Obecný filtr sestavy: pro každý sloupec definice sestavy popisek a prvek podmínky (třída ze sloupce,
	/// jinak textové pole); z vyplněných prvků sestaví WHERE, doplňující parametry a český popis kritérií.
	/// </summary>
	public class frmFilter : AvFormBasedOnUserControl, IfrmReportsSeVsemaVlastnostma
	{
		private DefiniceSestavy definice;
		/// <summary>
		/// prvky and sloupce are parallel lists: item i of prvky is the condition control for
		/// column i of sloupce. Both are cleared and filled together.
		/// </summary>
		private readonly ArrayList prvky = new ArrayList();
		private readonly ArrayList sloupce = new ArrayList();
		private string where;
		private string kriteriaCzech;
		private Hashtable additionalParms = new Hashtable();

		public frmFilter() : base(null)
		{
			UkazSpodniCudlyOnForm = false;
		}

		public void NactiSeZDefiniceSestavy(DefiniceSestavy definiceSestavy)
		{
			definice = definiceSestavy;
			HorniPanel.Controls.Clear();
			prvky.Clear();
			sloupce.Clear();
			// With no columns the panel stays empty, but definice is still kept, so its PevnyWhere
			// still applies in SetProcedureParams.
			if (definice.SloupeckySestavy == null) return;
			int top = 8;
			// One VyplneneHodnoty object is shared by every control that implements
			// ISourceProFiltry.
			VyplneneHodnoty vyplnene = new VyplneneHodnoty();
			foreach (SloupecekProSestavu s in definice.SloupeckySestavy)
			{
				Control prvek = s.VratTriduZDefinice(definice) as Control;
				if (prvek is ISourceProFiltry) ((ISourceProFiltry)prvek).ObjektVyplneneHodnoty = vyplnene;
				// A null class or a class that is not an IWhereAbleControl falls back to a plain
				// TextBoxWhere, so each item in prvky can be cast to IWhereAbleControl.
				if (!(prvek is IWhereAbleControl)) prvek = new TextBoxWhere();
				((IWhereAbleControl)prvek).UID = s.JmenoVDatabazi;
				AvLabel popisek = new AvLabel();
				// Mandatory columns get " *" after their caption.
				popisek.Text = s.UzivatelskeJmeno + (s.Povinne ? " *" : "");
				popisek.SetBounds(8, top + 3, 150, 20);
				prvek.Location = new System.Drawing.Point(160, top);
				HorniPanel.Controls.Add(popisek);
				HorniPanel.Controls.Add(prvek);
				prvky.Add(prvek);
				sloupce.Add(s);
				// Each row moves down by the taller of the control and 20, plus 6. For example, a
				// 21-pixel control moves top from 8 to 35.
				top += Math.Max(prvek.Height, 20) + 6;
			}
		}

		/// <summary>Sestaví WHERE, parametry a české znění z vyplněných prvků.</summary>
		public void SetProcedureParams()
		{
			ArrayList podminky = new ArrayList(), cesky = new ArrayList();
			// A fresh table on each call, so parameters from an earlier call do not carry over.
			additionalParms = new Hashtable();
			if (definice != null && !String.IsNullOrEmpty(definice.PevnyWhere)) podminky.Add(definice.PevnyWhere);
			for (int i = 0; i < prvky.Count; i++)
			{
				IWhereAbleControl prvek = (IWhereAbleControl)prvky[i];
				SloupecekProSestavu s = (SloupecekProSestavu)sloupce[i];
				string vyraz = prvek.VratVyrazWhere(false);
				// An empty control adds nothing: no condition, no Czech text, and its DalsiWhere
				// values are skipped too.
				if (String.IsNullOrEmpty(vyraz)) continue;
				cesky.Add(s.UzivatelskeJmeno + ": " + prvek.VratVyrazWhere(true));
				// In parameter mode the value goes into additionalParms instead of the WHERE text,
				// but its Czech text is still listed.
				if (s.DoAdditionalParams || prvek.ModAddParams)
					prvek.PridejAddParams(ref additionalParms, false);
				else
					podminky.Add(vyraz);
				if (!String.IsNullOrEmpty(s.DalsiWhere)) podminky.Add(s.DalsiWhere);
				if (!String.IsNullOrEmpty(prvek.DalsiWhere)) podminky.Add(prvek.DalsiWhere);
			}
			where = podminky.Count == 0 ? null : "(" + String.Join(") and (", (string[])podminky.ToArray(typeof(string))) + ")";
			// When nothing is filled in, the Czech description is an empty string.
			kriteriaCzech = String.Join(", ", (string[])cesky.ToArray(typeof(string)));
		}

		/// <summary>Povinné sloupce musí být vyplněné.</summary>
		public bool CheckControl()
		{
			// Stops at the first mandatory column left empty, shows its name and returns false.
			for (int i = 0; i < prvky.Count; i++)
				if (((SloupecekProSestavu)sloupce[i]).Povinne && String.IsNullOrEmpty(((IWhereAbleControl)prvky[i]).VratVyrazWhere(false)))
				{
					CYVETO.Prizpusobeni.CYVETOAplication.MessageBox.Show("Není vyplněna povinná položka: " + ((SloupecekProSestavu)sloupce[i]).UzivatelskeJmeno);
					return false;
				}
			return true;
		}

		/// <summary>
		/// Always returns true; the check of mandatory columns is done in CheckControl.
		/// </summary>
		public bool CriteriaValidated() { return true; }
		public void SaveFilter() { }
		public void SetSaveFilterValues() { }
		public void GetSavedFilterValues(string nazevFiltru) { }

		public string ProceduraSestavy { get { return definice == null ? null : (string)definice.IDProc; } }
		public string JmenoSestavy { get { return definice == null ? null : (string)definice.CisloSestavy; } }
		public string JmenoRPTFajlu { get { return definice == null ? null : (string)definice.PathRpt; } }
		/// <summary>
		/// Falls back to the definition's Text when Titulek is null.
		/// </summary>
		public string Titulek { get { return definice == null ? null : definice.Titulek ?? (string)definice.Text; } }
		public ReportUtility.ReportPaperOrientations PaperOrientation { get { return definice == null ? ReportUtility.ReportPaperOrientations.Portrait : definice.ReportPaperOrientation; } }
		public string Where { get { return where; } }
		public Hashtable AdditionalParms { get { return additionalParms; } }
		public Hashtable FormulaFields { get { return null; } }
		public DataTable DataSourceProSestavu { get { return null; } }
		public string FiltrKriteriaCzech { get { return kriteriaCzech; } }
		public string Vypracoval { get { return null; } }
		public string Schvalil { get { return null; } }
		public string Sestavil { get { return null; } }
		public bool ShowItemCount { get { return false; } }
		public bool SporivejTisk { get { return false; } }
		public string[,] Polozky { get { return null; } }
		/// <summary>
		/// Explicit interface member that returns the inherited HorniPanel.
		/// </summary>
		Control IfrmReportsSeVsemaVlastnostma.HorniPanel { get { return HorniPanel; } }
		public System.ComponentModel.CancelEventHandler BeforePrint { get { return null; } }
		public EventHandler AfterPrint { get { return null; } }
	}
}
