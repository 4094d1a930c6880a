// Namespaces of the connector that files import but that hold no types of their own (unused imports); declared here
// so those imports resolve.
namespace Ixsato.Revit.QuadriConnector.Core.SharedParameter { }
namespace Ixsato.Revit.QuadriConnector.Core.Revit { }
namespace Ixsato.Revit.QuadriConnector.Core.Extensions { }
namespace Ixsato.Revit.QuadriConnector.Core.Models { }
namespace Ixsato.Revit.QuadriConnector.Core.Helpers.Extensions { }
namespace Ixsato.Revit.QuadriConnector.Core.Util { }
namespace Ixsato.Revit.QuadriConnector.Core.SharedParams { }
namespace Ixsato.Revit.QuadriConnector.Core.Import.Steps { }
namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ExportStates { }
namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ImportStates { }
