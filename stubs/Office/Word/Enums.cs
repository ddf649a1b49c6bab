// Stand-in for Microsoft.Office.Interop.Word (enumerations): embedded interop types compiled into the add-in beside WordApiInterface.cs, with Word's values.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdColor")]
    public enum WdColor
    {
        wdColorBlue = 16711680
    }

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdUnderline")]
    public enum WdUnderline
    {
        wdUnderlineSingle = 1
    }

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdUnits")]
    public enum WdUnits
    {
        wdCharacter = 1,
        wdLine = 5
    }

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdInformation")]
    public enum WdInformation
    {
        wdHeaderFooterType = 33
    }

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdInlineShapeType")]
    public enum WdInlineShapeType
    {
        wdInlineShapePicture = 3,
        wdInlineShapeChart = 12
    }

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdViewType")]
    public enum WdViewType
    {
        wdNormalView = 1
    }

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdWordDialog")]
    public enum WdWordDialog
    {
        wdDialogStyleManagement = 1948
    }
}
