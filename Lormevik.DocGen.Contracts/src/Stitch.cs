using System;
using System.Collections.Generic;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A document stitched into a merge, with the input tags it needs.
    /// </summary>
    [Serializable]
    public class Stitch
    {
        /// <summary>
        /// Rows of [name, value, type name].
        /// </summary>
        public List<object[]> InputTags { get; set; }

        public Stitch()
        {
            InputTags = new List<object[]>();
        }
    }
}
