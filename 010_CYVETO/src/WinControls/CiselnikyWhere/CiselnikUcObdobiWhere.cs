using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on an accounting period; the number picks which periods the list offers (0 current, 1 all).</summary>
	public class CiselnikUcObdobiWhere : ObecnyCiselnikWhere
	{
		private readonly int jakaObdobi;

		public CiselnikUcObdobiWhere() : this(0) { }

		public CiselnikUcObdobiWhere(int jakaObdobi) : base(new CiselnikUcObdobi(jakaObdobi), new CiselnikUcObdobi(jakaObdobi))
		{
			this.jakaObdobi = jakaObdobi;
		}

		public override object Clone() { return new CiselnikUcObdobiWhere(jakaObdobi); }
	}
}
