// Stand-in for Microsoft.Office.Interop.Word (tables): embedded interop types compiled into the add-in beside WordApiInterface.cs, implemented by a host.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, Guid("25E95F5F-4230-459B-9A36-DDC4ED70BC32"), TypeIdentifier]
    public interface Table
    {
        Rows Rows { get; }
        Columns Columns { get; }
        Cell Cell(int Row, int Column);
        bool AllowAutoFit { set; }
        bool ApplyStyleHeadingRows { set; }
        bool ApplyStyleLastRow { set; }
        void AutoFitBehavior(WdAutoFitBehavior Behavior);
    }

    [ComImport, Guid("08D23949-F4D4-49A6-882E-7E2AB4BFB078"), TypeIdentifier]
    public interface Rows
    {
        int Count { get; }
    }

    [ComImport, Guid("AA193023-14AD-400B-9827-1976BC1C9D27"), TypeIdentifier]
    public interface Columns : IEnumerable
    {
        int Count { get; }
    }

    [ComImport, Guid("DC63F92C-4015-4FC2-B8C6-022A7F1361F8"), TypeIdentifier]
    public interface Column
    {
        WdPreferredWidthType PreferredWidthType { set; }
        float PreferredWidth { set; }
    }

    [ComImport, Guid("74E9230B-2CB8-4790-BC4E-ECEEC9925D75"), TypeIdentifier]
    public interface Cell
    {
        Range Range { get; }
    }
}
