// Stand-in for Microsoft.Office.Interop.Word (application, documents, windows, dialogs): embedded interop types compiled into the add-in beside WordApiInterface.cs, implemented by a host.
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public delegate void ApplicationEvents4_WindowSelectionChangeEventHandler(Selection Sel);

    public delegate void ApplicationEvents4_DocumentChangeEventHandler();

    [ComImport, Guid("02B87A2A-9888-4320-8B8F-015E113FAD27"), TypeIdentifier]
    public interface Application
    {
        Documents Documents { get; }
        Document ActiveDocument { get; }
        Window ActiveWindow { get; }
        ProtectedViewWindow ActiveProtectedViewWindow { get; }
        Selection Selection { get; }
        Dialogs Dialogs { get; }
        float CentimetersToPoints(float Centimeters);
        float InchesToPoints(float Inches);
        float MillimetersToPoints(float Millimeters);
        float PicasToPoints(float Picas);
        event ApplicationEvents4_WindowSelectionChangeEventHandler WindowSelectionChange;
        event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;
    }

    [ComImport, Guid("24959799-CA48-4D66-9102-3C0A53A3F96D"), TypeIdentifier]
    public interface Documents
    {
        int Count { get; }
        Document Open(ref object FileName, [Optional] ref object ConfirmConversions, [Optional] ref object ReadOnly, [Optional] ref object AddToRecentFiles, [Optional] ref object PasswordDocument, [Optional] ref object PasswordTemplate, [Optional] ref object Revert, [Optional] ref object WritePasswordDocument, [Optional] ref object WritePasswordTemplate, [Optional] ref object Format, [Optional] ref object Encoding, [Optional] ref object Visible, [Optional] ref object OpenAndRepair, [Optional] ref object DocumentDirection, [Optional] ref object NoEncodingDialog, [Optional] ref object XMLTransform);
    }

    [ComImport, Guid("7C73E858-08E8-4906-B10D-ECCC6A8D767E"), TypeIdentifier]
    public interface Document
    {
        Application Application { get; }
        string Name { get; }
        string FullName { get; }
        bool Saved { get; set; }
        void Save();
        void Activate();
        Window ActiveWindow { get; }
        ContentControls ContentControls { get; }
        Sections Sections { get; }
        StoryRanges StoryRanges { get; }
        Shapes Shapes { get; }
        InlineShapes InlineShapes { get; }
        Tables Tables { get; }
        Styles Styles { get; }
        CustomXMLParts CustomXMLParts { get; }
        object CustomDocumentProperties { get; }
        MetaProperties ContentTypeProperties { get; }
    }

    [ComImport, Guid("39611875-C490-4C04-999D-624229BBF7EF"), TypeIdentifier]
    public interface Window
    {
        Selection Selection { get; }
        View View { get; }
        void SetFocus();
    }

    [ComImport, Guid("2BB07F9A-DC39-4F22-A79B-6D69A09FB5FB"), TypeIdentifier]
    public interface ProtectedViewWindow
    {
        Document Document { get; }
    }

    [ComImport, Guid("4C69FAEC-C382-4F21-B300-4F0DCAF38229"), TypeIdentifier]
    public interface Dialogs
    {
        Dialog this[WdWordDialog Index] { get; }
    }

    [ComImport, Guid("318962A3-5CBE-4DF5-9EAB-BE2E853381F2"), TypeIdentifier]
    public interface Dialog
    {
        int Show([Optional] ref object TimeOut);
    }
}
