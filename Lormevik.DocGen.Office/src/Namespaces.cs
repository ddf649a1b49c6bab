// Namespaces that files name in a using directive but take no type from.
namespace Lormevik.DocGen.Office.Validations { }
namespace Lormevik.DocGen.Office.Services { }
namespace Lormevik.DocGen.Office.Infrastructure { }
namespace Lormevik.DocGen.Office.DataProviders { }
namespace Lormevik.DocGen.ReadableXML { }
namespace Lormevik.Generation.Common.DocumentTag { }
namespace Lormevik.Generation.Common.Configuration { }
namespace Lormevik.Generation.Common.Contract { }
