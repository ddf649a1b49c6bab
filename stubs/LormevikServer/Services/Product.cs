// Stand-in for the product's server: what differs between the Word (DocGen) and PowerPoint (SlideGen) services, which compile from the same files.
#if SLIDEGEN
namespace Lormevik.Server.SlideGen
#else
namespace Lormevik.Server.DocGen
#endif
{
    internal static class Product
    {
#if SLIDEGEN
        public const string Namespace = "http://lormevik.com/SlideGeneration/";
        public const string Name = "SlideGen";
#else
        public const string Namespace = "http://lormevik.com/DocumentGeneration/";
        public const string Name = "DocGen";
#endif
    }
}
