/*
 * Resolves a numeric entity id into an EntityItem by picking, from the entity class, the matching
 * lookup service held by the publisher configuration core given at construction. Every lookup
 * failure comes back as one exception type with a formatted message.
 */
namespace Ixsato.VaultPublisherConfiguration
{
    using System;
    using System.Reflection;
    using Ixsato.VaultPublisherConfiguration.Enums;
    using Ixsato.VaultPublisherConfiguration.Properties;

    public class VaultEntityIdentity(PublisherConfigurationCore vpcCore)
    {
        #region Properties

        /// <summary>
        /// Set from the primary constructor argument; a null core is not rejected here but at each
        /// lookup.
        /// </summary>
        private PublisherConfigurationCore VPCCore { get; set; } = vpcCore;

        #endregion Properties

        #region Methods

        public EntityItem GetEntityItemByEntityClassIdAndEntityId(EntityClassIds entityClassId, long entityId, FileIdTypes fileIdType = FileIdTypes.IterationId)
        {
            // Stays null for NA and for any class id without a case, so callers get null rather
            // than an error.
            EntityItem entityItem = null;

            try
            {
                if (this.VPCCore == null)
                {
                    throw new Exception(Resources.ObjectVaultPublisherCoreIsNull);
                }

                switch (entityClassId)
                {
                    case EntityClassIds.NA:
                        break;

                    case EntityClassIds.File:
                        // Only files use fileIdType, which defaults to an iteration id.
                        entityItem = this.VPCCore.FileServices.GetFileEntityByEntityId(entityId, fileIdType);
                        break;

                    case EntityClassIds.Folder:
                        entityItem = this.VPCCore.FolderServices.GetEntityItemByEntityId(entityId);
                        break;

                    case EntityClassIds.Item:
                        entityItem = this.VPCCore.ItemServices.GetEntityItemByEntityId(entityId);
                        break;

                    case EntityClassIds.ChangeOrder:
                        entityItem = this.VPCCore.ChangeOrderServices.GetEntityItemByEntityId(entityId);
                        break;

                    case EntityClassIds.CustomEntity:
                        entityItem = this.VPCCore.CustomEntityServices.GetEntityItemByEntityId(entityId);
                        break;
                }

                return entityItem;
            }
            catch (Exception ex)
            {
                // Every failure, including the null-core check above, is rethrown as a new
                // Exception whose text combines the class name, this method's name and the caught
                // message.
                throw new Exception(string.Format(Resources.ErrorGettingAnEntity, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
        #endregion Methods
    }
}
