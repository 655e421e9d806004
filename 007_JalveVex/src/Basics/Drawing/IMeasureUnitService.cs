namespace JalveVex.Basics.Drawing
{
	/// <summary>
	/// Service of a designer that shows lengths in a chosen unit.
	/// </summary>
	public interface IMeasureUnitService
	{
		Unit MeasureUnit { get; }
	}
}
