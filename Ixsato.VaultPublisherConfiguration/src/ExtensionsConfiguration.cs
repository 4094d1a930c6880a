/*
 * Converts stored, serializable publisher settings into the richer configuration objects used at
 * run time, using the PublisherConfigurationCore's behaviour and vault property services to turn
 * stored numeric ids into looked-up categories, lifecycles, states, revision schemes and property
 * items. List converters walk their input and hand each element to a single-element converter,
 * which copies plain values and delegates nested settings to the other converters here. Every
 * converter catches any exception and rethrows a new Exception whose message is prefixed with
 * "Extensions/<method>" and a resource text and ends with the inner message. Because calls nest, a
 * failure deep down yields a chained message, one prefix per level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixsato.VaultPublisherConfiguration.CentralConfig;

namespace Ixsato.VaultPublisherConfiguration;

public static partial class Extensions
{
    /// <summary>
    /// Builds one runtime module configuration per stored entry, keeping input order. A null or
    /// empty input list gives an empty list, never null. A null element yields a null entry,
    /// because ToPublishingModuleConfiguration returns null for null input.
    /// </summary>
    static List<PublishingModuleConfiguration> ToPublishingModuleConfigurations(this List<SerializablePublishingSettingConfiguration> cs, PublisherConfigurationCore vpcCore)
    {
        var retval = new List<PublishingModuleConfiguration>();
        try
        {
            if (cs != null && cs.Any())
            {
                cs.ForEach(c =>
                {
                    // Each element is converted independently, so the first element that throws
                    // stops the loop and nothing converted so far is returned.
                    var publishingModuleConfiguration = ToPublishingModuleConfiguration(c, vpcCore);
                    retval?.Add(publishingModuleConfiguration);
                });
            }
            return retval;
        }
        catch (Exception ex)
        {
            // If a nested conversion fails, its own wrapped message is appended here. For example,
            // a lifecycle lookup failing in ToPublishingIntoVaultSetting produces a message with
            // three "Extensions/..." prefixes, one per level.
            throw new Exception(string.Format("{0}/{1}: {2}.\r\n{3}", nameof(Extensions), nameof(ToPublishingModuleConfigurations), Properties.Resources.ErrorDuringConversionOfConfigurationObjects, ex.Message));
        }
    }

    /// <summary>
    /// Maps one stored module setting onto a new typed configuration. A null input returns null
    /// rather than an empty object, unlike the pack-and-go and setting converters, which return
    /// defaults.
    /// </summary>
    internal static PublishingModuleConfiguration ToPublishingModuleConfiguration(this SerializablePublishingSettingConfiguration c, PublisherConfigurationCore vpcCore)
    {
        // The concrete type is chosen before the null check. A null input selects the NA base
        // type, which is then discarded by the early return. An input with PublishModule
        // InventorPdf starts from an InventorPdfConfiguration.
        var retVal = GetPublishingModuleConfiguration(c?.PublishModule ?? Enums.PublishModuleTypes.NA);

        try
        {
            if (c == null)
            {
                return null;
            }

            retVal.Enable = c.Enable;
            retVal.Id = c.Id;
            retVal.PublishModuleType = c.PublishModule;
            retVal.DisplayName = c.DisplayName;

            // The target type decides which stored setting is used. An out-setting is only read
            // when the target type is PublishingOutFromVault, so a stored out-setting on an
            // into-vault module is ignored.
            if (c.PublishOutSetting != null
                && c.PublishingTargetType == Enums.PublishingTargetTypes.PublishingOutFromVault)
            {
                retVal.PublishOutSetting = ToPublishingOutSetting(c.PublishOutSetting);
            }

            // Into-vault settings are kept only for modules that publish into the vault.
            if (c.PublishToVaultSetting != null
                && c.PublishingTargetType == Enums.PublishingTargetTypes.PublishingIntoVault)
            {
                retVal.PublishIntoVaultSetting = ToPublishingIntoVaultSetting(c.PublishToVaultSetting, vpcCore);
            }

            // TargetPublicationConfig gets its own conversion call, so it holds a separate
            // instance from PublishOutSetting even though both are built from the same stored
            // data.
            if (c.PublishOutSetting != null && c.PublishingTargetType == Enums.PublishingTargetTypes.PublishingOutFromVault)
            {
                retVal.TargetPublicationConfig = ToPublishingOutSetting(c.PublishOutSetting);
            }

            if (c.PublishToVaultSetting != null && c.PublishingTargetType == Enums.PublishingTargetTypes.PublishingIntoVault)
            {
                retVal.TargetPublicationConfig = ToPublishingIntoVaultSetting(c.PublishToVaultSetting, vpcCore);
            }

            // This flag lands on whichever object the two preceding branches placed in
            // TargetPublicationConfig.
            retVal.TargetPublicationConfig.UseParameterTargetFileName = c.UseParameterTargetFileName;

            // Naming settings are copied only when stored naming settings exist.
            if (c.PublishingFileNameSettings != null)
            {
                // Writes into the PublishingFileNameSettings object the new configuration already
                // holds, rather than replacing it.
                retVal.PublishingFileNameSettings.Name = ToNamingConfiguration(c.PublishingFileNameSettings, vpcCore);
                retVal.PublishingFileNameSettings.RenameBeforePublishing = c.PublishingFileNameSettings.RenameBeforePublishing;
            }

            // Each rule list is converted only when present. When it is absent, the property keeps
            // whatever the configuration's constructor set.
            if (c.CategoryRulesSettings != null)
            {
                retVal.CategoryRulesSettings = ToCategoryRulesSettings(c.CategoryRulesSettings, vpcCore);
            }

            if (c.ConditionRulesSettings != null)
            {
                retVal.ConditionRulesSettings = ToConditionRulesSettings(c.ConditionRulesSettings, vpcCore);
            }
            if (c.CustomProcessesSettings != null)
            {
                retVal.CustomProcessesSettings = ToCustomProcessesSettings(c.CustomProcessesSettings, vpcCore);
            }
            // Copied unconditionally, regardless of the target type or the module type.
            retVal.AssociatedDocumentsReleaseBiased = c.AssociatedDocumentsReleaseBiased;


            // The module-specific part is converted separately by ToBaseSpecificConfig. When it is
            // absent, BaseSpecificConfig is left as constructed.
            if (c.SpecificConfig != null)
            {
                retVal.BaseSpecificConfig = ToBaseSpecificConfig(c.SpecificConfig);
            }

            return retVal;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("{0}/{1}: {2}.\r\n{3}", nameof(Extensions), nameof(ToPublishingModuleConfiguration), Properties.Resources.ConvertToBasePublishingModuleConfigurationError, ex.Message));
        }
    }


    /// <summary>
    /// Picks the concrete configuration subclass for a module type. NA and any value not listed
    /// fall back to the base PublishingModuleConfiguration, so every branch assigns and the result
    /// is never null.
    /// </summary>
    static PublishingModuleConfiguration GetPublishingModuleConfiguration(Enums.PublishModuleTypes publishModule)
    {
        PublishingModuleConfiguration retVal = null;
        switch (publishModule)
        {
            case Enums.PublishModuleTypes.AutoCadDwg:
                retVal = new AutoCadDwgConfiguration();
                break;
            case Enums.PublishModuleTypes.AutoCadPdf:
                retVal = new AutoCadPdfConfiguration();
                break;
            case Enums.PublishModuleTypes.AutoCadRaster:
                retVal = new AutoCadRasterConfiguration();
                break;
            case Enums.PublishModuleTypes.InventorDrawingToAutoCad:
                retVal = new InventorDrawingToAutoCadConfiguration();
                break;
            case Enums.PublishModuleTypes.InventorDxf:
                retVal = new InventorDxfConfiguration();
                break;
            case Enums.PublishModuleTypes.InventorPdf:
                retVal = new InventorPdfConfiguration();
                break;
            case Enums.PublishModuleTypes.InventorRaster:
                retVal = new InventorRasterConfiguration();
                break;
            case Enums.PublishModuleTypes.InventorSat:
                retVal = new InventorSatConfiguration();
                break;
            case Enums.PublishModuleTypes.InventorStep:
                retVal = new InventorStepConfiguration();
                break;
            case Enums.PublishModuleTypes.InventorStl:
                retVal = new InventorStlConfiguration();
                break;
            case Enums.PublishModuleTypes.InventorJt:
                retVal = new InventorJtConfiguration();
                break;
            case Enums.PublishModuleTypes.InventorBom:
                retVal = new InventorBomConfiguration();
                break;
            case Enums.PublishModuleTypes.InventorGeo:
                retVal = new InventorGeoConfiguration();
                break;
            case Enums.PublishModuleTypes.Inventor3dPdf:
                retVal = new Inventor3dPdfConfiguration();
                break;
            case Enums.PublishModuleTypes.OfficePdf:
                retVal = new OfficePdfConfiguration();
                break;
            case Enums.PublishModuleTypes.Eplan:
                retVal = new EplanConfiguration();
                break;
            case Enums.PublishModuleTypes.CopyNativeFiles:
                retVal = new CopyNativeFilesConfiguration();
                break;
            case Enums.PublishModuleTypes.UpdateVisualization:
                retVal = new UpdateVisualizationConfiguration();
                break;
            case Enums.PublishModuleTypes.PublishingThumbnail:
                retVal = new ThumbnailConfiguration();
                break;
            case Enums.PublishModuleTypes.PublishingVisualization:
                retVal = new PublishingVisualizationConfiguration();
                break;
            case Enums.PublishModuleTypes.NA:
            default:
                retVal = new PublishingModuleConfiguration();
                break;
        }

        return retVal;
    }

    /// <summary>
    /// Converts each stored pack-and-go entry in order. A null list gives an empty list, and null
    /// elements become default PackAndGoConfiguration objects instead of null entries.
    /// </summary>
    static List<PackAndGoConfiguration> ToPackAndGoConfigs(this List<SerializablePackAndGoConfiguration> serializePackAndGoConfigs, PublisherConfigurationCore vpcCore)
    {
        var retVal = new List<PackAndGoConfiguration>();
        try
        {
            if (serializePackAndGoConfigs == null)
            {
                return retVal;
            }

            serializePackAndGoConfigs.ForEach(c =>
            {
                var ser = ToPackAndGoConfig(c, vpcCore);
                retVal.Add(ser);
            });

            return retVal;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("{0}/{1}: {2}.\r\n{3}", nameof(Extensions), nameof(ToPackAndGoConfigs), Properties.Resources.ErrorDuringConversionOfConfigurationObjects, ex.Message));
        }
    }

    /// <summary>
    /// A null input returns a fresh default configuration. Otherwise the plain fields are copied
    /// and the out-setting and file naming are converted when present.
    /// </summary>
    static PackAndGoConfiguration ToPackAndGoConfig(this SerializablePackAndGoConfiguration c, PublisherConfigurationCore vpcCore)
    {
        var retVal = new PackAndGoConfiguration();
        try
        {
            if (c == null)
            {
                return retVal;
            }

            retVal.Enable = c.Enable;
            retVal.DisplayName = c.DisplayName;
            retVal.Id = c.Id;
            retVal.ConfigurationType = c.ConfigurationType;
            retVal.PackAndGoPackageType = c.PackAndGoPackageType;
            retVal.IncludeOriginalFiles = c.IncludeOriginalFiles;

            // Here the out-setting is taken whenever present; unlike module settings, no target
            // type is checked.
            if (c.PublishOutSetting != null)
            {
                retVal.PublishingOutSetting = ToPublishingOutSetting(c.PublishOutSetting);
            }

            if (c.PublishingFileNameSettings != null)
            {
                // Only the name part of the naming settings is copied; RenameBeforePublishing is
                // not read here.
                retVal.PublishingFileNameSettings.Name = ToNamingConfiguration(c.PublishingFileNameSettings, vpcCore);
            }
            return retVal;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("{0}/{1}: {2}.\r\n{3}", nameof(Extensions), nameof(ToPackAndGoConfig), Properties.Resources.ErrorDuringConversionOfConfigurationObjects, ex.Message));
        }
    }

    /// <summary>
    /// Copies behaviour flags and the illegal-character replacement string one to one. A null input
    /// yields a default BehavioursConfiguration.
    /// </summary>
    static BehavioursConfiguration ToBehavioursConfig(this SerializableBehavioursConfiguration serializeBehavioursConfigs)
    {
        var retVal = new BehavioursConfiguration();
        try
        {
            if (serializeBehavioursConfigs == null)
            {
                return retVal;
            }
            retVal.DoNotPublishIfPublishedFileAlreadyExists = serializeBehavioursConfigs.DoNotPublishIfPublishedFileAlreadyExists;
            retVal.KillAutoCadsPublicationApplications = serializeBehavioursConfigs.KillAutoCadsPublicationApplications;
            retVal.KillInventorsPublicationApplications = serializeBehavioursConfigs.KillInventorsPublicationApplications;
            retVal.KillMsOfficesPublicationApplications = serializeBehavioursConfigs.KillMsOfficesPublicationApplications;
            retVal.ReplaceIllegalCharacters = serializeBehavioursConfigs.ReplaceIllegalCharacters;
            retVal.ReplacementString = serializeBehavioursConfigs.ReplacementString;
            retVal.LatestEntityVersionInRevisionForPubliation = serializeBehavioursConfigs.LatestEntityVersionInRevisionForPubliation;
            return retVal;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("{0}/{1}: {2}.\r\n{3}", nameof(Extensions), nameof(ToBehavioursConfig), Properties.Resources.ErrorDuringConversionOfConfigurationObjects, ex.Message));
        }
    }

    /// <summary>
    /// Copies the enable flag, root path and folder structure. A null input yields a default
    /// setting object, so callers always receive an instance.
    /// </summary>
    static PublishingOutSettingConfiguration ToPublishingOutSetting(this SerializablePublishOutSettingConfiguration c)
    {
        var retVal = new PublishingOutSettingConfiguration();
        try
        {
            if (c == null)
            {
                return retVal;
            }
            retVal.EnablePublishing = c.EnablePublishing;
            retVal.RootPath = c.RootPath;
            retVal.FolderStructure = c.FolderStructure;

            return retVal;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("{0}/{1}: {2}\r\n{3}", nameof(Extensions), "ToPublishOutSetting", Properties.Resources.ErrorDuringConversionSettingOfPublishingOutFromVault, ex.Message));
        }
    }

    /// <summary>
    /// Builds the into-vault setting. Stored ids are resolved against the vault data the behaviour
    /// services hold. A negative id means none is stored, and the synchronize method then decides
    /// the fallback value.
    /// </summary>
    static PublishingIntoVaultSettingConfiguration ToPublishingIntoVaultSetting(this SerializablePublishToVaultSettingConfiguration c, PublisherConfigurationCore vpcCore)
    {
        var retVal = new PublishingIntoVaultSettingConfiguration();
        try
        {
            if (c == null)
            {
                return retVal;
            }

            retVal.EnablePublishing = c.EnablePublishing;
            retVal.PublishToVaultTargetPathType = c.PublishToVaultTargetPathType;
            retVal.PathInVault = c.PathInVault;
            retVal.PublishToVaultFileAttachmentsType = c.PublishToVaultFileAttachmentsType;
            retVal.EnableCopyProperties = c.EnableCopyProperties;
            retVal.PublishToVaultItemAttachmentsType = c.PublishToVaultItemAttachmentsType;
            retVal.SetItemPermissionsOnPublishedFile.EnableSecurityFilesOfItems = c.EnableSecurityFilesOfItems;
            retVal.EnableDetachAttachmentOnTransition = c.EnableDetachAttachmentOnTransition;
            retVal.DetachAttachmentOnTransitions = c.DetachAttachmentOnTransitions;
            // Each stored transition is copied into a new LifeCycleTransitionItem and appended to
            // the list the new setting object exposes, keeping the stored order.
            if (c.LifeCycleTransitionItems != null)
            {
                c.LifeCycleTransitionItems.ForEach(lc =>
                {
                    var newLc = new LifeCycleTransitionItem();
                    newLc.LifeCycleDisplayName = lc.LifeCycleDisplayName;
                    newLc.LifeCycleId = lc.LifeCycleId;
                    newLc.TransitionDisplayName = lc.TransitionDisplayName;
                    newLc.TransitionId = lc.TransitionId;
                    retVal.LifeCycleTransitionItems.Add(newLc);
                });
            }
            // The synchronize method must be set before the lookups below, because their fallbacks
            // branch on it.
            retVal.SynchronizationOrSetItemPermitionType = c.SynchronizationOrSetItemPermitionType;
            retVal.SynchronizePublishedFiles.EnableSynchronizeLifecycleRevisions = c.EnableSynchronizeLifecycleRevisions;
            retVal.SynchronizePublishedFiles.SynchronizeMethod = c.SynchronizeMethod;

            // Category
            retVal.SynchronizePublishedFiles.SynchronizeCategory = c.SynchronizeCategoryId >= 0 ? vpcCore.BehaviourServices.Categories?.Find(cat => cat.Category.ID.Equals(c.SynchronizeCategoryId)) : null;

            // LifeCycle
            if (c.SynchronizeLifecycleId >= 0)
            {
                retVal.SynchronizePublishedFiles.SynchronizeLifecycle = vpcCore.BehaviourServices.VaultLifecycles?.Find(l => l.LifecycleDefinition.Id.Equals(c.SynchronizeLifecycleId));
            }
            else
            {
                if (retVal.SynchronizePublishedFiles.SynchronizeMethod == Enums.SynchronizeMethods.ByCustomSettings)
                {
                    retVal.SynchronizePublishedFiles.SynchronizeLifecycle = new VaultLifecycle();
                }
                else if (retVal.SynchronizePublishedFiles.SynchronizeMethod == Enums.SynchronizeMethods.BySourceEntity)
                {
                    retVal.SynchronizePublishedFiles.SynchronizeLifecycle = null;
                }
            }

            // Lifecycle state
            if (c.SynchronizeLifecycleStateId >= 0 && retVal.SynchronizePublishedFiles.SynchronizeLifecycle != null)
            {
                retVal.SynchronizePublishedFiles.SynchronizeLifecycleState = retVal.SynchronizePublishedFiles.SynchronizeLifecycle.LifecycleStates.Find(s => s.LifeCycleState.Id.Equals(c.SynchronizeLifecycleStateId));
            }
            else
            {
                if (retVal.SynchronizePublishedFiles.SynchronizeMethod == Enums.SynchronizeMethods.ByCustomSettings)
                {
                    retVal.SynchronizePublishedFiles.SynchronizeLifecycleState = new VaultLifecycleState();
                }
                else if (retVal.SynchronizePublishedFiles.SynchronizeMethod == Enums.SynchronizeMethods.BySourceEntity)
                {
                    retVal.SynchronizePublishedFiles.SynchronizeLifecycleState = null;
                }
            }

            // Revision scheme
            if (c.SynchronizeRevisionSchemeId >= 0)
            {
                retVal.SynchronizePublishedFiles.SynchronizeRevisionScheme = vpcCore.BehaviourServices.VaultRevisionSchemes.Find(r => r.RevisionDefinition.Id.Equals(c.SynchronizeRevisionSchemeId));
            }
            else
            {
                if (retVal.SynchronizePublishedFiles.SynchronizeMethod == Enums.SynchronizeMethods.ByCustomSettings)
                {
                    retVal.SynchronizePublishedFiles.SynchronizeRevisionScheme = new VaultRevisionScheme();
                }
                else if (retVal.SynchronizePublishedFiles.SynchronizeMethod == Enums.SynchronizeMethods.BySourceEntity)
                {
                    retVal.SynchronizePublishedFiles.SynchronizeRevisionScheme = null;
                }
            }

            //Source Entity
            if (c.SynchronizeCategoryBySourceEntity != Enums.EntityClassIds.NA)
            {
                retVal.SynchronizePublishedFiles.SynchronizeCategoryBySourceEntity = new EntityParameter(c.SynchronizeCategoryBySourceEntity);
            }

            if (c.SynchronizeLifecycleBySourceEntity != Enums.EntityClassIds.NA)
            {
                retVal.SynchronizePublishedFiles.SynchronizeLifecycleBySourceEntity = new EntityParameter(c.SynchronizeLifecycleBySourceEntity);
            }

            if (c.SynchronizeLifecycleStateBySourceEntity != Enums.EntityClassIds.NA)
            {
                retVal.SynchronizePublishedFiles.SynchronizeLifecycleStateBySourceEntity = new EntityParameter(c.SynchronizeLifecycleStateBySourceEntity);
            }

            if (c.SynchronizeRevisionIndexBySourceEntity != Enums.EntityClassIds.NA)
            {
                retVal.SynchronizePublishedFiles.SynchronizeRevisionIndexBySourceEntity = new EntityParameter(c.SynchronizeRevisionIndexBySourceEntity);
            }

            // The revision-scheme parameter is created whatever the stored entity class, including
            // NA.
            retVal.SynchronizePublishedFiles.SynchronizeRevisionSchemeBySourceEntity = new EntityParameter(c.SynchronizeRevisionSchemeBySourceEntity);
            retVal.SetItemPermissionsOnPublishedFile.EnableSecurityFilesOfItems = c.EnableSecurityFilesOfItems;
            return retVal;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("{0}/{1}: {2}.\r\n{3}", nameof(Extensions), "ToPublishToVaultSetting", Properties.Resources.ErrorDuringConversionSettingOfPublishingBackToVault, ex.Message));
        }
    }

    /// <summary>
    /// Converts category rules one to one and keeps every item. The stored Assignment serves both
    /// as the assignment and as the entity class used to look up the category by its id.
    /// </summary>
    static List<CategoryItemSettingConfiguration> ToCategoryRulesSettings(this List<SerializableCategoryItemSettingConfiguration> c, PublisherConfigurationCore vpcCore)
    {
        var retval = new List<CategoryItemSettingConfiguration>();
        try
        {
            if (c == null) { return retval; }
            c.ForEach(i =>
            {
                var ci = new CategoryItemSettingConfiguration();
                ci.Checked = i.Checked;
                ci.Assignment = i.Assignment;
                // The category is resolved through the behaviour services, so the result depends
                // on which categories those services currently hold for that entity class.
                ci.Category = vpcCore.BehaviourServices.GetCategoryByEntityClassIdAndId(i.Assignment, i.CategoryId);
                retval.Add(ci);
            });

            return retval;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("{0}/{1}: {2}.\r\n{3}", nameof(Extensions), nameof(ToCategoryRulesSettings), Properties.Resources.ErrorDuringConversionCategoryRulesSettings, ex.Message));
        }
    }

    /// <summary>
    /// Converts condition rules, dropping any item whose PropertyId is zero or negative, so the
    /// output can be shorter than the input. Stored ids 12, 0 and 7 give two rules.
    /// </summary>
    static List<ConditionItemSettingConfiguration> ToConditionRulesSettings(this List<SerializableConditionItemSettingConfiguration> c, PublisherConfigurationCore vpcCore)
    {
        var retVal = new List<ConditionItemSettingConfiguration>();
        try
        {
            if (c == null) { return retVal; }
            c.ForEach(i =>
            {
                var ci = new ConditionItemSettingConfiguration();
                if (i.PropertyId > 0)
                {
                    ci.EntityClassId = i.EntityClassId;
                    // The property item is looked up by entity class and id. Its DataType is then
                    // read to build the description, so the lookup has to return an item for the
                    // conversion to succeed.
                    ci.PropItem = vpcCore.VaultPropertiesServices.GetPropertyItemByEntityClassIdAndId(i.EntityClassId, i.PropertyId);
                    ci.Checked = i.Checked;
                    ci.Condition = i.Condition;
                    ci.ConditionDescription = i.ConditionDescription;
                    // The description is recomputed from the stored condition value and the
                    // property's data type, replacing the text copied on the line before.
                    ci.ConditionDescription = ToConditionEnumDescriptionByStringEnumValue(i.Condition, ci.PropItem.DataType);
                    ci.Value = i.Value;
                    retVal.Add(ci);
                }
            });

            return retVal;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("{0}/{1}: {2}.\r\n{3}", nameof(Extensions), nameof(ToConditionRulesSettings), Properties.Resources.ErrorDuringConversionConditionSettings, ex.Message));
        }
    }
}
