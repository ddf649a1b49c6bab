// Stand-in for Microsoft.Office.Interop.PowerPoint: the PowerPoint object model the SlideGen add-in calls, as COM interfaces a host implements.
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public delegate void EApplication_WindowSelectionChangeEventHandler(Selection Sel);

    [ComImport, Guid("6EBA88F7-93DC-449A-AA19-0DA44399E8CA")]
    public interface Application
    {
        Presentation ActivePresentation { get; }
        DocumentWindow ActiveWindow { get; }
        Presentations Presentations { get; }
        event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;
    }

    [ComImport, Guid("B5CEC6FD-1A85-46B5-A7FC-A0264E7B1DF2")]
    public interface Presentations
    {
        Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow);
    }

    [ComImport, Guid("DFE60278-04E3-451B-A801-4C0B4F2A1264")]
    public interface Presentation
    {
        Application Application { get; }
        string FullName { get; }
        string Name { get; }
        MsoTriState Saved { get; }
        void Save();
        object CustomDocumentProperties { get; }
        MetaProperties ContentTypeProperties { get; }
        Slides Slides { get; }
        Designs Designs { get; }
        PageSetup PageSetup { get; }
        SectionProperties SectionProperties { get; }
        Tags Tags { get; }
        CustomXMLParts CustomXMLParts { get; }
        CustomerData CustomerData { get; }
    }

    [ComImport, Guid("F7510968-E2E7-44B7-945E-AAAA3397B4F8")]
    public interface DocumentWindow
    {
        Selection Selection { get; }
        View View { get; }
        int PointsToScreenPixelsX(float Points);
        int PointsToScreenPixelsY(float Points);
    }

    [ComImport, Guid("C3EF3B93-7EF1-428F-B114-E6E4927693CF")]
    public interface View
    {
        object Slide { get; }
        int Zoom { get; }
        void GotoSlide(int Index);
    }

    [ComImport, Guid("AEACDF7A-E041-4C15-A350-8EC1E1872603")]
    public interface Selection
    {
        PpSelectionType Type { get; }
        SlideRange SlideRange { get; }
        ShapeRange ShapeRange { get; }
        TextRange TextRange { get; }
        void Unselect();
    }

    [ComImport, Guid("2F6C8D96-63B0-49C5-A6D1-A1E9C63EC343")]
    public interface PageSetup
    {
        float SlideWidth { get; }
        float SlideHeight { get; }
    }

    [ComImport, Guid("E6D48463-6758-43EF-BB93-8DDD8DAC26A2")]
    public interface SectionProperties
    {
        int Count { get; }
        string Name(int sectionIndex);
        int FirstSlide(int sectionIndex);
        int SlidesCount(int sectionIndex);
        int AddBeforeSlide(int SlideIndex, string sectionName);
        void Rename(int sectionIndex, string sectionName);
        void Delete(int sectionIndex, bool deleteSlides);
    }

    [ComImport, Guid("3637FB89-FDB2-4C2E-936F-E0067DD40F44")]
    public interface CustomerData : IEnumerable
    {
        CustomXMLPart Add();
        void Delete(string Id);
    }

    [ComImport, Guid("B5CD539F-09C6-4C45-A0FE-2C1D20DB2004")]
    public interface Tags
    {
        string this[string Name] { get; }
        void Add(string Name, string Value);
        void Delete(string Name);
    }

    [ComImport, Guid("67691C27-F7C6-4088-8804-A90D3E38146F")]
    public interface SlideRange : IEnumerable
    {
    }

    [ComImport, Guid("A4D51DE2-99DB-4887-A37F-F3F396E3FE51")]
    public interface Slides : IEnumerable
    {
        int Count { get; }
        Slide this[int Index] { get; }
        Slide AddSlide(int Index, CustomLayout pCustomLayout);
    }

    [ComImport, Guid("352B36ED-3720-418A-B6E4-9E38E70089C8")]
    public interface Slide
    {
        string Name { get; set; }
        int SlideIndex { get; }
        int SlideNumber { get; }
        int sectionIndex { get; }
        CustomLayout CustomLayout { get; }
        Shapes Shapes { get; }
        Tags Tags { get; }
        void Delete();
    }

    [ComImport, Guid("56385F56-CE21-4B37-885D-5D4327B08990")]
    public interface Designs : IEnumerable
    {
    }

    [ComImport, Guid("9E1B6399-1D1A-4BCE-A393-75453B2D9D83")]
    public interface Design
    {
        Master SlideMaster { get; }
    }

    [ComImport, Guid("D667EB7F-78BE-4E97-928D-C003E11181C7")]
    public interface Master
    {
        Shapes Shapes { get; }
        CustomLayouts CustomLayouts { get; }
    }

    [ComImport, Guid("CA7F3B9C-6D63-476E-AEC6-66F8BC1B31F6")]
    public interface CustomLayouts : IEnumerable
    {
    }

    [ComImport, Guid("051C2BF8-EC86-4FC2-B24F-CB41ED8F85AB")]
    public interface CustomLayout
    {
        Shapes Shapes { get; }
    }

    [ComImport, Guid("77CDD728-946A-4EF0-90D1-52D2266185F1")]
    public interface Shapes : IEnumerable
    {
        int Count { get; }
        Shape this[int Index] { get; }
        Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height);
        Shape AddLabel(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height);
        Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height);
        Shape AddTable(int NumRows, int NumColumns, float Left, float Top, float Width, float Height);
    }

    [ComImport, Guid("DB58F1FB-4D30-41A6-A737-98C19E03FB28")]
    public interface ShapeRange : IEnumerable
    {
    }

    [ComImport, Guid("BEDB5BE3-7A29-48ED-897C-6C1D54D57121")]
    public interface Shape
    {
        int Id { get; }
        object Parent { get; }
        string Name { get; set; }
        string Title { get; set; }
        MsoShapeType Type { get; }
        float Left { get; }
        float Top { get; }
        Tags Tags { get; }
        MsoTriState HasTextFrame { get; }
        TextFrame TextFrame { get; }
        MsoTriState HasTable { get; }
        Table Table { get; }
        MsoTriState HasChart { get; }
        Chart Chart { get; }
        FillFormat Fill { get; }
        void Select(MsoTriState Replace);
        void Delete();
    }

    [ComImport, Guid("7635D705-ADCD-4B81-B8A3-0F91DBA947C1")]
    public interface FillFormat
    {
        ColorFormat BackColor { get; }
    }

    [ComImport, Guid("F792A554-F350-45A8-A6F5-47BC8ACE0844")]
    public interface ColorFormat
    {
        int RGB { set; }
    }

    [ComImport, Guid("CE620C06-6041-4B49-BFD8-D8ACB2F31E13")]
    public interface TextFrame
    {
        MsoTriState HasText { get; }
        TextRange TextRange { get; }
        PpAutoSize AutoSize { set; }
        MsoVerticalAnchor VerticalAnchor { set; }
        MsoHorizontalAnchor HorizontalAnchor { set; }
    }

    [ComImport, Guid("CCC2C06D-F126-4758-9A7E-EF1D40B0D80C")]
    public interface TextRange
    {
        string Text { get; set; }
        int Start { get; }
        int Length { get; }
        int Count { get; }
        TextRange Find(string FindWhat, int After, MsoTriState MatchCase, MsoTriState WholeWords);
        void Select();
    }

    [ComImport, Guid("A0DDE24D-809E-4B11-AD94-B7CC34951FDC")]
    public interface Table
    {
        Rows Rows { get; }
        Columns Columns { get; }
        Cell Cell(int Row, int Column);
    }

    [ComImport, Guid("3B0BE832-C74E-4814-B871-C76F708D60AD")]
    public interface Rows
    {
        int Count { get; }
    }

    [ComImport, Guid("E50E2FE0-C5DB-432C-B8C2-5F8C3CE13096")]
    public interface Columns
    {
        int Count { get; }
    }

    [ComImport, Guid("5BCBAD9A-F06D-4839-AEE5-81A1F9AAEB23")]
    public interface Cell
    {
        Shape Shape { get; }
    }

    [ComImport, Guid("AD6193CB-62C4-4C63-8C58-B8FBFAF164F3")]
    public interface Chart
    {
        ChartData ChartData { get; }
        dynamic SeriesCollection(object Index);
        void Refresh();
    }

    [ComImport, Guid("ECC0938A-9DDD-4D5D-B73B-8D9BAAE58D75")]
    public interface ChartData
    {
        object Workbook { get; }
        void Activate();
    }

    [ComImport, Guid("67817904-61CE-4811-9402-B0F21A18BE19")]
    public interface SeriesCollection
    {
        int Count { get; }
    }

    [ComImport, Guid("E3B8AE42-E41D-417B-99C2-81EFD34A033F")]
    public interface Series
    {
        string Name { get; }
    }

    [ComImport, Guid("6A617ADD-6D0A-4DDA-A003-14D091AE88E8")]
    public interface DataTable
    {
    }

    public enum PpSelectionType
    {
        ppSelectionSlides = 1,
        ppSelectionShapes = 2,
        ppSelectionText = 3
    }

    public enum PpAutoSize
    {
        ppAutoSizeNone = 0,
        ppAutoSizeShapeToFitText = 1
    }
}
