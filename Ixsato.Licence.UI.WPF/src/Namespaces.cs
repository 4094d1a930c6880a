// Namespaces that the files import and from which they use nothing. They are declared here, so
// that the usings resolve; they hold no types.
namespace Ixsato.Core.Utilities { }
namespace Ixsato.Licence.Common.Commands { }
namespace Ixsato.Licence.UI.WPF.BE { }
namespace Ixsato.Licence.UI.WPF.Commands { }
namespace Ixsato.Licence.UI.WPF.Justification { }
namespace Ixsato.Licence.UI.WPF.Resource { }
namespace Ixsato.UI.WPF.Configuration { }
namespace Ixsato.UI.WPF.ViewModels { }
