using System;
using Lormevik.Generation.Common;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// XmlInclude lets derived associations serialise through a TemplateAssociation reference, with
    /// the subtype recorded in xsi:type.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(K2Association))]
    [System.Xml.Serialization.XmlInclude(typeof(SPAssociation))]
    public class TemplateAssociation
    {
        public Enumerations.AssociationType Type
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }
    }

    [Serializable]
    public class K2Association : TemplateAssociation
    {
        public K2ConnectionInfo Connection
        {
            get;
            set;
        }

        public string SmartObjectId
        {
            get;
            set;
        }

        public string SmartObjectName
        {
            get;
            set;
        }

        public K2Association()
        {
            this.Type = Enumerations.AssociationType.K2;
        }
    }

    [Serializable]
    public class K2ConnectionInfo
    {
        public string SmartObjectService { get; set; }

        /// <summary>
        /// A null SmartObjectService matches any other instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is K2ConnectionInfo))
            {
                return false;
            }

            K2ConnectionInfo other = (K2ConnectionInfo)obj;

            if (SmartObjectService != null && !SmartObjectService.Equals(other.SmartObjectService))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
