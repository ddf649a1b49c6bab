using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection;
using System.Linq;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.DocGen.Contracts
{ 
    [Serializable]
    public class DynamicStyle
    {
        /// <summary>
        /// Gets the tag name, if its for a table then it will also prepending TableName to the Name
        /// </summary>
        [XmlAttribute]
        public string TagName => string.IsNullOrEmpty(TableName) ? Name : TableName + "_" + Name;

        /// <summary>
        /// The Word Style that this property style is mapped to
        /// </summary>
        [XmlAttribute]
        public string WordStyleName;

        /// <summary>
        /// The Name of the DynamicProperty
        /// </summary>
        [XmlAttribute]
        public string Name;

        // if its for a table
        // i.e. Invoice_Customs_Value then Customs_Value is the name and Invoice is the table name
        [XmlAttribute]
        public string TableName;

        [XmlElement]
        public Condition Condition;

        [XmlElement]
        public ConditionalFont ConditionalFont;

        [XmlElement]
        public ParagraphStyle ParagraphStyle;

        /// <summary>
        /// Gets the value of the condition (will always be true if there is no condition for this style)
        /// </summary>
        /// <param name="Conditions">List of Condition Structures</param>
        public bool Value(List<ConditionStructure> Conditions)
        {
            if (Condition == null)
            {
                return true;
            }
            var condition = Conditions.FirstOrDefault(c => c.Name == Condition.Name);

            if (condition == null)
            {
                var inner = new Exception(string.Format("Could not find condition '{0}' for style '{1}'.", Condition.Name, Name));
                throw new LormevikSystemException(inner,
                                               MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name, "",
                                               "Lormevik DocGeneration");
            }

            return condition.Value;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
