using System;
using System.Collections.Generic;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Wrapper whose list serialises as repeated Organisation elements directly under
    /// Organisations.
    /// </summary>
    [Serializable]
    public class BreezeOrganisations
    {
        public BreezeOrganisations()
        {
            this.Organisation = new List<BreezeOrganisation>();
        }

        [XmlElement]
        public List<BreezeOrganisation> Organisation { get; set; }
    }

    [Serializable]
    public class BreezeOrganisation
    {
        [XmlAttribute]
        public string Url { get; set; }
    }
}
