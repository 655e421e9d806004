/*
 * The calculations an Aggregate can keep over a data band's field.
 */
namespace JalveVex.Reporting.DOM
{
	public enum AggregateFunction
	{
		Sum,
		Count,
		Avg,
		Min,
		Max
	}
}
