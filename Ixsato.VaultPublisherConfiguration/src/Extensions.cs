/*
 * Converts the in-memory publisher configuration into its serializable counterparts, maps login
 * history between its XML and model forms in both directions, and renders an icon in grayscale.
 * ToSerializablePublisherConfig is the entry point. It descends through general settings, entity
 * types, publishing module lists, single modules, out and into-vault settings, category rules,
 * pack-and-go entries and behaviours. Most converters return an empty object or list for null
 * input. The single-module converter returns null, and its list caller drops that result. Each
 * level that catches an error rethrows it with its own prefix in front of the inner message, so a
 * deep failure reaches the caller as a chain of prefixes, outermost first.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Linq;

using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.LocalConfig;

namespace Ixsato.VaultPublisherConfiguration
{
    public static partial class Extensions
    {
        /// <summary>
        /// Draws the icon onto a new bitmap of the same size through a color matrix, then turns
        /// that bitmap back into an icon. The caller owns the returned icon and should dispose it.
        /// </summary>
        public static System.Drawing.Icon ToGrayScaleIcon(this System.Drawing.Icon originalIcon)
        {
            // The bitmap is created blank and only becomes gray once the source is drawn onto it
            // through the matrix below.
            Bitmap bmp = new Bitmap(originalIcon.Width, originalIcon.Height);
            Graphics g = Graphics.FromImage(bmp);

            //create a color matrix object 
            ColorMatrix matrix = new ColorMatrix(new float[][]
            {
                new float[] {.3f, .3f, .3f, 0, 0},
                new float[] {.59f, .59f, .59f, 0, 0},
                new float[] {.11f, .11f, .11f, 0, 0},
                new float[] {0, 0, 0, 1, 0},
                new float[] {0, 0, 0, 0, 1}
            });

            //create image attributes 
            ImageAttributes attributes = new ImageAttributes();

            //set the color matrix of the image 
            attributes.SetColorMatrix(matrix);

            //now draw the image 
            using (Bitmap source = originalIcon.ToBitmap())
                g.DrawImage(source, new Rectangle(0, 0, originalIcon.Width, originalIcon.Height), 0, 0, originalIcon.Width, originalIcon.Height, GraphicsUnit.Pixel, attributes);
            // The graphics object must be released before GetHicon reads the bitmap; this ensures
            // the drawing has been fully written into it.
            g.Dispose();
            attributes.Dispose();

            // Icon.FromHandle does not take ownership of the HICON from GetHicon, so an owned copy
            // is returned and the handle is destroyed here.
            IntPtr hIcon = bmp.GetHicon();
            // The handle from GetHicon stays valid after the bitmap is disposed. Only the handle,
            // not the bitmap, has to be freed later.
            bmp.Dispose();
            System.Drawing.Icon result;
            using (System.Drawing.Icon temp = System.Drawing.Icon.FromHandle(hIcon))
                result = (System.Drawing.Icon)temp.Clone();
            // Clone runs before this call, so destroying the handle does not affect the icon being
            // returned.
            DestroyIcon(hIcon);
            return result;
        }

        /// <summary>
        /// Native call used only to free the icon handle made by GetHicon; its return value is not
        /// checked.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);

#region LocalConfigLoginHistory Mapper

/// <summary>
/// A null source yields an empty model rather than null, so callers can read its properties without
/// a null check. The XML Server value maps to ServerName.
/// </summary>
internal static LocalConfigLoginHistory ToLoginHistory(this LocalConfigLoginHistoryXml lhXml)
{
    var rv = new LocalConfigLoginHistory();
    if (lhXml == null)
        return rv;

    rv.ServerName = lhXml.Server;
    rv.Vault = lhXml.Vault;

    return rv;
}

/// <summary>
/// Inverse of ToLoginHistory: ServerName maps back to Server, and a null model yields an empty XML
/// object.
/// </summary>
internal static LocalConfigLoginHistoryXml ToLoginHistoryXml(this LocalConfigLoginHistory lh)
{
    var rv = new LocalConfigLoginHistoryXml();
    if (lh == null)
        return rv;

    rv.Server = lh.ServerName;
    rv.Vault = lh.Vault;

    return rv;
}

#endregion

#region PublisherConfig Mapper

/// <summary>
/// Builds the serializable root. A null input gives an empty root, not null. Only the version
/// fields are copied directly; every section goes through its own converter.
/// </summary>
public static SerializablePublisherConfig ToSerializablePublisherConfig(this PublisherConfig pc)
{
    var rv = new SerializablePublisherConfig();
    
    try
    {
        if (pc == null)
            return rv;

        rv.ConfigVersion = pc.ConfigVersion;
        rv.AssemblyVersion = pc.AssemblyVersion;

        // These three sections are converted only when present, so an absent section leaves the
        // serializable property at whatever the new object holds.
        if (pc.HistoryOfMigrationConfigs != null)
            rv.HistoryOfMigrationConfigs = pc.HistoryOfMigrationConfigs.ToSerializableHistoryOfMigrationConfigs();

        if (pc.General != null)
            rv.GeneralConfig = pc.General.ToSerializableGeneralConfig();

        if (pc.EntityTypesConfigs != null)
            rv.EntityTypesConfigs = pc.EntityTypesConfigs.ToSerializableEntityTypesConfigs();

        if (pc.PublishersJobsConfig != null)
            rv.PublishersJobsConfig = pc.PublishersJobsConfig.ToSerializablePublishersJobsConfigs();

        // No null check is needed here. The converter is an extension method that returns an empty
        // list when given null, so the serialized output always has a pack-and-go list.
        rv.PackAndGoConfigs = pc.PackAndGoConfigs.ToSerializablePackAndGoConfigs();

        // Likewise, a null Behaviours value produces a default behaviours object rather than a
        // missing one.
        rv.Behaviours = pc.Behaviours.ToSerializableBehavioursConfig();
        
        return rv;
    }
    catch (Exception ex)
    {
        // Only the message text of the inner exception is carried into the new exception, prefixed
        // with this method's name and a line break.
        throw new Exception($"Extensions/ToSerializablePublisherConfig:\r\n{ex.Message}");
    }
}

/// <summary>
/// Produces one output entry per input entry, in the same order. A null list gives an empty list; a
/// null entry gives a null element, because the single-entry converter returns null for it.
/// </summary>
private static List<SerializableHistoryOfMigrationConfiguration> ToSerializableHistoryOfMigrationConfigs(this List<HistoryOfMigrationConfig> historyOfMigrationConfigs)
{
    var retval = new List<SerializableHistoryOfMigrationConfiguration>();

    if (historyOfMigrationConfigs == null)
        return retval;

    historyOfMigrationConfigs.ForEach(c =>
    {
        var sphomc = c.ToSerializableHistoryOfMigrationConfig();
        retval.Add(sphomc);
    });

    return retval;
}

private static SerializableHistoryOfMigrationConfiguration ToSerializableHistoryOfMigrationConfig(this HistoryOfMigrationConfig config)
{
    try
    {
        if (config == null)
            return null;

        // MigratedTime is written with ToShortDateString, so the stored text follows the current
        // culture's short date format and drops the time of day.
        return new SerializableHistoryOfMigrationConfiguration()
        {
            Name = config.Name,
            MigratedTime = config.MigratedTime.ToShortDateString(),
        };
    }
    catch (Exception ex)
    {
        throw new Exception($"Extensions/ToSerializablePublishersJobsConfigs: {Properties.Resources.ErrorDuringConversionOfConfigurationObjects}.\r\n{ex.Message}");
    }
}

/// <summary>
/// Copies logging, language and application-termination settings one to one. A null input gives a
/// default object.
/// </summary>
private static SerializableGeneralConfuration ToSerializableGeneralConfig(this GeneralConfiguration config)
{
    var rv = new SerializableGeneralConfuration();
    
    try
    {
        if (config == null)
            return rv;

        rv.LoggingPath = config.LoggingPath;
        rv.LoggingLevel = config.LoggingLevel;
        rv.SelectedLanguage = config.SelectedLanguage;
        rv.KillAutoCadApplication = config.KillAutoCadApplication;
        rv.KillInventorApplication = config.KillInventorApplication;
        rv.KillOfficeApplications = config.KillOfficeApplications;

        return rv;
    }
    catch (Exception ex)
    {
        throw new Exception($"Extensions/ToSerializableGeneralConfig: {Properties.Resources.ErrorDuringConversionOfConfigurationObjects}.\r\n{ex.Message}");
    }
}

/// <summary>
/// Returns an empty job list when the configuration, its job list, or every job is missing.
/// Otherwise each job adds one entry in the original order.
/// </summary>
private static SerializablePublishersJobsConfiguration ToSerializablePublishersJobsConfigs(this PublishersJobsConfiguration config)
{
    var rv = new SerializablePublishersJobsConfiguration();

    try
    {
        if (config == null || config.Jobs == null || !config.Jobs.Any())
            return rv;

        config.Jobs.ForEach(ji =>
        {
            var sji = new SerializableJobItem();
            // The job's JobType is stored under the serializable JobName property, and its
            // Priority is copied unchanged.
            sji.JobName = ji.JobType;
            sji.Priority = ji.Priority;

            rv.Jobs.Add(sji);
        });

        return rv;
    }
    catch (Exception ex)
    {
        throw new Exception($"Extensions/ToSerializablePublishersJobsConfigs: {Properties.Resources.ErrorDuringConversionOfConfigurationObjects}.\r\n{ex.Message}");
    }

}

/// <summary>
/// Converts each entity type in order. A null entry becomes an empty serializable entry, not null,
/// because the single converter returns a new object for null input. A failure in any entry aborts
/// the whole list.
/// </summary>
private static List<SerializableEntityTypeConfiguration> ToSerializableEntityTypesConfigs(this List<EntityTypeConfiguration> entityTypesConfig)
{
    var retval = new List<SerializableEntityTypeConfiguration>();

    try
    {
        if (entityTypesConfig == null)
            return retval;

        entityTypesConfig.ForEach(e =>
        {
            var newItem = e.ToSerializableEntityTypesConfig();
            retval.Add(newItem);
        });
    }
    catch (Exception ex)
    {
        throw new Exception($"Extensions/ToSerializableEntityTypesConfigs: {Properties.Resources.ErrorDuringConversionOfConfigurationObjects}.\r\n{ex.Message}");
    }

    return retval;
}

/// <summary>
/// Flattens the publish-command flags into the entity type itself, then converts each of the
/// publishing module lists.
/// </summary>
private static SerializableEntityTypeConfiguration ToSerializableEntityTypesConfig(this EntityTypeConfiguration c)
{
    var rv = new SerializableEntityTypeConfiguration();

    try
    {
        if (c == null)
            return rv;

        rv.EntityClassId = c.EntityClassId;
        // PublishCommandConfig is read without a null check. If it is missing, the resulting
        // exception is caught below and reported with the entity's description.
        rv.ShowJobPublishCommand = c.PublishCommandConfig.ShowJobPublishCommand;
        rv.ShowLocalPublishCommnad = c.PublishCommandConfig.ShowLocalPublishCommand;
        rv.ShowPublishedFilesCommand = c.PublishCommandConfig.ShowPublishedFilesCommand;
        rv.ShowPackAndGoCommand = c.PublishCommandConfig.ShowPackAndGoCommand;
        rv.ShowTabOfPublishedFiles = c.PublishCommandConfig.ShowTabOfPublishedFiles;

        // Each list may be null: the list converter then returns an empty list, so every list
        // property is set. Two source names differ from their targets: PublishingThumbnails maps
        // to Thumbnails and PublishingVisualizations to Visualizations.
        rv.AutoCadDwgs = c.AutoCadDwgs.ToSerializablePublishingSettingConfigurations();
        rv.AutoCadPdfs = c.AutoCadPdfs.ToSerializablePublishingSettingConfigurations();
        rv.AutoCadRasters = c.AutoCadRasters.ToSerializablePublishingSettingConfigurations();
        rv.InventorDrawingToAutoCads = c.InventorDrawingToAutoCads.ToSerializablePublishingSettingConfigurations();
        rv.InventorDxfs = c.InventorDxfs.ToSerializablePublishingSettingConfigurations();
        rv.InventorPdfs = c.InventorPdfs.ToSerializablePublishingSettingConfigurations();
        rv.InventorRasters = c.InventorRasters.ToSerializablePublishingSettingConfigurations();
        rv.InventorSats = c.InventorSats.ToSerializablePublishingSettingConfigurations();
        rv.InventorSteps = c.InventorSteps.ToSerializablePublishingSettingConfigurations();
        rv.InventorGeos = c.InventorGeos.ToSerializablePublishingSettingConfigurations();
        rv.InventorStls = c.InventorStls.ToSerializablePublishingSettingConfigurations();
        rv.InventorJts = c.InventorJts.ToSerializablePublishingSettingConfigurations();
        rv.InventorBoms = c.InventorBoms.ToSerializablePublishingSettingConfigurations();
        rv.OfficePdfs = c.OfficePdfs.ToSerializablePublishingSettingConfigurations();
        rv.CopyNativeFiles = c.CopyNativeFiles.ToSerializablePublishingSettingConfigurations();
        rv.Thumbnails = c.PublishingThumbnails.ToSerializablePublishingSettingConfigurations();
        rv.Visualizations = c.PublishingVisualizations.ToSerializablePublishingSettingConfigurations();
        rv.Eplans = c.Eplans.ToSerializablePublishingSettingConfigurations();
        rv.UpdateVisualisations = c.UpdateVisualisations.ToSerializablePublishingSettingConfigurations();

        return rv;
    }
    catch (Exception ex)
    {
        // c is non-null here, since a null c returned earlier. The message names the entity
        // through GetDescription(c.EntityClassId).
        throw new Exception($"Extensions/ToSerializableEntityTypesConfig: {Properties.Resources.ErrorDuringConversionOfConfigurationObjectsForEntity} '{GetDescription(c.EntityClassId)}'.\r\n{ex.Message}");
    }
}

/// <summary>
/// Returns an empty list for null or empty input. Entries are converted first and then filtered, so
/// the output keeps input order minus the skipped entries.
/// </summary>
internal static List<SerializablePublishingSettingConfiguration> ToSerializablePublishingSettingConfigurations(this List<PublishingModuleConfiguration> cs)
{
    var retval = new List<SerializablePublishingSettingConfiguration>();
    
    try
    {
        if (cs != null && cs.Any())
        {
            cs.ForEach(c =>
            {
                // Null configurations are not added to the result
                var serializablePublishSettingConfiguration = c.ToSerializablePublishingSettingConfiguration();
                if (c != null)
                    retval.Add(serializablePublishSettingConfiguration);
            });
        }

        return retval;
    }
    catch (Exception ex)
    {
        throw new Exception($"Extensions/ToSerializableAutoCadPdfs: {Properties.Resources.ErrorDuringConversionOfConfigurationObjects}.\r\n{ex.Message}");
    }
}

/// <summary>
/// Unlike the other single-object converters, this one returns null for null input; the list
/// converter above depends on that to skip such entries.
/// </summary>
internal static SerializablePublishingSettingConfiguration ToSerializablePublishingSettingConfiguration(this PublishingModuleConfiguration c)
{
    var rv = new SerializablePublishingSettingConfiguration();

    try
    {
        if (c == null)
            return null;

        rv.Enable = c.Enable;
        rv.Id = c.Id;
        rv.PublishModule = c.PublishModuleType;
        rv.DisplayName = c.DisplayName;
        rv.PublishingTargetType = c.PublishingTargetType;
        // TargetPublicationConfig is dereferenced without a check, so a missing one fails the
        // conversion through the catch below.
        rv.UseParameterTargetFileName = c.TargetPublicationConfig.UseParameterTargetFileName;
        // The null-conditional operator means a missing setting stays null here. It does not
        // become an empty setting object, because the converter is never called.
        rv.PublishOutSetting = c.PublishingOutConfig?.ToSerializablePublishOutSetting();
        rv.PublishToVaultSetting = c.PublishingIntoVaultConfig?.ToSerializablePublishToVaultSetting();

        // File-name settings are written only when both the settings object and its Name are
        // present. RenameBeforePublishing is then stored on the object that ToNamigXml returned,
        // so it must be assigned after that object exists.
        if (c.PublishingFileNameSettings != null && c.PublishingFileNameSettings.Name != null)
        {
            rv.PublishingFileNameSettings = c.PublishingFileNameSettings.Name.ToNamigXml();
            rv.PublishingFileNameSettings.RenameBeforePublishing = c.PublishingFileNameSettings.RenameBeforePublishing;
        }

        // The rule lists and the specific configuration are converted only when present; otherwise
        // the serializable properties keep their initial values.
        if(c.CategoryRulesSettings != null)
            rv.CategoryRulesSettings = c.CategoryRulesSettings.ToSerializableCategoryRulesSettings();

        if(c.ConditionRulesSettings != null)
            rv.ConditionRulesSettings = c.ConditionRulesSettings.ToSerializableConditionRulesSettings();

        if (c.CustomProcessesSettings != null)
            rv.CustomProcessesSettings = c.CustomProcessesSettings.ToSerializableCustomProcessesSettings();

        rv.AssociatedDocumentsReleaseBiased = c.AssociatedDocumentsReleaseBiased;

        if(c.BaseSpecificConfig != null)
            rv.SpecificConfig = c.BaseSpecificConfig.ToSerializableBaseSpecificConfig();

        return rv;
    }
    catch (Exception ex)
    {
        throw new Exception($"Extensions/ToSerializablePublishingSettingConfiguration: {Properties.Resources.ConvertConfigurationError}.\r\n{ex.Message}");
    }
}

/// <summary>
/// A null list gives an empty list. A null entry gives an empty pack-and-go entry, because the
/// single converter returns a new object for null input.
/// </summary>
private static List<SerializablePackAndGoConfiguration> ToSerializablePackAndGoConfigs(this List<PackAndGoConfiguration> packAndGoConfigs)
{
    var retval = new List<SerializablePackAndGoConfiguration>();

    try
    {
        if (packAndGoConfigs == null)
            return retval;

        packAndGoConfigs.ForEach(c =>
        {
            var serializablePackAndGoConfiguration = c.ToSerializablePackAndGoConfig();
            retval.Add(serializablePackAndGoConfiguration);
        });

        return retval;
    }
    catch (Exception ex)
    {
        throw new Exception($"Extensions/ToSerializablePackAndGoConfigs: {Properties.Resources.ErrorDuringConversionOfConfigurationObjects}.\r\n{ex.Message}");
    }
}

/// <summary>
/// Copies the identifying and packaging fields and converts the out setting when one is present.
/// </summary>
private static SerializablePackAndGoConfiguration ToSerializablePackAndGoConfig(this PackAndGoConfiguration c)
{
    var rv = new SerializablePackAndGoConfiguration();

    try
    {
        if (c == null)
            return rv;

        rv.Enable = c.Enable;
        rv.DisplayName = c.DisplayName;
        rv.Id = c.Id;
        rv.ConfigurationType = c.ConfigurationType;
        rv.PackAndGoPackageType = c.PackAndGoPackageType;
        rv.IncludeOriginalFiles = c.IncludeOriginalFiles;

        if (c.PublishingOutSetting != null)
            rv.PublishOutSetting = c.PublishingOutSetting.ToSerializablePublishOutSetting();

        // Only the naming is converted here; unlike the publishing-module converter, no
        // RenameBeforePublishing flag is copied for pack-and-go entries.
        if (c.PublishingFileNameSettings != null && c.PublishingFileNameSettings.Name != null)
            rv.PublishingFileNameSettings = c.PublishingFileNameSettings.Name.ToNamigXml();

        return rv;
    }
    catch (Exception ex)
    {
        throw new Exception($"Extensions/ToSerializablePackAndGoConfig: {Properties.Resources.ErrorDuringConversionOfConfigurationObjects}.\r\n{ex.Message}");
    }
}

/// <summary>
/// Copies each behaviour flag and the replacement string one to one. A null input gives a default
/// object, which ToSerializablePublisherConfig relies on when it passes Behaviours without a check.
/// </summary>
private static SerializableBehavioursConfiguration ToSerializableBehavioursConfig(this BehavioursConfiguration behavioursConfigs)
{
    var rv = new SerializableBehavioursConfiguration();
    
    try
    {
        if (behavioursConfigs == null)
            return rv;

        rv.DoNotPublishIfPublishedFileAlreadyExists = behavioursConfigs.DoNotPublishIfPublishedFileAlreadyExists;
        rv.KillAutoCadsPublicationApplications = behavioursConfigs.KillAutoCadsPublicationApplications;
        rv.KillInventorsPublicationApplications = behavioursConfigs.KillInventorsPublicationApplications;
        rv.KillMsOfficesPublicationApplications = behavioursConfigs.KillMsOfficesPublicationApplications;
        rv.ReplaceIllegalCharacters = behavioursConfigs.ReplaceIllegalCharacters;
        rv.ReplacementString = behavioursConfigs.ReplacementString;
        rv.LatestEntityVersionInRevisionForPubliation = behavioursConfigs.LatestEntityVersionInRevisionForPubliation;

        return rv;
    }
    catch (Exception ex)
    {
        throw new Exception($"Extensions/ToSerializableBehavioursConfig: {Properties.Resources.ErrorDuringConversionOfConfigurationObjects}.\r\n{ex.Message}");
    }
}

/// <summary>
/// Copies the root path and folder structure; a null input gives an empty setting.
/// </summary>
private static SerializablePublishOutSettingConfiguration ToSerializablePublishOutSetting(this PublishingOutSettingConfiguration c)
{
    var rv = new SerializablePublishOutSettingConfiguration();

    try
    {
        if (c == null)
            return rv;

        rv.RootPath = c.RootPath;
        rv.FolderStructure = c.FolderStructure;

        return rv;
    }
    catch (Exception ex)
    {
        throw new Exception($"Extensions/ToSerializablePublishOutSetting: {Properties.Resources.ErrorDuringConversionSettingOfPublishingOutFromVault}.\r\n{ex.Message}");
    }
}


/// <summary>
/// Converts the into-vault setting: target path, attachment and permission options, lifecycle
/// transitions and synchronization choices.
/// </summary>
private static SerializablePublishToVaultSettingConfiguration ToSerializablePublishToVaultSetting(this PublishingIntoVaultSettingConfiguration c)
{
    var rv = new SerializablePublishToVaultSettingConfiguration();

    try
    {
        if (c == null)
            return rv;

        rv.PublishToVaultTargetPathType = c.PublishToVaultTargetPathType;
        rv.PathInVault = c.PathInVault;

        rv.PublishToVaultFileAttachmentsType = c.PublishToVaultFileAttachmentsType;
        rv.EnableCopyProperties = c.EnableCopyProperties;
        rv.PublishToVaultItemAttachmentsType = c.PublishToVaultItemAttachmentsType;
        // SetItemPermissionsOnPublishedFile is read without a null check; if it is missing, the
        // conversion fails through the catch below.
        rv.EnableSecurityFilesOfItems = c.SetItemPermissionsOnPublishedFile.EnableSecurityFilesOfItems;

        rv.EnableDetachAttachmentOnTransition = c.EnableDetachAttachmentOnTransition;
        rv.DetachAttachmentOnTransitions = c.DetachAttachmentOnTransitions;

        // Each transition item becomes a new serializable item appended to rv's list. A null list
        // adds nothing.
        if (c.LifeCycleTransitionItems != null)
        {
            c.LifeCycleTransitionItems.ForEach(lc =>
            {
                var sLift = new SerializableLifeCycleTransitionItem();
                sLift.LifeCycleDisplayName = lc.LifeCycleDisplayName;
                sLift.LifeCycleId = lc.LifeCycleId;
                sLift.TransitionDisplayName = lc.TransitionDisplayName;
                sLift.TransitionId = lc.TransitionId;

                rv.LifeCycleTransitionItems.Add(sLift);
            });
        }

        rv.SynchronizationOrSetItemPermitionType = c.SynchronizationOrSetItemPermitionType;
        // SynchronizePublishedFiles is dereferenced directly, both here and in every check below,
        // so this block requires it to be non-null.
        rv.EnableSynchronizeLifecycleRevisions = c.SynchronizePublishedFiles.EnableSynchronizeLifecycleRevisions;
        rv.SynchronizeMethod = c.SynchronizePublishedFiles.SynchronizeMethod;

        // Each identifier is taken only when both the wrapper and its inner definition exist.
        // Otherwise the corresponding property keeps its initial value. For example, a
        // SynchronizeCategory whose Category is null leaves SynchronizeCategoryId unset.
        if (c.SynchronizePublishedFiles.SynchronizeCategory != null && c.SynchronizePublishedFiles.SynchronizeCategory.Category != null)
            rv.SynchronizeCategoryId = c.SynchronizePublishedFiles.SynchronizeCategory.Category.ID;

        if (c.SynchronizePublishedFiles.SynchronizeLifecycle != null && c.SynchronizePublishedFiles.SynchronizeLifecycle.LifecycleDefinition != null)
            rv.SynchronizeLifecycleId = c.SynchronizePublishedFiles.SynchronizeLifecycle.LifecycleDefinition.Id;

        if (c.SynchronizePublishedFiles.SynchronizeLifecycleState != null && c.SynchronizePublishedFiles.SynchronizeLifecycleState.LifeCycleState != null)
            rv.SynchronizeLifecycleStateId = c.SynchronizePublishedFiles.SynchronizeLifecycleState.LifeCycleState.Id;

        if (c.SynchronizePublishedFiles.SynchronizeRevisionScheme != null && c.SynchronizePublishedFiles.SynchronizeRevisionScheme.RevisionDefinition != null)
            rv.SynchronizeRevisionSchemeId = c.SynchronizePublishedFiles.SynchronizeRevisionScheme.RevisionDefinition.Id;

        // The by-source-entity options store only the EntityClassId of the selected entity, and
        // only when a selection exists.
        if (c.SynchronizePublishedFiles.SynchronizeCategoryBySourceEntity != null)
            rv.SynchronizeCategoryBySourceEntity = c.SynchronizePublishedFiles.SynchronizeCategoryBySourceEntity.EntityClassId;

        if (c.SynchronizePublishedFiles.SynchronizeLifecycleBySourceEntity != null)
            rv.SynchronizeLifecycleBySourceEntity = c.SynchronizePublishedFiles.SynchronizeLifecycleBySourceEntity.EntityClassId;

        if (c.SynchronizePublishedFiles.SynchronizeLifecycleStateBySourceEntity != null)
            rv.SynchronizeLifecycleStateBySourceEntity = c.SynchronizePublishedFiles.SynchronizeLifecycleStateBySourceEntity.EntityClassId;

        if (c.SynchronizePublishedFiles.SynchronizeRevisionIndexBySourceEntity != null)
            rv.SynchronizeRevisionIndexBySourceEntity = c.SynchronizePublishedFiles.SynchronizeRevisionIndexBySourceEntity.EntityClassId;

        if (c.SynchronizePublishedFiles.SynchronizeRevisionSchemeBySourceEntity != null)
            rv.SynchronizeRevisionSchemeBySourceEntity = c.SynchronizePublishedFiles.SynchronizeRevisionSchemeBySourceEntity.EntityClassId;

        return rv;
    }
    catch (Exception ex)
    {
        throw new Exception($"Extensions/ToSerializablePublishToVaultSetting: {Properties.Resources.ErrorDuringConversionSettingOfPublishingBackToVault}.\r\n{ex.Message}");
    }
}

/// <summary>
/// Produces one entry per rule in the original order. A null list gives an empty list; a null rule
/// makes the lambda throw, which the catch below reports.
/// </summary>
private static List<SerializableCategoryItemSettingConfiguration> ToSerializableCategoryRulesSettings(this List<CategoryItemSettingConfiguration> c)
{
    var retval = new List<SerializableCategoryItemSettingConfiguration>();

    try
    {
        if (c == null)
            return retval;

        c.ForEach(i =>
        {
            var sci = new SerializableCategoryItemSettingConfiguration();
            sci.Checked = i.Checked;
            sci.Assignment = i.Assignment;

            // Without a category, the entry keeps only Checked and Assignment. With one, its ID is
            // always copied, but its name only when it has visible characters.
            if (i.Category != null)
            {
                sci.CategoryId = i.Category.ID;

                if (!string.IsNullOrWhiteSpace(i.Category.Name))
                    sci.CategoryName = i.Category.Name;
            }

            retval.Add(sci);
        });

        return retval;
    }
    catch (Exception ex)
    {
        // The message adds the rules-specific resource text to this method's name, followed by the
        // inner message.
        throw new Exception($"Extensions/ToSerializableCategoryRulesSettings: {Properties.Resources.ErrorDuringConversionCategoryRulesSettings}.\r\n{ex.Message}");
    }
}
#endregion
    }
}
