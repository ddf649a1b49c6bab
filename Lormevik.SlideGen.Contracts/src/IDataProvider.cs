using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif

{
    public interface IDataProvider
    {
        string Type { get; set; }
        string Prefix { get; }
        string SerializeObject();
        object DeserializeObject(string xml);
        /// <summary>
        /// Returns engine tags filled from this source; parent and culture are supplied by the
        /// caller.
        /// </summary>
        List<EngineTag> GetData(List<EngineTag> inputTags, List<Tag> tags, DataSourceBase parent, System.Globalization.CultureInfo cultureInfo);
        /// <summary>
        /// Redeclared so providers define their own equality and hashing.
        /// </summary>
        bool Equals(object obj);
        int GetHashCode();
    }
}
