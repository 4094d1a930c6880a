// Namespaces of the connector that files import but whose own types live elsewhere or nowhere (unused imports);
// declared here so those imports resolve.
namespace Ixsato.Revit.QuadriConnector.Core.Exceptions { }
namespace Ixsato.Revit.QuadriConnector.Core.Cleanup { }
namespace Ixsato.Revit.QuadriConnector.Core.Export.Actions { }
namespace Ixsato.Revit.QuadriConnector.Core.Export.CategoryTransformers { }
namespace Ixsato.Revit.QuadriConnector.Core.Mapper { }
namespace Ixsato.Revit.QuadriConnector.Core.Utils { }
namespace Ixsato.Revit.QuadriConnector.Quadri { }
