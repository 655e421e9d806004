using System;
using System.ComponentModel;
using JalveVex.Basics;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// A band laid out under the previous one: it moves to a new column or page when it does not fit.
	/// </summary>
	public class RegularBand : Section, IRegularBand
	{
		private bool newPageBefore = false;
		private bool newPageAfter = false;
		private bool newColumnBefore = false;
		private bool newColumnAfter = false;
		private AggregateCollection aggregates = new AggregateCollection();

		[Category("Render")]
		[Stored(StoredModes.Value)]
		[DefaultValue(false)]
		public bool NewPageBefore { get { return newPageBefore; } set { newPageBefore = value; } }

		[Category("Render")]
		[Stored(StoredModes.Value)]
		[DefaultValue(false)]
		public bool NewPageAfter { get { return newPageAfter; } set { newPageAfter = value; } }

		[Category("Render")]
		[Stored(StoredModes.Value)]
		[DefaultValue(false)]
		public bool NewColumnBefore { get { return newColumnBefore; } set { newColumnBefore = value; } }

		[Category("Render")]
		[Stored(StoredModes.Value)]
		[DefaultValue(false)]
		public bool NewColumnAfter { get { return newColumnAfter; } set { newColumnAfter = value; } }

		/// <summary>
		/// Running totals of the band, updated for each record it renders.
		/// </summary>
		[Category("Data")]
		[Stored(StoredModes.Entity)]
		public AggregateCollection Aggregates { get { return aggregates; } }

		[Browsable(false)]
		public virtual int SortPriority { get { return 2; } }

		/// <summary>
		/// The data band this band belongs to, or null on the page.
		/// </summary>
		protected DataBand OwnerBand { get { return Parent as DataBand; } }

		/// <summary>
		/// Whether the band renders now; the kinds of band decide by the state of their data band.
		/// </summary>
		protected virtual bool CheckConditions()
		{
			return true;
		}

		protected void ProcessAggregates()
		{
			IDataBand band = this as IDataBand;
			foreach (Aggregate a in aggregates)
				a.Process(band == null ? null : (DataBand)band);
		}

		protected override void CalculateRenderHeight()
		{
			RenderHeight = PrepareChildren(Size.Height);
		}

		public override void Render()
		{
			RaiseGenerate();
			if (!Visible || !CheckConditions())
				return;
			if (NewColumnBefore) Engine.NewColumn();
			if (NewPageBefore) Engine.NewPage();
			RenderBand();
			if (NewPageAfter) Engine.NewPage();
			if (NewColumnAfter) Engine.NewColumn();
		}

		/// <summary>
		/// Measures the band, breaks the column or page when it does not fit and puts its controls under the used height.
		/// </summary>
		protected internal void RenderBand()
		{
			CalculateRenderHeight();
			if (RenderHeight > Engine.FreeHeight && !Engine.IsClearPage)
			{
				if (Engine.ColumnsCount > 1)
					Engine.NewColumn();
				else
					Engine.NewPage();
			}
			Engine.Caret = new Vector(Location.X + Engine.ColumnDX, Engine.PageRenderArea.Y + Engine.UsedHeight);
			RenderChildren();
			Engine.UsedHeight += RenderHeight;
			Engine.IsClearPage = false;
			Engine.IsClearColumn = false;
		}

		public override bool IsValidChild(ReportControl c)
		{
			return !(c is Section);
		}
	}
}
