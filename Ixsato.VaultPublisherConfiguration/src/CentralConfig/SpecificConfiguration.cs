using System;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Services;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Konfigurační třída pro AutoCAD PDF publikování.
    /// </summary>
    public class AutoCadPdfSpecificConfiguration : BaseSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace pro AutoCAD PDF.
        /// </summary>
        public AutoCadPdfSpecificConfiguration() : base(PublishModuleTypes.AutoCadPdf)
        {
            // The default publishes all sheets. The page bounds below only matter when a range is
            // selected.
            PublishRange = AutoCadPublishRanges.All;
            // Both page bounds start at 1, so switching to a range without editing them publishes
            // only the first page.
            PublishFromPage = 1;
            PublishToPage = 1;
            SheetAsSeparateFile = false;
            // An empty style sheet name is the default, meaning no style sheet has been chosen
            // yet.
            StyleSheetName = string.Empty;
            PublishingApplication = AutoCadPublishingApplications.AutoCad;
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. Every member here is a value or a string, so the copy can be
            // edited on its own.
            return MemberwiseClone();
        }

        /// <summary>
        /// Určuje rozsah publikování AutoCAD výkresu (všechny listy / aktuální / rozsah).
        /// </summary>
        public AutoCadPublishRanges PublishRange { get; set; }

        /// <summary>
        /// Počáteční stránka rozsahu publikování.
        /// </summary>
        public int PublishFromPage { get; set; }

        /// <summary>
        /// Koncová stránka rozsahu publikování.
        /// </summary>
        public int PublishToPage { get; set; }

        /// <summary>
        /// Název stylu tisku.
        /// </summary>
        public string StyleSheetName { get; set; }

        /// <summary>
        /// Aplikace AutoCAD, jakou chcete použít pro PDF konverzi.
        /// </summary>
        public AutoCadPublishingApplications PublishingApplication { get; set; }

        /// <summary>The setting (environment variable) naming AutoCAD's folder on this machine, in place of the installed one.</summary>
        public const string AutoCadInstallPathVariable = "VPC_AUTOCAD_INSTALL_PATH";

        /// <summary>
        /// Cesta k instalačnímu adresáři AutoCADu v závislosti na PublishingApplication a VAULT verzi.
        /// </summary>
        public string AutoCadInstallPath
        {
            get
            {
                if (Environment.GetEnvironmentVariable(AutoCadInstallPathVariable) is { Length: > 0 } folder)
                {
                    return folder;
                }
                // Every application other than TrueViewCoreConsole resolves to the AutoCAD folder.
                // For example, with VaultVersion "2024", the path is "C:\Program
                // Files\Autodesk\AutoCAD 2024".
                if (PublishingApplication != AutoCadPublishingApplications.TrueViewCoreConsole)
                {
                    return "C:\\Program Files\\Autodesk\\AutoCAD " + PublisherConfigurationCore.VaultVersion;
                }
                // The TrueView path adds " - English". With VaultVersion "2024", it is "C:\Program
                // Files\Autodesk\DWG TrueView 2024 - English". The path is rebuilt on every read,
                // so it follows any later change to VaultVersion.
                return "C:\\Program Files\\Autodesk\\DWG TrueView " +
                       PublisherConfigurationCore.VaultVersion + " - English";
            }
        }
    }

    /// <summary>
    /// Konfigurační třída pro AutoCAD DWG publikování.
    /// </summary>
    public class AutoCadDwgSpecificConfiguration : BaseSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace pro AutoCAD DWG.
        /// </summary>
        public AutoCadDwgSpecificConfiguration() : base(PublishModuleTypes.AutoCadDwg)
        {
            // The defaults are the full AutoCAD application with a 2018 target version.
            PublishingApplication = AutoCadPublishingApplications.AutoCad;
            TargetAutoCadDwgVersion = AutoCadDwgSupportVersions.am2018;
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. Both members are enums, so the copy is independent.
            return MemberwiseClone();
        }

        /// <summary>
        /// Aplikace AutoCAD, jakou chcete použít pro DWG konverzi.
        /// </summary>
        public AutoCadPublishingApplications PublishingApplication { get; set; }

        /// <summary>
        /// Cílová verze AutoCAD DWG pro exportovaný soubor.
        /// </summary>
        public AutoCadDwgSupportVersions TargetAutoCadDwgVersion { get; set; }

        /// <summary>
        /// Cesta k instalačnímu adresáři AutoCADu v závislosti na PublishingApplication a VAULT verzi.
        /// </summary>
        public string AutoCadInstallPath
        {
            get
            {
                if (Environment.GetEnvironmentVariable(AutoCadPdfSpecificConfiguration.AutoCadInstallPathVariable) is { Length: > 0 } folder)
                {
                    return folder;
                }
                // This uses the same path rule as the PDF settings. Anything except
                // TrueViewCoreConsole points to the AutoCAD folder for VaultVersion.
                if (PublishingApplication != AutoCadPublishingApplications.TrueViewCoreConsole)
                {
                    return "C:\\Program Files\\Autodesk\\AutoCAD " + PublisherConfigurationCore.VaultVersion;
                }
                return "C:\\Program Files\\Autodesk\\DWG TrueView " +
                       PublisherConfigurationCore.VaultVersion + " - English";
            }
        }
    }

    /// <summary>
    /// Konfigurační třída pro Inventor PDF výkresové PDF konverze.
    /// </summary>
    public class InventorPdfSpecificConfiguration : BaseInventorSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace pro Inventor PDF.
        /// </summary>
        public InventorPdfSpecificConfiguration() : base(PublishModuleTypes.InventorPdf)
        {
            // The default publishes all sheets. The page bounds only matter when a range is
            // selected.
            PublishingRange = InventorDrawingPublishRanges.AllSheets;
            PublishFromPage = 1;
            PublishToPage = 1;
            BlackAndWhiteConversion = false;
            RemoveThickness = false;
            SheetAsSeparateFile = false;
            // The default vector resolution is 400. Nothing here limits the range, so any int is
            // accepted.
            VectorResolution = 400;
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. All members are values, so the copy is independent.
            return MemberwiseClone();
        }

        /// <summary>
        /// Určuje rozsah publikování výkresu (všechny listy / aktuální / rozsah).
        /// </summary>
        public InventorDrawingPublishRanges PublishingRange { get; set; }

        /// <summary>
        /// Počáteční stránka rozsahu publikování.
        /// </summary>
        public int PublishFromPage { get; set; }

        /// <summary>
        /// Koncová stránka rozsahu publikování.
        /// </summary>
        public int PublishToPage { get; set; }

        /// <summary>
        /// Určuje, zda se převede vše na černobílou podobu.
        /// </summary>
        public bool BlackAndWhiteConversion { get; set; }

        /// <summary>
        /// Určuje, zda se odstraní šířka vektorů.
        /// </summary>
        public bool RemoveThickness { get; set; }

        /// <summary>
        /// Rozlišení u vektorových objektů.
        /// </summary>
        public int VectorResolution { get; set; }
    }

    /// <summary>
    /// Konfigurační třída pro Inventor 3D PDF konverzi.
    /// </summary>
    public class Inventor3dPdfSpecificConfiguration : BaseInventorSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace pro Inventor 3D PDF.
        /// </summary>
        public Inventor3dPdfSpecificConfiguration() : base(PublishModuleTypes.Inventor3dPdf)
        {
            // The template name starts empty rather than null.
            TemplateFileName = string.Empty;
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. The only member is a string, so the copy is independent.
            return MemberwiseClone();
        }

        /// <summary>
        /// Název souboru šablony 3D PDF.
        /// </summary>
        public string TemplateFileName { get; set; }
    }

    /// <summary>
    /// Konfigurační třída pro Inventor DXF konverzi.
    /// </summary>
    public class InventorDxfSpecificConfiguration : BaseInventorSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace pro Inventor DXF.
        /// </summary>
        public InventorDxfSpecificConfiguration() : base(PublishModuleTypes.InventorDxf)
        {
            CreateFlatPattenAutomatically = false;
            // Options starts as the shared default text from ConfigurationUtils. Each instance
            // holds that string until it is replaced.
            Options = ConfigurationUtils.DxfDefaultPublishingSettings;
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. Both members are a value and a string, so the copy is
            // independent.
            return MemberwiseClone();
        }

        /// <summary>
        /// Určuje, zda se má rozvin automaticky vytvořit.
        /// </summary>
        public bool CreateFlatPattenAutomatically { get; set; }

        /// <summary>
        /// Nastavení pro export (text v Options.ini).
        /// </summary>
        public string Options { get; set; }
    }

    /// <summary>
    /// Konfigurační třída pro Inventor SAT konverzi.
    /// </summary>
    public class InventorSatSpecificConfiguration : BaseInventorSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace pro Inventor SAT.
        /// </summary>
        public InventorSatSpecificConfiguration() : base(PublishModuleTypes.InventorSat)
        {
            IncludeSketches = false;
            // All four part and assembly kinds are included by default. Only sketches are
            // excluded.
            EnableSheetMetalParts = true;
            EnableStandardAssemblies = true;
            EnableStandardParts = true;
            EnableWeldmentAssemblies = true;
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. All members are bools, so the copy is independent.
            return MemberwiseClone();
        }

        /// <summary>
        /// Povolení převzetí skic.
        /// </summary>
        public bool IncludeSketches { get; set; }

        /// <summary>
        /// Zahrnout standardní díly (.ipt).
        /// </summary>
        public bool EnableStandardParts { get; set; }

        /// <summary>
        /// Zahrnout plechové díly (.ipt).
        /// </summary>
        public bool EnableSheetMetalParts { get; set; }

        /// <summary>
        /// Zahrnout standardní sestavy (.iam).
        /// </summary>
        public bool EnableStandardAssemblies { get; set; }

        /// <summary>
        /// Zahrnout svařované sestavy (.iam).
        /// </summary>
        public bool EnableWeldmentAssemblies { get; set; }
    }

    /// <summary>
    /// Konfigurační třída pro Inventor Drawing To AutoCAD konverzi.
    /// </summary>
    public class InventorDrawingToAutoCadSpecificConfiguration : BaseInventorSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace pro Inventor Drawing To AutoCAD.
        /// </summary>
        public InventorDrawingToAutoCadSpecificConfiguration() : base(PublishModuleTypes.InventorDrawingToAutoCad)
        {
            // The default takes the output format from the AutoCAD version setting, not from the
            // Inventor option file.
            DwgDxfPublicationConfigMethods = DwgDxfPublicationConfigurationMethods.AutoCadDwgSupportVersion;
            SheetAsSeparateFile = true;
            AutoCadDwgDxfVersionConfig = new AutoCadDwgDxfVersionConfiguration();
            // The option configuration is created with an empty string argument.
            InventorDwgDxfOption = new InventorDwgDxfOptionConfiguration(string.Empty);
        }

        /// <summary>
        /// Vytvoří kopii konfigurace i s jejími vnořenými nastaveními pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // AutoCadDwgDxfVersionConfig and InventorDwgDxfOption are copied too, so dialog edits
            // to them stay in the copy.
            var clone = (InventorDrawingToAutoCadSpecificConfiguration)MemberwiseClone();
            clone.AutoCadDwgDxfVersionConfig = (AutoCadDwgDxfVersionConfiguration)AutoCadDwgDxfVersionConfig?.Clone();
            clone.InventorDwgDxfOption = (InventorDwgDxfOptionConfiguration)InventorDwgDxfOption?.Clone();
            return clone;
        }

        /// <summary>
        /// Určuje způsob, jak se určí výstup publikace.
        /// </summary>
        public DwgDxfPublicationConfigurationMethods DwgDxfPublicationConfigMethods { get; set; }

        /// <summary>
        /// Konfigurace výstupní verze AutoCAD.
        /// </summary>
        public AutoCadDwgDxfVersionConfiguration AutoCadDwgDxfVersionConfig { get; set; }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.dwg; .dxf).
        /// </summary>
        public string GetExtension
        {
            get
            {
                // A null version configuration makes the switch value null, which falls to the
                // default branch and throws.
                switch (AutoCadDwgDxfVersionConfig?.TargetAutoCadDwgVersion)
                {
                    // All am, R14 and ac targets write DWG. When a new enum member is added, it
                    // must be listed here or in the DXF group, or reading the extension throws.
                    case AutoCadDwgSupportVersions.am6:
                    case AutoCadDwgSupportVersions.am2004:
                    case AutoCadDwgSupportVersions.am2005:
                    case AutoCadDwgSupportVersions.am2006:
                    case AutoCadDwgSupportVersions.am2007:
                    case AutoCadDwgSupportVersions.am2008:
                    case AutoCadDwgSupportVersions.am2009:
                    case AutoCadDwgSupportVersions.am2010:
                    case AutoCadDwgSupportVersions.am2011:
                    case AutoCadDwgSupportVersions.am2012:
                    case AutoCadDwgSupportVersions.am2013:
                    case AutoCadDwgSupportVersions.am2014:
                    case AutoCadDwgSupportVersions.am2015:
                    case AutoCadDwgSupportVersions.am2016:
                    case AutoCadDwgSupportVersions.am2018:
                    case AutoCadDwgSupportVersions.am2021:
                    case AutoCadDwgSupportVersions.am2022:
                    case AutoCadDwgSupportVersions.am2023:
                    case AutoCadDwgSupportVersions.am2024:
                    case AutoCadDwgSupportVersions.am2025:
                    case AutoCadDwgSupportVersions.am2026:
                    case AutoCadDwgSupportVersions.am2027:
                    case AutoCadDwgSupportVersions.R14:
                    case AutoCadDwgSupportVersions.ac2000:
                    case AutoCadDwgSupportVersions.ac2004:
                    case AutoCadDwgSupportVersions.ac2007:
                    case AutoCadDwgSupportVersions.ac2010:
                    case AutoCadDwgSupportVersions.ac2013:
                    case AutoCadDwgSupportVersions.ac2018:
                        return ".dwg";

                    // Only the DXF_V_ targets produce ".dxf". For example, DXF_V_2013 gives
                    // ".dxf", while ac2013 gives ".dwg".
                    case AutoCadDwgSupportVersions.DXF_V_R12:
                    case AutoCadDwgSupportVersions.DXF_V_2000:
                    case AutoCadDwgSupportVersions.DXF_V_2004:
                    case AutoCadDwgSupportVersions.DXF_V_2007:
                    case AutoCadDwgSupportVersions.DXF_V_2010:
                    case AutoCadDwgSupportVersions.DXF_V_2013:
                    case AutoCadDwgSupportVersions.DXF_V_2018:
                        return ".dxf";

                    default:
                        // NA, a null configuration and any unlisted version end up here. For
                        // example, an NA target throws ArgumentOutOfRangeException instead of
                        // returning an extension.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Určuje, zda je cílová AutoCAD verze MECHANICAL.
        /// </summary>
        public bool IsAutoCadMechanical
        {
            get
            {
                // A null configuration gives null here and returns false, so this getter never
                // throws.
                switch (AutoCadDwgDxfVersionConfig?.TargetAutoCadDwgVersion)
                {
                    // Only the am targets count as Mechanical. For example, am2018 gives true,
                    // while ac2018 and DXF_V_2018 give false.
                    case AutoCadDwgSupportVersions.am6:
                    case AutoCadDwgSupportVersions.am2004:
                    case AutoCadDwgSupportVersions.am2005:
                    case AutoCadDwgSupportVersions.am2006:
                    case AutoCadDwgSupportVersions.am2007:
                    case AutoCadDwgSupportVersions.am2008:
                    case AutoCadDwgSupportVersions.am2009:
                    case AutoCadDwgSupportVersions.am2010:
                    case AutoCadDwgSupportVersions.am2011:
                    case AutoCadDwgSupportVersions.am2012:
                    case AutoCadDwgSupportVersions.am2013:
                    case AutoCadDwgSupportVersions.am2014:
                    case AutoCadDwgSupportVersions.am2015:
                    case AutoCadDwgSupportVersions.am2016:
                    case AutoCadDwgSupportVersions.am2018:
                    case AutoCadDwgSupportVersions.am2021:
                    case AutoCadDwgSupportVersions.am2022:
                    case AutoCadDwgSupportVersions.am2023:
                    case AutoCadDwgSupportVersions.am2024:
                    case AutoCadDwgSupportVersions.am2025:
                    case AutoCadDwgSupportVersions.am2026:
                    case AutoCadDwgSupportVersions.am2027:
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Verze DWG/DXF exportu (v textové podobě s ohledem na MECHANICAL).
        /// </summary>
        public string AutoCadDwgDxfVersion
        {
            get
            {
                // Different families share the same text. For example, ac2004, am2004 and
                // DXF_V_2004 all give "2004". Use IsAutoCadMechanical and GetExtension to tell
                // them apart.
                switch (AutoCadDwgDxfVersionConfig?.TargetAutoCadDwgVersion)
                {
                    // NA is the only case that breaks out of the switch, so it returns an empty
                    // string instead of throwing.
                    case AutoCadDwgSupportVersions.NA:
                        break;
                    case AutoCadDwgSupportVersions.R14:
                        return "R14";
                    case AutoCadDwgSupportVersions.ac2000:
                    case AutoCadDwgSupportVersions.DXF_V_2000:
                        return "2000";
                    case AutoCadDwgSupportVersions.am6:
                        return "6";
                    case AutoCadDwgSupportVersions.am2004:
                    case AutoCadDwgSupportVersions.ac2004:
                    case AutoCadDwgSupportVersions.DXF_V_2004:
                        return "2004";
                    case AutoCadDwgSupportVersions.am2005:
                        return "2005";
                    case AutoCadDwgSupportVersions.am2006:
                        return "2006";
                    case AutoCadDwgSupportVersions.am2007:
                    case AutoCadDwgSupportVersions.ac2007:
                    case AutoCadDwgSupportVersions.DXF_V_2007:
                        return "2007";
                    case AutoCadDwgSupportVersions.am2008:
                        return "2008";
                    case AutoCadDwgSupportVersions.am2009:
                        return "2009";
                    case AutoCadDwgSupportVersions.am2010:
                    case AutoCadDwgSupportVersions.ac2010:
                    case AutoCadDwgSupportVersions.DXF_V_2010:
                        return "2010";
                    case AutoCadDwgSupportVersions.am2011:
                        return "2011";
                    case AutoCadDwgSupportVersions.am2012:
                        return "2012";
                    case AutoCadDwgSupportVersions.am2013:
                    case AutoCadDwgSupportVersions.ac2013:
                    case AutoCadDwgSupportVersions.DXF_V_2013:
                        return "2013";
                    case AutoCadDwgSupportVersions.am2014:
                        return "2014";
                    case AutoCadDwgSupportVersions.am2015:
                        return "2015";
                    case AutoCadDwgSupportVersions.am2016:
                        return "2016";
                    case AutoCadDwgSupportVersions.am2018:
                    case AutoCadDwgSupportVersions.ac2018:
                    case AutoCadDwgSupportVersions.DXF_V_2018:
                        return "2018";
                    case AutoCadDwgSupportVersions.am2021:
                        return "2021";
                    case AutoCadDwgSupportVersions.am2022:
                        return "2022";
                    case AutoCadDwgSupportVersions.am2023:
                        return "2023";
                    case AutoCadDwgSupportVersions.am2024:
                        return "2024";
                    case AutoCadDwgSupportVersions.am2025:
                        return "2025";
                    case AutoCadDwgSupportVersions.am2026:
                        return "2026";
                    case AutoCadDwgSupportVersions.am2027:
                        return "2027";
                    case AutoCadDwgSupportVersions.DXF_V_R12:
                        return "R12";
                    // A null configuration or an unlisted version throws here. The same target
                    // behaves differently in GetExtension, where NA throws too.
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // This is reached only for NA.
                return string.Empty;
            }
        }

        /// <summary>
        /// Konfigurace povolených prvků pro převod (výstupní verze Inventor).
        /// </summary>
        public InventorDwgDxfOptionConfiguration InventorDwgDxfOption { get; set; }

        /// <summary>
        /// Cesta k souboru s nastavením exportu.
        /// </summary>
        public string OptionsFullFileName
        {
            get
            {
                // The file name is fixed. Every instance resolves to the same Options.ini in the
                // root temp folder, so concurrent exports share that one file.
                return System.IO.Path.Combine(FolderLibrary.GetRootTempFolder, "Options.ini");
            }
        }
    }

    /// <summary>
    /// Konfigurační třída pro Inventor raster publikování.
    /// </summary>
    public class InventorRasterSpecificConfiguration : BaseInventorSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace pro Inventor Raster.
        /// </summary>
        public InventorRasterSpecificConfiguration() : base(PublishModuleTypes.InventorRaster)
        {
            // PDF is the default method, and the drawing is the default source.
            RasterPublicationMethod = RasterPublicationMethods.PdfMethod;
            // The default resolution is 800 by 600. The object is shared between an instance and
            // its shallow clones.
            Resolution = new RasterResolutionItem(800, 600);
            PublishingRange = InventorDrawingPublishRanges.AllSheets;
            PublishFromPage = 1;
            PublishToPage = 1;
            RasterFormat = SupportedRasterFormats.PNG;
            // The JPEG quality default is 98. Nothing here limits the range.
            JepgQuality = 98;
            Offset = 0;
            EnableBlackAndWhiteConversion = false;
            RemoveThickness = false;
            VectorResolution = 400;
            // Sheets default to separate files, unlike the Inventor PDF default of false.
            SheetAsSeparateFile = true;
            SourceDocumentType = RasterSourceDocumentTypes.Drawing;
            NamesOfViews = string.Empty;
            // The Iso view is the fallback used when NamesOfViews stays empty.
            InventorViewType = InventorViewTypes.Iso;
            NamesOfLods = string.Empty;
            // The default LOD is published by default, and the LOD name list starts empty.
            UseDefaultLod = true;
            OnlyCurrentSheet = false;
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. Resolution is shared with the original, so changing its
            // contents through the clone changes the original as well.
            return MemberwiseClone();
        }

        /// <summary>
        /// Určuje, o jakou metodu se jedná.
        /// </summary>
        public RasterPublicationMethods RasterPublicationMethod { get; set; }

        /// <summary>
        /// Rozlišení rastru (pro metodu modelu).
        /// </summary>
        public RasterResolutionItem Resolution { get; set; }

        /// <summary>
        /// Určuje rozsah publikování výkresu (všechny listy / aktuální / rozsah).
        /// </summary>
        public InventorDrawingPublishRanges PublishingRange { get; set; }

        /// <summary>
        /// Určuje, do jakého formátu se RASTER převede.
        /// </summary>
        public SupportedRasterFormats RasterFormat { get; set; }

        /// <summary>
        /// Počáteční stránka rozsahu publikování.
        /// </summary>
        public int PublishFromPage { get; set; }

        /// <summary>
        /// Koncová stránka rozsahu publikování.
        /// </summary>
        public int PublishToPage { get; set; }

        /// <summary>
        /// Nastavení kvality JPEG výstupu.
        /// </summary>
        public int JepgQuality { get; set; }

        /// <summary>
        /// Velikost odsazení.
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// Původní hodnota převodu na černobílou podobu, ponechaná z důvodů kompatibility.
        /// </summary>
        [Obsolete("Změněno na bool 'EnableBlackAndWhiteConversion' - zde ponecháno z důvodů kompatibility.", false)]
        public BooleanValues BlackAndWhiteConversion { get; set; }

        /// <summary>
        /// Určuje, zda se převede vše na černobílou podobu.
        /// </summary>
        public bool EnableBlackAndWhiteConversion { get; set; }

        /// <summary>
        /// Vrací příponu rastru podle zvoleného formátu.
        /// </summary>
        public string GetRasterExtension
        {
            get
            {
                // The extension is a dot followed by the format's enum description. For example, a
                // description of "png" gives ".png". The result follows RasterFormat on every
                // read.
                return ($".{RasterFormat.GetDescription()}");
            }
        }

        /// <summary>
        /// Určuje, zda se odstraní šířka vektorů.
        /// </summary>
        public bool RemoveThickness { get; set; }

        /// <summary>
        /// Rozlišení u vektorových objektů.
        /// </summary>
        public int VectorResolution { get; set; }

        /// <summary>
        /// Určuje, zda se převádí výkresový list nebo jiný objekt typu část nebo sestava.
        /// </summary>
        public RasterSourceDocumentTypes SourceDocumentType { get; set; }

        /// <summary>
        /// Jména konfigurovaných drawing views pro export.
        /// </summary>
        public string NamesOfViews { get; set; }

        /// <summary>
        /// Výchozí pohled, využívá se pokud nebyl stanoven žádný pohled v NameOfViews.
        /// </summary>
        public InventorViewTypes InventorViewType { get; set; }

        /// <summary>
        /// Konfigurace Lods, které se mají exportovat.
        /// </summary>
        public string NamesOfLods { get; set; }

        /// <summary>
        /// Pokud je vybraný tento properti je Default Lod vždy publikován
        /// </summary>
        public bool UseDefaultLod { get; set; }
    }
}
