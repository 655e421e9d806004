/*
 * A value type that pairs a grid cell's column and row index with a bool; as a struct, every
 * assignment copies all three fields.
 */
namespace CYVETO.WinControls.Custom
{
  public struct CellReadOnlyHelper
  {
    private int column;
    private int row;
    private bool value;

    public int ColumnIndex
    {
      get { return this.column; }
      set { this.column = value; }
    }

    public int RowIndex
    {
      get { return this.row; }
      set { this.row = value; }
    }

    public bool Value
    {
      get { return this.value; }
      set { this.value = value; }
    }
  }
}
