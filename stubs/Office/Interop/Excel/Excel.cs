// Stand-in for Microsoft.Office.Interop.Excel: the chart-data workbook that Word and PowerPoint charts expose, as COM interfaces a host implements.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport, Guid("EC7458D3-7B07-471A-B2AD-2E25F6B9871D")]
    public interface Workbook
    {
        Sheets Worksheets { get; }
    }

    [ComImport, Guid("6B1BA8CB-FA2F-4A60-8D0D-ECB3E42CD89F")]
    public interface Sheets
    {
        object this[object Index] { get; }
    }

    [ComImport, Guid("E36CCB6D-8177-4CD0-A43A-7E6D578FA362")]
    public interface Worksheet
    {
        Range Cells { get; }
    }

    [ComImport, Guid("5696CA30-2426-4BA4-9A7D-24FF18C19D16")]
    public interface Range
    {
        object this[object RowIndex, object ColumnIndex] { set; }
    }
}
