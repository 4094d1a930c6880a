/*
 * Sets how far parent and child associations are followed for one entity class, and whether only
 * non-publisher attachments count. The parameterless constructor gives File-style levels with
 * class NA. The class-based constructor can apply per-class defaults.
 */
using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class EntityAssociationsLevelsConfig : ICloneable
    {
        public EntityAssociationsLevelsConfig()
        {
            EntitClassId = EntityClassIds.NA;
            PerentAssociationLevel = AssociationLevels.OneLevel;
            ChildAssociationLevel = AssociationLevels.AllLevels;
            OnlyNotPublisherAttachments = false;
        }
        /// <summary>
        /// With setDefaultValues false, or a class other than File or Item, the levels and flag
        /// keep their type defaults instead of the values the parameterless constructor assigns.
        /// </summary>
        public EntityAssociationsLevelsConfig(EntityClassIds entitClassId, bool setDefaultValues = true)
        {
            EntitClassId = entitClassId;
            if (setDefaultValues)
                SetDefaultevelsAssociationsConfigByEntityClassId(entitClassId);
        }

        /// <summary>
        /// The setter is internal, so code outside the assembly fixes the class only through the
        /// constructor.
        /// </summary>
        public EntityClassIds EntitClassId { get; internal set; }
        public AssociationLevels PerentAssociationLevel { get; set; }
        public AssociationLevels ChildAssociationLevel { get; set; }
        public bool OnlyNotPublisherAttachments { get; set; }

        /// <summary>
        /// File follows parents one level and children at all levels; Item follows no parents but
        /// all child levels. Neither includes only non-publisher attachments.
        /// </summary>
        private void SetDefaultevelsAssociationsConfigByEntityClassId(EntityClassIds entityClassId)
        {
            switch (entityClassId)
            {
                case EntityClassIds.File:
                    PerentAssociationLevel = AssociationLevels.OneLevel;
                    ChildAssociationLevel = AssociationLevels.AllLevels;
                    OnlyNotPublisherAttachments = false;
                    break;
                case EntityClassIds.Item:
                    PerentAssociationLevel = AssociationLevels.NoAssociations;
                    ChildAssociationLevel = AssociationLevels.AllLevels;
                    OnlyNotPublisherAttachments = false;
                    break;
                // Other classes are left unchanged, so callers get type defaults for them.
                default:
                    break;
            }
        }

        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
