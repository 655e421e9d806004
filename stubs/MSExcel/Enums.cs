// Stand-in for the Excel interop assembly: the enumerations the reporting library sets.
namespace MSExcel
{
	/// <summary>
	/// These enums carry only some of the members of Excel's enums of the same names, with the same
	/// values as Excel.
	/// </summary>
	public enum XlWBATemplate { xlWBATWorksheet = -4167 }
	public enum XlHAlign { xlHAlignLeft = -4131, xlHAlignCenter = -4108, xlHAlignRight = -4152 }
	public enum XlVAlign { xlVAlignTop = -4160, xlVAlignCenter = -4108, xlVAlignBottom = -4107 }
	public enum XlUnderlineStyle { xlUnderlineStyleNone = -4142, xlUnderlineStyleSingle = 2 }
	public enum XlLineStyle { xlLineStyleNone = -4142, xlContinuous = 1, xlDash = -4115, xlDashDot = 4, xlDashDotDot = 5, xlDot = -4118 }
	public enum XlBorderWeight { xlHairline = 1, xlThin = 2, xlMedium = -4138, xlThick = 4 }
	public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10 }
	public enum XlColorIndex { xlColorIndexNone = -4142 }
}
