// Stand-in for Microsoft.Office.Interop.Word (content controls): embedded interop types compiled into the add-in beside WordApiInterface.cs, implemented by a host.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, Guid("573751DF-3A3C-4500-AADB-FF767B57013A"), TypeIdentifier]
    public interface ContentControls : IEnumerable
    {
        int Count { get; }
        ContentControl Add(WdContentControlType Type, [Optional] ref object Range);
    }

    [ComImport, Guid("56BD82D5-922C-4AE6-9ECB-9BCD5D994E9F"), TypeIdentifier]
    public interface ContentControl
    {
        Application Application { get; }
        string ID { get; }
        WdContentControlType Type { get; }
        string Tag { get; set; }
        string Title { get; set; }
        Range Range { get; }
        ContentControl ParentContentControl { get; }
        bool LockContentControl { set; }
        bool LockContents { set; }
        void Delete(bool DeleteContents);
    }
}
