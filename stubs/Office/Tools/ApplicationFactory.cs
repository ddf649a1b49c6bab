// Stand-in for Microsoft.Office.Tools.Word.ApplicationFactory (VSTO): the factory object that Word's add-in host hands to the add-in.
namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory
    {
    }
}
