#region

using System;
using System.Xml;
using System.Xml.Serialization;

#endregion

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    [XmlRoot("Section")]
    [Serializable]
    public class SupportingWizardContentSection : WizardContentSectionBase
    {
        public string SectionName
        {
            get { return Name; }
        }

        public string SectionType
        {
            get { return Type; }
        }
        public string TagName
        {
            get { return Tag; }
        }

        /// <summary>
        /// Builds the properties of a WizardContentSection from its XmlNodes
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            if (reader.Name == "Lock")
            {
                string lockProp = reader.ReadElementString("Lock").ToLower();

                if (!string.IsNullOrEmpty(lockProp))
                {
                    Lock = Convert.ToBoolean(lockProp);
                }
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteElementString("Lock", Lock.ToString().ToLower());
        }
    }
}
