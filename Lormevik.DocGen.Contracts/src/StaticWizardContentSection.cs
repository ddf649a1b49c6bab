using System;
using System.Xml;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A wizard section offering the wizard's static documents ("CCSWIZSTA").
    /// </summary>
    [XmlRoot("Section")]
    [Serializable]
    public class StaticWizardContentSection : WizardContentSectionBase
    {
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            if (reader.Name == "Lock")
            {
                string lockProp = reader.ReadElementString("Lock").ToLower();
                Lock = !string.IsNullOrEmpty(lockProp) && Convert.ToBoolean(lockProp);
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteElementString("Lock", Lock.ToString().ToLower());
        }
    }
}
