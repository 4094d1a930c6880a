// Namespaces the clients import and that hold no type used here.
namespace Ixsato.Licence.Client.Common { }
namespace Ixsato.Licence.Database.ResourceMessages { }
namespace Ixsato.Licence.Services.Interfaces { }
