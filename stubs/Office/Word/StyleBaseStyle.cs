// Stand-in for the BaseStyle property of Microsoft.Office.Interop.Word.Style: WordApiInterface.cs declares only its get_/set_ accessor methods, and the code reads it as a property.
internal static class WordStyleExtensions
{
    extension(Microsoft.Office.Interop.Word.Style style)
    {
        public object BaseStyle => style.get_BaseStyle();
    }
}
