namespace JalveVex.Reporting.Designer
{
	/// <summary>
	/// The designer, as property editors see it: they report the changes they make (for undo).
	/// </summary>
	public interface IReportDesignerService
	{
		void ObjectPropertyChanged(object component, string propertyName, object oldValue, object newValue);
		void ObjectBindingChanged(object component, string propertyName, string oldExpression, string newExpression);
	}
}
