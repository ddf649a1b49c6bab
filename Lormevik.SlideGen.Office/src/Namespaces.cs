// Namespaces that files name in a using directive but take no type from.
namespace Lormevik.SlideGen.Common { }
namespace Lormevik.SlideGen.Util { }
namespace Lormevik.SlideGen.Office.Client { }
namespace Lormevik.SlideGen.Contracts.Metadata { }
