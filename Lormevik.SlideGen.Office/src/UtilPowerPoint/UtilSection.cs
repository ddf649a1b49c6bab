namespace Lormevik.SlideGen.Office.UtilPowerPoint
{
    using Microsoft.Office.Interop.PowerPoint;

    /// <summary>
    /// Presentation sections, which delimit the repeating sections.
    /// </summary>
    public static class UtilSection
    {
        #region Public Methods

        /// <summary>
        /// Starts a section named name at the slide with this 1-based index.
        /// </summary>
        public static void CreateSection(Presentation presentation, int slideIndex, string name)
        {
            presentation.SectionProperties.AddBeforeSlide(slideIndex, name);
        }

        /// <summary>
        /// Removes the sections that hold no slide.
        /// </summary>
        public static void Cleanup(Presentation presentation)
        {
            for (int i = presentation.SectionProperties.Count; i >= 1; i--)
            {
                if (presentation.SectionProperties.SlidesCount(i) == 0)
                    presentation.SectionProperties.Delete(i, false);
            }
        }

        #endregion
    }
}
