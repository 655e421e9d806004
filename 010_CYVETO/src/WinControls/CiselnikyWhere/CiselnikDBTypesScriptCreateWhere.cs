
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikDBTypesScriptCreateWhere; the value is typed as text.
	/// </summary>
	public class CiselnikDBTypesScriptCreateWhere : TextBoxWhere
	{
		public CiselnikDBTypesScriptCreateWhere() { }

		public override object Clone() { return new CiselnikDBTypesScriptCreateWhere(); }
	}
}
