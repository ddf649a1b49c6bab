using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Base of the wizard content sections. Writes the Type attribute and the elements Name, Tag,
    /// Description, MustContainOneSelection and CanContainMultipleSelection, in that order;
    /// derived sections read and write their own elements after these.
    /// </summary>
    [Serializable]
    public class WizardContentSectionBase : ContentSection, IXmlSerializable
    {
        public string Description { get; set; }

        public bool MustContainOneSelection { get; set; }

        public bool CanContainMultipleSelection { get; set; }

        public bool Lock { get; set; }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the Type attribute and the base elements, leaving the reader on the next element.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            Type = reader.GetAttribute("Type");
            reader.ReadStartElement();

            if (reader.Name == "Name") { Name = reader.ReadElementString("Name"); }
            if (reader.Name == "Tag") { Tag = reader.ReadElementString("Tag"); }
            if (reader.Name == "Description") { Description = reader.ReadElementString("Description"); }
            if (reader.Name == "MustContainOneSelection")
            {
                string mustContainOneSelection = reader.ReadElementString("MustContainOneSelection").ToLower();
                MustContainOneSelection = !string.IsNullOrEmpty(mustContainOneSelection) && Convert.ToBoolean(mustContainOneSelection);
            }

            if (reader.Name == "CanContainMultipleSelection")
            {
                string canContainMultipleSelection = reader.ReadElementString("CanContainMultipleSelection").ToLower();
                CanContainMultipleSelection = !string.IsNullOrEmpty(canContainMultipleSelection) && Convert.ToBoolean(canContainMultipleSelection);
            }
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Type", Type);
            writer.WriteElementString("Name", Name);
            writer.WriteElementString("Tag", Tag);
            writer.WriteElementString("Description", Description);
            writer.WriteElementString("MustContainOneSelection", MustContainOneSelection.ToString().ToLower());
            writer.WriteElementString("CanContainMultipleSelection", CanContainMultipleSelection.ToString().ToLower());
        }
    }
}
