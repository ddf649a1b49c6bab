using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// The conditions (business rules) of a template: the ordinary ones and those of repeating
    /// sections.
    /// </summary>
    [Serializable]
    [XmlRoot("Conditions")]
    public class TemplateConditionDefinition
    {
        public List<Condition> ConditionList { get; set; }

        public List<Condition> RepeatingConditionList { get; set; }

        public TemplateConditionDefinition()
        {
            ConditionList = new List<Condition>();
            RepeatingConditionList = new List<Condition>();
        }

        /// <summary>
        /// The first condition, ordinary ones before repeating ones, whose name or displayed name
        /// (the name after its first underscore) is the given name; null if there is none.
        /// </summary>
        public Condition FindConditionByName(string name)
        {
            return ConditionList.Concat(RepeatingConditionList).FirstOrDefault(c => c.Name == name || c.ToString() == name);
        }
    }
}
