// A namespace exists for other assemblies only through a type in it; the add-in imports this one
// without using a type of it.
namespace Lormevik.DocGen.Contracts.Engine { internal static class NamespaceMarker { } }
