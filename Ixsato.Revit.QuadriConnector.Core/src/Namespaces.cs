// Namespaces of the connector that files import but whose own types live elsewhere or nowhere (unused imports);
// declared here so those imports resolve.
namespace Ixsato.Revit.QuadriConnector.Core.Exceptions { }
namespace Ixsato.Revit.QuadriConnector.Core.Cleanup { }
namespace Ixsato.Revit.QuadriConnector.Core.Export.Actions { }
namespace Ixsato.Revit.QuadriConnector.Core.Export.CategoryTransformers { }
namespace Ixsato.Revit.QuadriConnector.Core.Mapper { }
namespace Ixsato.Revit.QuadriConnector.Core.Utils { }
namespace Ixsato.Revit.QuadriConnector.Quadri { }
namespace Ixsato.Revit.QuadriConnector.Core.Utilities { }
namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.CuttingModelControl { }
namespace Ixsato.Revit.QuadriConnector.Resources { }
namespace Ixsato.Revit.QuadriConnector.Resources.Localize { }
