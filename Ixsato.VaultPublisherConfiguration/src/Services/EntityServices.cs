/*
 * Turns Vault Explorer selections into EntityItem lists and expands such lists with attachments or
 * configured associations, handing each lookup to a service reached through the shared core. Both
 * expansion methods dispatch on the entity class: files and items call their own services, and
 * every other class adds nothing. Results from all inputs are merged into one list with duplicates
 * removed by entity iteration id, so the first occurrence wins and the order of arrival is kept.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.Explorer.Extensibility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    /// <summary>
    /// The core given to the constructor is passed on to BaseService, and the methods below reach
    /// the other services through VPCCore.
    /// </summary>
    public class EntityServices(PublisherConfigurationCore vpcCore) : BaseService(vpcCore)
    {
        #region Methods
        /// <summary>
        /// Gets the entities user selected on the gui
        /// </summary>
        public List<EntityItem> GetEntityItemsBySelection(IEnumerable<ISelection> selection)
        {
            var entitiesToPublish = new List<EntityItem>();
            try
            {
                // This exception is caught by the handler below and rewrapped, so the caller sees
                // the generic error text with this message embedded in it.
                if (VPCCore == null)
                    throw new Exception(Resources.ObjectVaultPublisherConfigurationCoreIsNull);

                // A null selection becomes an empty list, so the method then returns an empty
                // result instead of failing.
                List<ISelection> sels = selection?.ToList() ?? [];

                if (selection != null && sels.Any())
                {
                    foreach (ISelection sel in sels)
                    {
                        // Each selection's Vault class id is converted to the local enum and
                        // looked up by master id; a selection that resolves to null is skipped
                        // silently.
                        EntityItem ent = VPCCore.EntityIdentity.GetEntityItemByEntityClassIdAndEntityId(sel.TypeId.EntityClassId.ToEntityClassIdByVaultClassId(), sel.Id, FileIdTypes.MasterId);
                        if (ent != null)
                        {
                            entitiesToPublish.Add(ent);
                        }
                    }
                }

                return entitiesToPublish;
            }
            catch (Exception ex)
            {
                // Only the original message is carried into the new exception, together with the
                // class and method names.
                throw new Exception(string.Format(Resources.ErrorGettingAnEntity, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Gets all attachments of the selected Vault Vdf entities
        /// </summary>
        /// <param name="entities">Entities for which the attachments should be returned.</param>
        public List<EntityItem> GetEntitiesAttachments(List<EntityItem> entities)
        {
            List<EntityItem> retval = [];

            // The list itself is not checked for null and would fail here on enumeration.
            foreach (EntityItem entity in entities)
            {

                List<EntityItem> atts = [];
                switch (entity.EntityClassId)
                {
                    case EntityClassIds.File:
                        // Files take their attachments from the file association lookup with the
                        // fixed flag set shown, while items ask ItemServices for their attachment
                        // entity items.
                        atts = VPCCore.FileServices.GetFileAssociationsByVdfEntity(entity.VdfEntity, false, false, true, false, false, false, false, false, false);
                        break;
                    case EntityClassIds.Item:
                        atts = VPCCore.ItemServices.GetAttachmentEntityItemsByItemVdfEntity(entity.VdfEntity);
                        break;
                    case EntityClassIds.NA:
                        break;
                    case EntityClassIds.Folder:
                        break;
                    case EntityClassIds.ConfigurationFile:
                        break;
                    case EntityClassIds.UnmanagedFile:
                        break;
                    case EntityClassIds.ItemMaster:
                        break;
                    case EntityClassIds.Unknown:
                        break;
                    case EntityClassIds.ChangeOrder:
                        break;
                    case EntityClassIds.CustomEntity:
                        break;
                    default:
                        break;
                }

                // A null result from a service adds nothing. If two files both attach the same
                // iteration, for example iteration 42, it is added once, when first seen.
                atts?.ForEach(ei =>
                {
                    if (!retval.Exists(e => e.VdfEntity.EntityIterationId.Equals(ei.VdfEntity.EntityIterationId)))
                    {
                        retval.Add(ei);
                    }
                });

            }

            return retval;
        }

        /// <summary>
        /// Replaces each input entity with its associated entities according to the per-class level
        /// settings; an input entity appears in the result only if a service returns it.
        /// </summary>
        public List<EntityItem> AddEntitiesByAssociationsLevelsConfig(List<EntityItem> entities, List<EntityAssociationsLevelsConfig> associationLevels)
        {

            List<EntityItem> retval = [];

            if (entities == null) { throw new ArgumentNullException(string.Format(Resources.TheParameterEntitiesIsNullIn, GetType().Name, MethodBase.GetCurrentMethod().Name)); }
            if (associationLevels == null) { throw new ArgumentNullException(string.Format(Resources.TheParameterAssociationLevelsIsNullIn, GetType().Name, MethodBase.GetCurrentMethod().Name)); }

            foreach (EntityItem entity in entities)
            {
                List<EntityItem> lints = [];

                switch (entity.EntityClassId)
                {
                    case EntityClassIds.File:
                        // First throws if the configuration has no File entry, but only once a
                        // File entity is actually encountered; the Item branch below behaves the
                        // same way.
                        lints = VPCCore.FileServices.GetAllAssociatedEntityItemsByVdfEntity(entity.VdfEntity, associationLevels.First(a => a.EntitClassId == EntityClassIds.File));
                        break;
                    case EntityClassIds.Item:
                        lints = VPCCore.ItemServices.GetAllBomAssociatedEntityItemsByVdfEntity(entity.VdfEntity, associationLevels.First(a => a.EntitClassId == EntityClassIds.Item));
                        break;
                    case EntityClassIds.NA:
                        break;
                    case EntityClassIds.Folder:
                        break;
                    case EntityClassIds.ConfigurationFile:
                        break;
                    case EntityClassIds.UnmanagedFile:
                        break;
                    case EntityClassIds.ItemMaster:
                        break;
                    case EntityClassIds.Unknown:
                        break;
                    case EntityClassIds.ChangeOrder:
                        break;
                    case EntityClassIds.CustomEntity:
                        break;
                    default:
                        break;
                }

                // Same merge as for attachments: entries are compared by iteration id against
                // everything gathered so far, so overlapping association trees of different inputs
                // collapse into one list.
                lints?.ForEach(ei =>
                {
                    if (!retval.Exists(e => e.VdfEntity.EntityIterationId.Equals(ei.VdfEntity.EntityIterationId)))
                    {
                        retval.Add(ei);
                    }
                });
            }

            // Contains only associated entities, in the order their services returned them.
            return retval;
        }
        #endregion Methods
    }
}
