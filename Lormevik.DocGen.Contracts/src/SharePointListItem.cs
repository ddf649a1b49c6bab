using System;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    [Serializable]
    public class SharePointListItem
    {
        public Guid UniqueId { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }

        /// <summary>
        /// Falls back to Name when DisplayName is null or empty.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(DisplayName))
            {
                return DisplayName;
            }

            return Name;
        }
    }
}
