// Namespaces of the shared library that the parts import without using a type of them.
namespace Lormevik.Generation.Common.Helpers { }
namespace Lormevik.Generation.Common.Configuration { }
namespace Lormevik.Generation.Common.DocumentTag { }
namespace Lormevik.Generation.Common.Contract { }
