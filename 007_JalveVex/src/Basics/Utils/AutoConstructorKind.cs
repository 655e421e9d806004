namespace JalveVex.Basics.Utils
{
	/// <summary>
	/// Kind of the constructor marked with AutoConstructorAttribute: Special builds an
	/// InstanceDescriptor from the ConstructorParam properties.
	/// </summary>
	public enum AutoConstructorKind
	{
		Default,
		Special
	}
}
