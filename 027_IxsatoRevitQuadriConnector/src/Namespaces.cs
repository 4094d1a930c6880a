// Namespaces of the connector that files import but that hold no types of their own (unused imports); declared here
// so those imports resolve.
namespace Ixsato.Revit.QuadriConnector.Core.SharedParameter { }
namespace Ixsato.Revit.QuadriConnector.Core.Revit { }
namespace Ixsato.Revit.QuadriConnector.Core.Extensions { }
namespace Ixsato.Revit.QuadriConnector.Core.UI.Windows.EditConfigurationWindow { }
namespace Ixsato.Revit.QuadriConnector.Core.Models { }
namespace Ixsato.Revit.QuadriConnector.Core.Helpers.Extensions { }
namespace Ixsato.Revit.QuadriConnector.Core.Util { }
