/*
 * Holds, for one entity class, its publishing module configurations grouped into one list per
 * module type, plus the command identity in Guid and PublishCommandConfig. AddConfig and
 * RemoveConfig route a configuration to its list by its PublishModuleType.
 * AllPublishingModuleConfigurations rebuilds one flat list from all twenty lists on every read.
 * GetBaseEntityConfigsByPublishingModule and GetEnabledBaseEntityConfigs filter that flat list, by
 * module type and optional display names or by the Enable flag. Failures in these methods are
 * rethrown as a new Exception built from a resource message, so the lists must stay non-null for
 * aggregation to work.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
/// Třída popisující a konfigurující publikování/tisk entity daného typu
/// </summary>
public class EntityTypeConfiguration : ICloneable
{
    #region ctor

    /// <summary>
    /// ctor
    /// </summary>
    /// <param name="entityClassId">Enumerace typu entity</param>
    public EntityTypeConfiguration(EntityClassIds entityClassId = EntityClassIds.NA)
    {
        // Without an argument the entity class stays NA; Guid starts as an empty string, not null.
        EntityClassId = entityClassId;
        Guid = string.Empty;
        // Each instance gets its own command configuration; only the setter or Clone can make two
        // entity types share one.
        PublishCommandConfig = new PublishCommandConfiguration();

        // Seznam všech konfigurací publikačních modulů.
        AutoCadDwgs = new List<PublishingModuleConfiguration>();
        // These lists, like AutoCadDwgs above, all start empty and non-null;
        // GetAllPublishingModuleConfigurations calls AddRange on each without a null check, and
        // AddRange throws ArgumentNullException on null, so assigning null through a setter makes
        // every aggregate query fail.
        AutoCadPdfs = new List<PublishingModuleConfiguration>();
        AutoCadRasters = new List<PublishingModuleConfiguration>();
        InventorDrawingToAutoCads = new List<PublishingModuleConfiguration>();
        InventorDxfs = new List<PublishingModuleConfiguration>();
        InventorPdfs = new List<PublishingModuleConfiguration>();
        InventorRasters = new List<PublishingModuleConfiguration>();
        InventorSats = new List<PublishingModuleConfiguration>();
        InventorSteps = new List<PublishingModuleConfiguration>();
        InventorGeos = new List<PublishingModuleConfiguration>();
        Inventor3dPdfs = new List<PublishingModuleConfiguration>();
        InventorStls = new List<PublishingModuleConfiguration>();
        InventorJts = new List<PublishingModuleConfiguration>();
        InventorBoms = new List<PublishingModuleConfiguration>();
        OfficePdfs = new List<PublishingModuleConfiguration>();
        Eplans = new List<PublishingModuleConfiguration>();
        CopyNativeFiles = new List<PublishingModuleConfiguration>();
        UpdateVisualisations = new List<PublishingModuleConfiguration>();
        PublishingVisualizations = new List<PublishingModuleConfiguration>();
        // The order of construction here has no effect on results; the order callers see is fixed
        // in GetAllPublishingModuleConfigurations.
        PublishingThumbnails = new List<PublishingModuleConfiguration>();
    }

    #endregion

    #region ICloneable

    /// <summary>
    /// Vytvoření kopie objektu
    /// </summary>
    /// <returns>Naklonovaný objekt konfigurace</returns>
    public object Clone()
    {
        // Shallow copy: the clone shares all twenty list instances and PublishCommandConfig with
        // this object, so AddConfig or RemoveConfig on either one changes both; only EntityClassId
        // and the Guid reference are independent.
        return MemberwiseClone();
    }


    #endregion

    #region internal methodss

    /// <summary>
    /// Concatenates the twenty lists into a new list on each call; the stored lists stay untouched,
    /// but the items are the same configuration objects, so editing an item through the result
    /// edits the stored configuration.
    /// </summary>
    private List<PublishingModuleConfiguration> GetAllPublishingModuleConfigurations()
    {
        List<PublishingModuleConfiguration> retval = new List<PublishingModuleConfiguration>();

        // Result order is AutoCAD lists, then Inventor lists, then Office, Eplan and copy-native,
        // and finally visualization, thumbnail and update-visualization; the LINQ filters in the
        // query methods keep this order.
        retval.AddRange(AutoCadDwgs);
        retval.AddRange(AutoCadPdfs);
        retval.AddRange(AutoCadRasters);
        retval.AddRange(InventorDrawingToAutoCads);
        retval.AddRange(InventorDxfs);
        retval.AddRange(InventorPdfs);
        retval.AddRange(InventorRasters);
        retval.AddRange(InventorSats);
        retval.AddRange(InventorSteps);
        retval.AddRange(InventorGeos);
        retval.AddRange(Inventor3dPdfs);
        retval.AddRange(InventorStls);
        retval.AddRange(InventorJts);
        retval.AddRange(InventorBoms);
        retval.AddRange(OfficePdfs);
        retval.AddRange(Eplans);
        retval.AddRange(CopyNativeFiles);
        retval.AddRange(PublishingVisualizations);
        retval.AddRange(PublishingThumbnails);
        // UpdateVisualisations comes last here, although the constructor and both switch
        // statements place it before the two publishing lists.
        retval.AddRange(UpdateVisualisations);


        // A configuration added twice, or present in two lists, appears twice in this result.
        return retval;
    }

    /// <summary>
    /// Vrátí konfigurace publikování showroomu
    /// </summary>
    /// <param name="pm">Typ modulu pro publikování / tisk nebo modifikaci showroomu</param>
    /// <param name="vpcCore">Rozhraní do hlavního jádra aplikace</param>
    /// <param name="publisherConfigNames">Pokud je nenull vrátí se pouze s odpovídajícím názvem</param>
    /// <returns>Seznam konfigurací požadovaného typu</returns>
    public List<PublishingModuleConfiguration> GetBaseEntityConfigsByPublishingModule(PublisherConfigurationCore vpcCore
        , PublishModuleTypes pm
        , List<string> publisherConfigNames = null)
    {
        // The method never returns null: it returns either this list, filled by name matching, or
        // a copy of the type-filtered list.
        List<PublishingModuleConfiguration> retval = new List<PublishingModuleConfiguration>();

        try
        {
            // Selection uses each configuration's own PublishModuleType, not the list it is stored
            // in, so a configuration whose type was changed after AddConfig is found under its new
            // type.
            List<PublishingModuleConfiguration> configsWithPm = AllPublishingModuleConfigurations.Where(c => c.PublishModuleType == pm).ToList();
            if (configsWithPm == null)
                return retval;

            // Name filtering applies only to a non-null list with at least one entry; null and an
            // empty list both mean that every configuration of the type is returned.
            if (publisherConfigNames != null && publisherConfigNames.Any())
            {
                foreach (PublishingModuleConfiguration config in configsWithPm)
                {
                    // Names must match exactly, ignoring case under the invariant culture: names
                    // ["Main PDF"] keep a configuration named "main pdf" but not "Main PDF 2". A
                    // null DisplayName never matches, while a null entry in the names list makes
                    // d.Equals throw, and the catch below wraps that error.
                    if (publisherConfigNames.Exists(d => d.Equals(config.DisplayName, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        retval.Add(config);
                        // continue skips the log call, so only rejected configurations are logged.
                        continue;
                    }

                    // Each rejected configuration is logged at Verbose level through vpcCore, so
                    // vpcCore is dereferenced only when some configuration fails to match.
                    vpcCore.VPLogger.Log(string.Format(Resources.ConfigurationIsNotRequired, config.DisplayName)
                        , TraceLevel.Verbose);
                }

            }
            else
                retval = configsWithPm.ToList(); // Pokud není definované omezneí na má publisherConfigName, tak se předají všechny konfigurace.

            return retval;
        }
        catch (Exception ex)
        {
            // Any failure, including an ArgumentNullException from the aggregation, becomes a
            // plain Exception whose text is the resource format filled with the runtime type name,
            // this method's name and the original message; the original exception object is not
            // attached.
            throw new Exception(string.Format(Resources.ErrorReturningModuleConfiguration, GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex.Message));
        }
    }

    /// <summary>
    /// Vrací povolené konfigurace
    /// </summary>
    /// <returns>Seznam povolených konfigurací - showroomu, tisku atp</returns>
    public List<PublishingModuleConfiguration> GetEnabledBaseEntityConfigs()
    {
        try
        {
            // Filters a freshly built aggregate across all module types, so the result reflects
            // the lists at the moment of the call and later AddConfig calls do not change it.
            return AllPublishingModuleConfigurations.Where(c => c.Enable).ToList();
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorReturningModuleConfiguration, GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex.Message));
        }
    }

    /// <summary>
    /// Přidá konfiguraci do seznamu konfigurací příslušného typu.
    /// </summary>
    /// <param name="config">Přidávaná konfigurace</param>
    internal void AddConfig(PublishingModuleConfiguration config)
    {
        try
        {
            // Routing uses config.PublishModuleType; a null config throws here and is reported
            // through the catch. There is no duplicate check, so adding the same instance twice
            // stores it twice.
            switch (config.PublishModuleType)
            {
                case PublishModuleTypes.AutoCadDwg:
                    AutoCadDwgs.Add(config);
                    break;

                case PublishModuleTypes.AutoCadPdf:
                    AutoCadPdfs.Add(config);
                    break;

                case PublishModuleTypes.AutoCadRaster:
                    AutoCadRasters.Add(config);
                    break;

                case PublishModuleTypes.InventorDrawingToAutoCad:
                    InventorDrawingToAutoCads.Add(config);
                    break;

                case PublishModuleTypes.InventorDxf:
                    InventorDxfs.Add(config);
                    break;

                case PublishModuleTypes.InventorPdf:
                    InventorPdfs.Add(config);
                    break;

                case PublishModuleTypes.InventorRaster:
                    InventorRasters.Add(config);
                    break;

                case PublishModuleTypes.InventorSat:
                    InventorSats.Add(config);
                    break;

                case PublishModuleTypes.InventorStep:
                    InventorSteps.Add(config);
                    break;

                case PublishModuleTypes.InventorGeo:
                    InventorGeos.Add(config);
                    break;
                case PublishModuleTypes.Inventor3dPdf:
                    Inventor3dPdfs.Add(config);
                    break;

                case PublishModuleTypes.InventorStl:
                    InventorStls.Add(config);
                    break;

                case PublishModuleTypes.InventorJt:
                    InventorJts.Add(config);
                    break;

                case PublishModuleTypes.InventorBom:
                    InventorBoms.Add(config);
                    break;

                case PublishModuleTypes.OfficePdf:
                    OfficePdfs.Add(config);
                    break;

                case PublishModuleTypes.Eplan:
                    Eplans.Add(config);
                    break;

                case PublishModuleTypes.CopyNativeFiles:
                    CopyNativeFiles.Add(config);
                    break;

                case PublishModuleTypes.UpdateVisualization:
                    UpdateVisualisations.Add(config);
                    break;

                case PublishModuleTypes.PublishingThumbnail:
                    PublishingThumbnails.Add(config);
                    break;
                // A module type with no case in this switch is ignored without error: nothing is
                // added and nothing is thrown.
                case PublishModuleTypes.PublishingVisualization:
                    PublishingVisualizations.Add(config);
                    break;
            }

        }
        catch (Exception ex)
        {
            // Failures surface as a plain Exception that carries only the original message text.
            throw new Exception(string.Format(Resources.ErrorAddingModuleConfiguration, GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex.Message));
        }
    }

    /// <summary>
    /// Odebrání konfigurace
    /// </summary>
    /// <param name="config">Odebíraná konfigurace</param>
    internal void RemoveConfig(PublishingModuleConfiguration config)
    {
        try
        {
            // The list is chosen from the configuration's current PublishModuleType, so if that
            // value changed after AddConfig, the instance is searched for in the wrong list and
            // stays where it was.
            switch (config.PublishModuleType)
            {
                case PublishModuleTypes.AutoCadDwg:
                    // List.Remove deletes only the first element equal to config and does nothing
                    // when there is no match; an instance added twice needs two calls.
                    AutoCadDwgs.Remove(config);
                    break;

                case PublishModuleTypes.AutoCadPdf:
                    AutoCadPdfs.Remove(config);
                    break;

                case PublishModuleTypes.AutoCadRaster:
                    AutoCadRasters.Remove(config);
                    break;

                case PublishModuleTypes.InventorDrawingToAutoCad:
                    InventorDrawingToAutoCads.Remove(config);
                    break;

                case PublishModuleTypes.InventorDxf:
                    InventorDxfs.Remove(config);
                    break;

                case PublishModuleTypes.InventorPdf:
                    InventorPdfs.Remove(config);
                    break;

                case PublishModuleTypes.InventorRaster:
                    InventorRasters.Remove(config);
                    break;

                case PublishModuleTypes.InventorSat:
                    InventorSats.Remove(config);
                    break;

                case PublishModuleTypes.InventorStep:
                    InventorSteps.Remove(config);
                    break;

                case PublishModuleTypes.InventorGeo:
                    InventorGeos.Remove(config);
                    break;

                case PublishModuleTypes.InventorStl:
                    InventorStls.Remove(config);
                    break;

                case PublishModuleTypes.InventorJt:
                    InventorJts.Remove(config);
                    break;

                case PublishModuleTypes.InventorBom:
                    InventorBoms.Remove(config);
                    break;

                case PublishModuleTypes.Inventor3dPdf:
                    Inventor3dPdfs.Remove(config);
                    break;

                case PublishModuleTypes.OfficePdf:
                    OfficePdfs.Remove(config);
                    break;

                case PublishModuleTypes.Eplan:
                    Eplans.Remove(config);
                    break;

                case PublishModuleTypes.CopyNativeFiles:
                    CopyNativeFiles.Remove(config);
                    break;

                case PublishModuleTypes.UpdateVisualization:
                    UpdateVisualisations.Remove(config);
                    break;

                case PublishModuleTypes.PublishingThumbnail:
                    PublishingThumbnails.Remove(config);
                    break;
                
                case PublishModuleTypes.PublishingVisualization:
                    PublishingVisualizations.Remove(config);
                    break;
            }

        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorAddingModuleConfiguration, GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex.Message));
        }
    }

    #endregion

    #region properties

    /// <summary>
    /// Poskutla téměř unikátní identifikátor daného typu, třeba to bude padat na různých strojích.
    /// </summary>
    public EntityClassIds EntityClassId { get; set; }

    /// <summary>
    /// Poskytuje guid uživatelského příkazu.
    /// </summary>
    public string Guid { get; set; }

    /// <summary>
    /// Poskytuje popis uživatelského příkazu.
    /// </summary>
    public PublishCommandConfiguration PublishCommandConfig { get; set; }

    /// <summary>
    /// Konfigurace publikování AutoCAD pdf
    /// </summary>
    public List<PublishingModuleConfiguration> AutoCadPdfs { get; set; }

    /// <summary>
    /// Konfigurace publikování AutoCAD dwg
    /// </summary>
    public List<PublishingModuleConfiguration> AutoCadDwgs { get; set; }

    /// <summary>
    /// Konfigurace publikování AutoCAD raster
    /// </summary>
    public List<PublishingModuleConfiguration> AutoCadRasters { get; set; }

    /// <summary>
    /// Konfigurace publikování Inventor pdf
    /// </summary>
    public List<PublishingModuleConfiguration> InventorPdfs { get; set; }

    /// <summary>
    /// Konfigurace publikování Inventor dxf
    /// </summary>
    public List<PublishingModuleConfiguration> InventorDxfs { get; set; }

    /// <summary>
    /// Konfigurace publikování Inventor step
    /// </summary>
    public List<PublishingModuleConfiguration> InventorSteps { get; set; }

    /// <summary>
    /// Konfigurace publikování Inventor sat
    /// </summary>
    public List<PublishingModuleConfiguration> InventorSats { get; set; }

    /// <summary>
    /// Konfigurace publikování Inventor raster
    /// </summary>
    public List<PublishingModuleConfiguration> InventorRasters { get; set; }

    /// <summary>
    /// Konfigurace publikování Inventor drawing to AutoCAD
    /// </summary>
    public List<PublishingModuleConfiguration> InventorDrawingToAutoCads { get; set; }

    /// <summary>
    /// Konfigurace publikování Inventor geometry file
    /// </summary>
    public List<PublishingModuleConfiguration> InventorGeos { get; set; }

    /// <summary>
    /// Konfigurace publikování Inventor 3d pdf
    /// </summary>
    public List<PublishingModuleConfiguration> Inventor3dPdfs { get; set; }

    /// <summary>
    /// Konfigurace publikování Inventor stl
    /// </summary>
    public List<PublishingModuleConfiguration> InventorStls { get; set; }

    /// <summary>
    /// Konfigurace publikování Inventor jt
    /// </summary>
    public List<PublishingModuleConfiguration> InventorJts { get; set; }

    /// <summary>
    /// Konfigurace publikování Inventor bom
    /// </summary>
    public List<PublishingModuleConfiguration> InventorBoms { get; set; }

    /// <summary>
    /// Konfigurace publikování Microsoft Office MS Office Word, MS Office Excel atp
    /// </summary>
    public List<PublishingModuleConfiguration> OfficePdfs { get; set; }

    /// <summary>
    /// Konfigurace publikování Eplan souborů
    /// </summary>
    public List<PublishingModuleConfiguration> Eplans { get; set; }

    /// <summary>
    /// Konfigurace publikování nativních souborů/kopírování souborů/entit
    /// Pozn.: Soubory z asociací budou nahrazeny daty skutečnými z trezoru.
    /// </summary>
    public List<PublishingModuleConfiguration> CopyNativeFiles { get; set; }

    /// <summary>
    /// Konfigurace verzování libovolných souborů
    /// </summary>     
    public List<PublishingModuleConfiguration> UpdateVisualisations { get; set; }

    /// <summary>
    /// Konfigurace plubikování libovolných souborů jako PublishedView
    /// </summary>
    public List<PublishingModuleConfiguration> PublishingVisualizations { get; set; }

    /// <summary>
    /// Konfigurace plubikování thumbnail libovolných souborů
    /// </summary>
    public List<PublishingModuleConfiguration> PublishingThumbnails { get; set; }

    /// <summary>
    /// Rebuilt by GetAllPublishingModuleConfigurations on every access, so reading it inside a loop
    /// repeats the full concatenation each time. Items added to or removed from the returned list
    /// are discarded; use AddConfig or the typed lists instead.
    /// </summary>
    public List<PublishingModuleConfiguration> AllPublishingModuleConfigurations
    {
        get
        {
            return GetAllPublishingModuleConfigurations();
        }
    }

    #endregion
}
