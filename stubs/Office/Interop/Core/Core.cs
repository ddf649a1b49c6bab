// Stand-in for Microsoft.Office.Core (office.dll): the shared Office types the add-ins use, as COM interfaces a host implements.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    [ComImport, Guid("CA894D81-28AA-4629-8507-C6279FF536F2")]
    public interface CustomXMLParts : IEnumerable
    {
        CustomXMLPart Add(string XML, [Optional] object SchemaCollection);
    }

    [ComImport, Guid("A6B38DCB-146A-4FBD-A309-301061F088D4")]
    public interface CustomXMLPart
    {
        string Id { get; }
        string XML { get; }
        CustomXMLNode DocumentElement { get; }
        void LoadXML(string XML);
        void Delete();
    }

    [ComImport, Guid("30B165F7-A5A0-4A22-A544-0E289BCABFDB")]
    public interface CustomXMLNode
    {
        string BaseName { get; }
    }

    [ComImport, Guid("CB232F4C-974D-4D79-A6A9-13EB96F2EEE9")]
    public interface DocumentProperties : IEnumerable
    {
    }

    [ComImport, Guid("4896E983-6F99-4359-A521-606E2D0EF66D")]
    public interface DocumentProperty
    {
        string Name { get; }
        object Value { get; set; }
    }

    [ComImport, Guid("4F31DD52-AABB-483C-9CDD-C658EB53F2BE")]
    public interface MetaProperties : IEnumerable
    {
    }

    [ComImport, Guid("E34CE2B4-DA68-415C-B0C7-4DAA687F584A")]
    public interface MetaProperty
    {
        string Name { get; }
        object Value { set; }
    }

    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }

    public enum MsoShapeType
    {
        msoAutoShape = 1,
        msoChart = 3,
        msoGroup = 6,
        msoPicture = 13,
        msoTextBox = 17
    }

    public enum MsoTextOrientation
    {
        msoTextOrientationHorizontal = 1
    }

    public enum MsoVerticalAnchor
    {
        msoAnchorMiddle = 3
    }

    public enum MsoHorizontalAnchor
    {
        msoAnchorCenter = 2
    }

    public enum MsoCTPDockPosition
    {
        msoCTPDockPositionLeft = 0,
        msoCTPDockPositionTop = 1,
        msoCTPDockPositionRight = 2,
        msoCTPDockPositionBottom = 3,
        msoCTPDockPositionFloating = 4
    }
}
