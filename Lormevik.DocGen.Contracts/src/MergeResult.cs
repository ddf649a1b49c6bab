/*
 * Carries the output of a merge: the template bytes, its name and the populated tags.
 */
using System.Collections.Generic;

namespace Lormevik.DocGen.Contracts
{
    public class MergeResult
    {
        public byte[] TemplateBytes;
        public List<EngineTag> PopulatedTags;
        public string TemplateName;
    }
}
