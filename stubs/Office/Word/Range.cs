// Stand-in for Microsoft.Office.Interop.Word (ranges, selection, find, font, sections): embedded interop types compiled into the add-in beside WordApiInterface.cs, implemented by a host.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, Guid("782F2AB1-68C3-474F-B707-D78AC458C1D5"), TypeIdentifier]
    public interface Range
    {
        Document Document { get; }
        int Start { get; }
        int End { get; set; }
        string Text { get; set; }
        int StoryLength { get; }
        WdStoryType StoryType { get; }
        Range NextStoryRange { get; }
        Font Font { get; set; }
        WdLanguageID LanguageID { set; }
        Find Find { get; }
        ContentControls ContentControls { get; }
        ContentControl ParentContentControl { get; }
        InlineShapes InlineShapes { get; }
        ShapeRange ShapeRange { get; }
        Tables Tables { get; }
        dynamic get_Information(WdInformation Type);
        void InsertAfter(string Text);
        void Select();
    }

    [ComImport, Guid("9887F965-53F4-432F-B4FC-4874312779FD"), TypeIdentifier]
    public interface Selection
    {
        int Start { get; }
        int End { get; }
        string Text { get; }
        WdSelectionType Type { get; }
        Range Range { get; }
        Font Font { get; }
        ShapeRange ShapeRange { get; }
        HeaderFooter HeaderFooter { get; }
        bool InRange(Range Range);
        void InsertAfter(string Text);
        void Collapse([Optional] ref object Direction);
        int MoveLeft([Optional] ref object Unit, [Optional] ref object Count, [Optional] ref object Extend);
        int MoveRight([Optional] ref object Unit, [Optional] ref object Count, [Optional] ref object Extend);
        int HomeKey([Optional] ref object Unit, [Optional] ref object Extend);
    }

    [ComImport, Guid("F9082A62-6D70-45D0-8585-AC2C6DAFCF4E"), TypeIdentifier]
    public interface Find
    {
        bool Execute([Optional] ref object FindText, [Optional] ref object MatchCase, [Optional] ref object MatchWholeWord, [Optional] ref object MatchWildcards, [Optional] ref object MatchSoundsLike, [Optional] ref object MatchAllWordForms, [Optional] ref object Forward, [Optional] ref object Wrap, [Optional] ref object Format, [Optional] ref object ReplaceWith, [Optional] ref object Replace, [Optional] ref object MatchKashida, [Optional] ref object MatchDiacritics, [Optional] ref object MatchAlefHamza, [Optional] ref object MatchControl);
    }

    [ComImport, Guid("921B827B-90B3-4586-A852-2A8C37453D03"), TypeIdentifier]
    public interface Font
    {
        string Name { get; }
        float Size { get; }
        WdColor Color { set; }
        WdUnderline Underline { set; }
        Font Duplicate { get; }
    }

    [ComImport, Guid("01DC4217-517E-41C9-96B9-C4283A421A1C"), TypeIdentifier]
    public interface Sections : IEnumerable
    {
    }

    [ComImport, Guid("61CA247B-77F7-42B2-8B13-7FCD0564B5A3"), TypeIdentifier]
    public interface Section
    {
        HeadersFooters Headers { get; }
        HeadersFooters Footers { get; }
    }

    [ComImport, Guid("EA86A373-48A9-45D3-A318-73B67E04F09C"), TypeIdentifier]
    public interface HeadersFooters : IEnumerable
    {
    }

    [ComImport, Guid("24C0CB66-C3F7-4B0F-8729-4FC505C98259"), TypeIdentifier]
    public interface HeaderFooter
    {
        Range Range { get; }
    }
}
