// Stand-in for the spreadsheet host's border enumerations, with the host's numeric values.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The interop enumeration also has xlDiagonalDown and xlDiagonalUp, which this stub leaves
    /// out.
    /// </summary>
    public enum XlBordersIndex
    {
        xlEdgeLeft = 7,
        xlEdgeTop = 8,
        xlEdgeBottom = 9,
        xlEdgeRight = 10,
        xlInsideVertical = 11,
        xlInsideHorizontal = 12
    }

    public enum XlLineStyle
    {
        xlLineStyleNone = -4142,
        xlDouble = -4119,
        xlDot = -4118,
        xlDash = -4115,
        xlContinuous = 1,
        xlDashDot = 4,
        xlDashDotDot = 5,
        xlSlantDashDot = 13
    }

    public enum XlBorderWeight
    {
        xlMedium = -4138,
        xlHairline = 1,
        xlThin = 2,
        xlThick = 4
    }

    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105,
        xlColorIndexNone = -4142
    }
}
