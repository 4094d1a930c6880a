using System;
using System.Linq;
using System.Reflection;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    public class ChangeOrderLibrary : BaseService
    {
        public ChangeOrderLibrary(PublisherConfigurationCore vpcCore) : base(vpcCore){ }

        /// <summary>
        /// Method that returns the most recently modified Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.ChangeOrder linked to a binary file in Vault.<br />
        /// <br />
        /// A file can be linked to several Change Orders at the same time; only the last modified one is returned.
        /// </summary>
        /// <param name="vdfEntity">Vault file entity</param>
        /// <returns>An EntityItem with the change order, or null when the file is not controlled by a change order</returns>
        /// <exception cref="Exception"></exception>
        public EntityItem? GetLastChangeOrderItemByFileEntity(IEntity vdfEntity)
        {
            EntityItem? item = null;
            try
            {
                if (VPCCore == null)
                    throw new Exception(Resources.ObjectVaultPublisherConfigurationCoreIsNull);

                if (vdfEntity == null)
                    throw new Exception(Resources.FileToObtainChangeOrderIsNull);

                // Ids below zero are rejected; zero passes the check.
                if (vdfEntity.EntityIterationId < 0)
                    throw new Exception(Resources.TheFileIdIsNotValidItMustBeGreaterThan0);

                // Non-file entities, and files not controlled by a change order, return null
                // without calling the server.
                if (vdfEntity is FileIteration vdfFile && vdfFile.IsControlledByChangeOrder)
                {
                    // Get ChangeOrders associated with the file
                    ChangeOrderFile[]? changeOrderFiles = VPCCore.Connection.WebServiceManager.ChangeOrderService.GetChangeOrderFilesByFileMasterId(vdfEntity.EntityMasterId);

                    if (changeOrderFiles != null && changeOrderFiles.Length > 0)
                    {
                        ////Order ChangeOrders by last modificaction date
                        changeOrderFiles = changeOrderFiles.OrderByDescending(c => c.ChangeOrder.LastModDate).ToArray();
                        Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.ChangeOrder changeOrderProperties = new(VPCCore.Connection, changeOrderFiles.First().ChangeOrder);
                        item = new EntityItem(changeOrderProperties);
                    }
                }
                return item;
            }
            catch (Exception ex)
            {
                string msg = string.Format(Resources.ErrorAcquireChangeOrdersLinkedToFile, GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (vdfEntity?.EntityName != null && !string.IsNullOrWhiteSpace(vdfEntity.EntityName))
                    msg += $" '{vdfEntity.EntityName}'.";
                msg += $". {ex.Message}";
                // The original exception is not kept as the inner exception; only its message is
                // copied into the new text.
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Method that returns the most recently modified Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.ChangeOrder linked to an item in Vault.<br />
        /// <br />
        /// An item can be linked to several Change Orders at the same time; only the last modified one is returned.
        /// </summary>
        /// <param name="vdfEntity">Vault item entity</param>
        /// <returns>An EntityItem with the change order, or null when the item has no change order</returns>
        /// <exception cref="Exception"></exception>
        public EntityItem? GetLastChangeOrderItemByItemEntity(IEntity vdfEntity)
        {
            EntityItem? item = null;
            try
            {
                if (VPCCore == null)
                    throw new Exception(Resources.ObjectVaultPublisherConfigurationCoreIsNull);

                if (vdfEntity == null)
                    throw new Exception(Resources.FileToObtainChangeOrderIsNull);

                if (vdfEntity.EntityIterationId < 0)
                    throw new Exception(Resources.TheFileIdIsNotValidItMustBeGreaterThan0);

                // Only item revisions are checked; any other entity type returns null.
                if (vdfEntity is ItemRevision)
                {
                    // Get ChangeOrders associated with the item
                    ChangeOrderItem[]? changeOrderItems = VPCCore.Connection.WebServiceManager.ChangeOrderService.GetChangeOrderItemsByItemMasterId(vdfEntity.EntityMasterId);

                    if (changeOrderItems != null && changeOrderItems.Length > 0)
                    {

                        //Order ChangeOrders by last modificaction date
                        changeOrderItems = changeOrderItems.OrderByDescending(c => c.ChangeOrder.LastModDate).ToArray();
                        Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.ChangeOrder changeOrderProperties = new(VPCCore.Connection, changeOrderItems.First().ChangeOrder);
                        item = new EntityItem(changeOrderProperties);
                    }
                }

                return item;
            }
            catch (Exception ex)
            {
                string msg = string.Format(Resources.ErrorAcquireChangeOrdersLinkedToItem, GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (vdfEntity?.EntityName != null && !string.IsNullOrWhiteSpace(vdfEntity.EntityName))
                    msg += $" '{vdfEntity.EntityName}'.";
                msg += $". {ex.Message}";
                throw new Exception(msg);
            }
        }

        internal EntityItem GetEntityItemByEntityId(long entityId)
        {
            try
            {
                if (VPCCore == null)
                    throw new Exception(Resources.ObjectVaultPublisherConfigurationCoreIsNull);

                //A vault entity is required
                if (entityId < 0)
                    throw new Exception(Resources.EntityIdIsNotValidMustBeGreaterThan0);

                // A null array from the service is turned into an exception so the error names the
                // id that failed.
                Autodesk.Connectivity.WebServices.ChangeOrder[] changeOrders = VPCCore.Connection.WebServiceManager.ChangeOrderService.GetChangeOrdersByIds([entityId]) ?? throw new Exception(string.Format(Resources.UnableToGetVaultChangeOrderFromIterationId, entityId));
                Autodesk.Connectivity.WebServices.ChangeOrder? entity = changeOrders?.FirstOrDefault();
                Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.ChangeOrder vdfEntity = new Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.ChangeOrder(VPCCore.Connection, entity) ?? throw new Exception(string.Format(Resources.UnableToGetVdfEntityFromIterationId, entityId));
                return new EntityItem(vdfEntity);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.rrorGettingChangeOrderEntityByIterationId, GetType().Name, MethodBase.GetCurrentMethod().Name, entityId, ex.Message));
            }
        }
    }
}
