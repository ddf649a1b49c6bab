namespace Lormevik.SlideGen.Office.Dialogs
{
    /// <summary> 
    /// This class is a wrapper for the items in the TemplateFieldPlaceholderDropDown
    /// </summary>
    public class ResultItem
    {
        public string Title { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The constructor of ResultItem
        /// </summary>
        /// <param name="name">The Name of the ResultItem</param>
        /// <param name="title">The Title of the ResultItem</param>
        public ResultItem(string name, string title)
        {
            // The constructor takes name before title, the reverse of the property order, so
            // callers must pass arguments in that order.
            this.Title = title;
            this.Name = name;
        }
    }
}
