// Namespaces the LicenseLT files import and that hold no type used here.
namespace Ixsato.Licence.Common.Auth { }
namespace Ixsato.Licence.Common.Functions { }
namespace Ixsato.Licence.Common.Lizenz { }
namespace Ixsato.Licence.Common.Logic { }
namespace Ixsato.Licence.ClientServices.REST.Users { }
namespace Ixsato.Licence.ClientServices.Services { }
