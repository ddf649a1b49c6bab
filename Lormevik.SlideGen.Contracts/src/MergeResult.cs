namespace Lormevik.SlideGen.Contracts
{
    using System.Collections.Generic;

    /// <summary>
    /// The merge result.
    /// </summary>
    public class MergeResult
    {
        /// <summary>
        /// The merged template.
        /// </summary>
        public byte[] TemplateBytes;

        /// <summary>
        /// The list of populated tags.
        /// </summary>
        public List<EngineTag> PopulatedTags;

        /// <summary>
        /// Name of the merged file.
        /// </summary>
        public string TemplateName;
    }
}
