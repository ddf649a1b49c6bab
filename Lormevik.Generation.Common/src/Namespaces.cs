// A namespace exists for other assemblies only through a type in it, so each namespace that the
// parts import without using a type of it holds this empty marker.
namespace Lormevik.Generation.Common.Helpers { internal static class NamespaceMarker { } }
namespace Lormevik.Generation.Common.Configuration { internal static class NamespaceMarker { } }
namespace Lormevik.Generation.Common.DocumentTag { internal static class NamespaceMarker { } }
namespace Lormevik.Generation.Common.Contract { internal static class NamespaceMarker { } }
