#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
#else
using Lormevik.DocGen.Contracts;
#endif

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.ContentSectionBuilders
#else
namespace Lormevik.DocGen.Office.ContentSectionBuilders
#endif
{
    /// <summary>
    /// A panel of the content section builder dialog: it is set up for a new or an existing
    /// section and builds the section from its own fields.
    /// </summary>
    public interface IContentSectionBuilder
    {
        void InitializePanel(TemplateMetadata templateMetadata, string currentDocumentName);

        void InitializePanel(TemplateMetadata templateMetadata, string currentDocumentName, ContentSection contentSection);

        ContentSection GetContentSection();
    }
}
