using System;
using Lormevik.Generation.Common;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// An association of a template with a SharePoint list.
    /// </summary>
    [Serializable]
    public class SPAssociation : TemplateAssociation
    {
        public Guid ListId { get; set; }

        public SPAssociation()
        {
            this.Type = Enumerations.AssociationType.SharePointList;
        }
    }
}
