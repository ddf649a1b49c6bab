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
    /// Wrapper whose list serialises as repeated State elements holding a Value attribute.
    /// </summary>
    [Serializable]
    public class BreezeStates
    {
        public BreezeStates()
        {
            this.State = new List<BreezeState>();
        }

        [XmlElement]
        public List<BreezeState> State { get; set; }
    }

    [Serializable]
    public class BreezeState
    {
        [XmlAttribute]
        public string Value { get; set; }
    }
}
