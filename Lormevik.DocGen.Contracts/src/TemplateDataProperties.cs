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
    /// The tables and charts of a template, kept in its "TemplateTableProperties" part.
    /// </summary>
    [Serializable]
    [XmlRoot("TemplateTableProperties")]
    public class TemplateDataProperties
    {
        public TemplateDataProperties()
        {
            TableProperties = new List<TableProperties>();
            ChartProperties = new List<ChartProperties>();
        }

        public List<TableProperties> TableProperties { get; set; }

        public List<ChartProperties> ChartProperties { get; set; }
    }
}
