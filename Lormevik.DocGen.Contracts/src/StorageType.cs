#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Where a generated document is stored; kept as its number in StorageElement.Type.
    /// </summary>
    public enum StorageType
    {
        FileSystem = 0
    }
}
