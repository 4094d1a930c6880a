/*
 * Offers an entity lookup by id on top of the core held by the base class. As written,
 * GetEntityItemByEntityId returns a null item for every id, so callers receive null.
 */
using System;
using System.Reflection;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    public class CustomEntityLibrary : BaseService
    {
        public CustomEntityLibrary(PublisherConfigurationCore vpCore) : base(vpCore){ }

        internal EntityItem GetEntityItemByEntityId(long entityId)
        {
            EntityItem? item = null;
            try
            {
                return item;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorGettingUserObjectEntityByIterationId, GetType().Name, MethodBase.GetCurrentMethod().Name, entityId, ex.Message));
            }
        }
    }
}
