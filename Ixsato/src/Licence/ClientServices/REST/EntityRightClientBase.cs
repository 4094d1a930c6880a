/*
 * An empty internal abstract client base, generic in TRightEnum, which adds nothing to ClientBase.
 */
using Ixsato.Licence.ClientServices.REST.Common;
using Ixsato.Licence.Database.ResourceMessages;
using Ixsato.Licence.Services.Enums;
using Ixsato.Licence.Services.Models;

namespace Ixsato.Licence.ClientServices.REST;

abstract class EntityRightClientBase<TRightEnum> : ClientBase
{
}
