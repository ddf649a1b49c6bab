// Stand-in for Microsoft.Office.Interop.Word (inline shapes and charts): embedded interop types compiled into the add-in beside WordApiInterface.cs, implemented by a host.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, Guid("B87ED782-642B-4310-96CC-0CD2AC202563"), TypeIdentifier]
    public interface InlineShapes : IEnumerable
    {
        int Count { get; }
        InlineShape AddPicture(string FileName, [Optional] ref object LinkToFile, [Optional] ref object SaveWithDocument, [Optional] ref object Range);
    }

    [ComImport, Guid("52E96E05-18AB-4B37-8161-921FD555EEBB"), TypeIdentifier]
    public interface InlineShape
    {
        WdInlineShapeType Type { get; }
        string AlternativeText { get; }
        Range Range { get; }
        Chart Chart { get; }
        Shape ConvertToShape();
        void Delete();
    }

    [ComImport, Guid("622A3FC8-AE76-48FF-9209-0F6C9E7A03FF"), TypeIdentifier]
    public interface Chart
    {
        object Parent { get; }
        ChartData ChartData { get; }
        object SeriesCollection(object Index);
    }

    [ComImport, Guid("05241F22-DAAF-4199-AF05-0FB480EB4BE2"), TypeIdentifier]
    public interface ChartData
    {
        object Workbook { get; }
        void Activate();
    }

    [ComImport, Guid("ED4C655F-4F0D-4EF9-B8B7-F05655BBDF86"), TypeIdentifier]
    public interface Series
    {
        string Name { get; set; }
    }

    [ComImport, Guid("B4591FC0-F6DE-41D8-81F5-18F0D43E455D"), TypeIdentifier]
    public interface DataTable
    {
    }
}
