// Web references that the add-in names only in using directives; no member of them is called.
namespace Lormevik.DocGen.Office.WSDirectory { }
namespace Lormevik.DocGen.Office.WSUserGroup { }
namespace Lormevik.DocGen.Office.WSInterface { }
namespace Lormevik.DocGen.Office.WSUtility { }
