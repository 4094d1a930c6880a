using System;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Services;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Konfigurační třída pro modul Inventor DXF.
    /// </summary>
    public class InventorDxfConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Inventor DXF.
        /// </summary>
        public InventorDxfConfiguration()
        {
            // The module type is fixed here, so a configuration object always reports the kind of
            // module it was built as.
            PublishModuleType = PublishModuleTypes.InventorDxf;
            // Every new instance gets its own DXF settings object. A copy made by Clone does not
            // get its own; it shares this one.
            BaseSpecificConfig = new InventorDxfSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. The clone and the original point to the same
            // BaseSpecificConfig, so editing the DXF settings through a dialog copy changes the
            // original as well.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.dxf)
        /// </summary>
        public override string GetPublishingExtension => ".dxf";
    }

    /// <summary>
    /// Konfigurační třída pro modul Inventor Step.
    /// </summary>
    public class InventorStepConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Inventor Step.
        /// </summary>
        public InventorStepConfiguration()
        {
            // The module type is fixed, and the STEP settings are created fresh for each new
            // instance.
            PublishModuleType = PublishModuleTypes.InventorStep;
            BaseSpecificConfig = new InventorStepSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. The BaseSpecificConfig reference is shared with the
            // original, so only fields stored directly on this object are independent.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.stp)
        /// </summary>
        public override string GetPublishingExtension => ".stp";
    }

    /// <summary>
    /// Konfigurační třída pro modul Inventor SAT.
    /// </summary>
    public class InventorSatConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Inventor SAT.
        /// </summary>
        public InventorSatConfiguration()
        {
            // The module type is fixed, and the SAT settings start with sketches off and all part
            // and assembly kinds on.
            PublishModuleType = PublishModuleTypes.InventorSat;
            BaseSpecificConfig = new InventorSatSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. Changes to the shared SAT settings object show through in
            // both copies.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.sat)
        /// </summary>
        public override string GetPublishingExtension => ".sat";
    }

    /// <summary>
    /// Konfigurační třída pro modul Inventor Raster.
    /// </summary>
    public class InventorRasterConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Inventor Raster.
        /// </summary>
        public InventorRasterConfiguration()
        {
            // The raster settings chosen here decide the extension this module reports.
            PublishModuleType = PublishModuleTypes.InventorRaster;
            BaseSpecificConfig = new InventorRasterSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. The clone shares the raster settings object, including its
            // Resolution instance.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.bmp; .jpg; .gif; .png; .tiff)
        /// </summary>
        public override string GetPublishingExtension
        {
            get
            {
                // ".bmp" is used only when no specific settings are present. Otherwise the
                // extension follows the chosen raster format, which defaults to PNG. The cast
                // throws InvalidCastException if BaseSpecificConfig was replaced with another
                // settings type.
                return BaseSpecificConfig != null ? ((InventorRasterSpecificConfiguration)BaseSpecificConfig).GetRasterExtension : ".bmp";
            }
        }
    }

    /// <summary>
    /// Konfigurační třída pro modul Inventor Drawing To AutoCAD.
    /// </summary>
    public class InventorDrawingToAutoCadConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Inventor Drawing To AutoCAD.
        /// </summary>
        public InventorDrawingToAutoCadConfiguration()
        {
            // The specific settings start with a DWG target version, so GetPublishingExtension
            // returns ".dwg" until the target version is changed.
            PublishModuleType = PublishModuleTypes.InventorDrawingToAutoCad;
            BaseSpecificConfig = new InventorDrawingToAutoCadSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. The clone shares the Drawing To AutoCAD settings, including
            // the version and option objects.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.dwg; .dxf)
        /// </summary>
        public override string GetPublishingExtension
        {
            get
            {
                // ".dwg" is returned only when no settings are present. With settings present,
                // GetExtension decides, and it throws ArgumentOutOfRangeException when the target
                // version is NA or the version configuration is null. So this getter can throw as
                // well.
                return BaseSpecificConfig != null ? ((InventorDrawingToAutoCadSpecificConfiguration)BaseSpecificConfig).GetExtension : ".dwg";
            }
        }
    }

    /// <summary>
    /// Konfigurační třída pro modul Inventor Geo.
    /// </summary>
    public class InventorGeoConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Inventor Geo.
        /// </summary>
        public InventorGeoConfiguration()
        {
            // The module type is fixed, and the Geo settings are created fresh for each new
            // instance.
            PublishModuleType = PublishModuleTypes.InventorGeo;
            BaseSpecificConfig = new InventorGeoSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy, and the Geo settings object is shared with the original.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.geo)
        /// </summary>
        public override string GetPublishingExtension => ".geo";
    }

    /// <summary>
    /// Konfigurační třída pro modul Inventor Stl.
    /// </summary>
    public class InventorStlConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Inventor Stl.
        /// </summary>
        public InventorStlConfiguration()
        {
            // The module type is fixed, and the STL settings are created fresh for each new
            // instance.
            PublishModuleType = PublishModuleTypes.InventorStl;
            BaseSpecificConfig = new InventorStlSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy, and the STL settings object is shared with the original.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.stl)
        /// </summary>
        public override string GetPublishingExtension => ".stl";
    }

    /// <summary>
    /// Konfigurační třída pro modul Inventor Jt.
    /// </summary>
    public class InventorJtConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Inventor Jt.
        /// </summary>
        public InventorJtConfiguration()
        {
            // The module type is fixed, and the JT settings are created fresh for each new
            // instance.
            PublishModuleType = PublishModuleTypes.InventorJt;
            BaseSpecificConfig = new InventorJtSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy, and the JT settings object is shared with the original.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.jt)
        /// </summary>
        public override string GetPublishingExtension => ".jt";
    }

    /// <summary>
    /// Konfigurační třída pro modul Inventor BOM.
    /// </summary>
    public class InventorBomConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Inventor BOM.
        /// </summary>
        public InventorBomConfiguration()
        {
            // The BOM settings chosen here decide whether GetPublishingExtension reports a CSV or
            // a text extension.
            PublishModuleType = PublishModuleTypes.InventorBom;
            BaseSpecificConfig = new InventorBomSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy, and the BOM settings object is shared with the original.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.csv, .txt)
        /// </summary>
        public override string GetPublishingExtension
        {
            get
            {
                // ".csv" is used only when no specific settings are present. The cast throws
                // InvalidCastException if BaseSpecificConfig holds a different settings type.
                return BaseSpecificConfig != null ? ((InventorBomSpecificConfiguration)BaseSpecificConfig).GetBomExtension : ".csv";
            }
        }
    }

    /// <summary>
    /// Konfigurační třída pro modul Inventor 3D PDF.
    /// </summary>
    public class Inventor3dPdfConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Inventor 3D PDF.
        /// </summary>
        public Inventor3dPdfConfiguration()
        {
            // Unlike most modules, this constructor assigns no specific settings.
            // BaseSpecificConfig keeps whatever the base class gives it.
            PublishModuleType = PublishModuleTypes.Inventor3dPdf;
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy of the module configuration.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.pdf)
        /// </summary>
        public override string GetPublishingExtension => ".pdf";
    }

    /// <summary>
    /// Konfigurační třída pro modul Office PDF.
    /// </summary>
    public class OfficePdfConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Office PDF.
        /// </summary>
        public OfficePdfConfiguration()
        {
            // The module type is fixed. The extension is always ".pdf", whatever the Office PDF
            // settings hold.
            PublishModuleType = PublishModuleTypes.OfficePdf;
            BaseSpecificConfig = new OfficePdfSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy, and the Office PDF settings object is shared with the
            // original.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.pdf)
        /// </summary>
        public override string GetPublishingExtension => ".pdf";
    }

    /// <summary>
    /// Konfigurační třída pro modul Copy Native Files.
    /// </summary>
    public class CopyNativeFilesConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Copy Native Files.
        /// </summary>
        public CopyNativeFilesConfiguration()
        {
            // No specific settings are assigned, and the extension is empty, because native files
            // are copied without changing their type.
            PublishModuleType = PublishModuleTypes.CopyNativeFiles;
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy of the module configuration.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování
        /// </summary>
        public override string GetPublishingExtension => string.Empty;
    }

    /// <summary>
    /// Konfigurační třída pro modul Eplan P8.
    /// </summary>
    public class EplanConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Eplan P8.
        /// </summary>
        public EplanConfiguration()
        {
            // The Eplan settings chosen here decide whether the module reports ".pdf" or ".dxf".
            PublishModuleType = PublishModuleTypes.Eplan;
            BaseSpecificConfig = new EplanSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy, and the Eplan settings object is shared with the original.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.pdf; .dxf)
        /// </summary>
        public override string GetPublishingExtension
        {
            get
            {
                // ".pdf" is used only when no specific settings are present. The cast throws
                // InvalidCastException if BaseSpecificConfig holds a different settings type.
                return BaseSpecificConfig != null ? ((EplanSpecificConfiguration)BaseSpecificConfig).GetRasterExtension : ".pdf";
            }
        }
    }

    /// <summary>
    /// Konfigurační třída pro modul Update Visualization.
    /// </summary>
    public class UpdateVisualizationConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Update Visualization.
        /// </summary>
        public UpdateVisualizationConfiguration()
        {
            // The module type is fixed. The extension is always ".dwf", whatever the visualization
            // settings hold.
            PublishModuleType = PublishModuleTypes.UpdateVisualization;
            BaseSpecificConfig = new UpdateVisualizationSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy, and the visualization settings object is shared with the
            // original.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.dwf)
        /// </summary>
        public override string GetPublishingExtension => ".dwf";
    }

    /// <summary>
    /// Konfigurační třída pro modul Publishing Visualization.
    /// </summary>
    public class PublishingVisualizationConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// The field starts empty, so the first read of SetVisualizationExtensions replaces it with
        /// ".dwf".
        /// </summary>
        private string lvVisualizationExtensions = string.Empty;

        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Publishing Visualization.
        /// </summary>
        public PublishingVisualizationConfiguration()
        {
            // The module type is fixed. The extension comes from SetVisualizationExtensions, not
            // from the specific settings.
            PublishModuleType = PublishModuleTypes.PublishingVisualization;
            BaseSpecificConfig = new VisualizationSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy. The extension string is copied by reference, but strings are
            // immutable, so setting it on the clone does not affect the original.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (výchozí .dwf)
        /// </summary>
        public override string GetPublishingExtension => SetVisualizationExtensions;

        /// <summary>
        /// Vrací nebo nastavuje příponu vizualizace; pokud není zadána, použije se .dwf.
        /// </summary>
        public string SetVisualizationExtensions
        {
            get
            {
                // A null, empty or whitespace-only value counts as unset. For example, setting "
                // " and then reading the property gives ".dwf".
                if (string.IsNullOrWhiteSpace(lvVisualizationExtensions))
                {
                    // The getter writes the default back into the field, so a read changes stored
                    // state. After that, the field holds ".dwf" instead of the blank value.
                    lvVisualizationExtensions = ".dwf";
                }
                return lvVisualizationExtensions;
            }
            // The value is stored without validation. A blank value only becomes ".dwf" on the
            // next read.
            set { lvVisualizationExtensions = value; }
        }
    }

    /// <summary>
    /// Konfigurační třída pro modul Thumbnail.
    /// </summary>
    public class ThumbnailConfiguration : PublishingModuleConfiguration, ICloneable
    {
        /// <summary>
        /// Inicializuje novou instanci konfigurace modulu Thumbnail.
        /// </summary>
        public ThumbnailConfiguration()
        {
            // The thumbnail settings chosen here decide the extension this module reports.
            PublishModuleType = PublishModuleTypes.PublishingThumbnail;
            BaseSpecificConfig = new ThumbnailSpecificConfiguration();
        }

        /// <summary>
        /// Vytvoří povrchovou kopii konfigurace pro použití v dialogu.
        /// </summary>
        /// <returns>Kopie konfigurace.</returns>
        public object Clone()
        {
            // This is a shallow copy, and the thumbnail settings object is shared with the
            // original.
            return MemberwiseClone();
        }

        /// <summary>
        /// Vrací požadovanou příponu pro publikování (.bmp; .jpg; .gif; .png; .tiff)
        /// </summary>
        public override string GetPublishingExtension
        {
            get
            {
                // ".png" is used only when no specific settings are present. The cast throws
                // InvalidCastException if BaseSpecificConfig holds a different settings type.
                return BaseSpecificConfig != null ? ((ThumbnailSpecificConfiguration)BaseSpecificConfig).GetRasterExtension : ".png";
            }
        }
    }
}
