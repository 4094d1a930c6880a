using System.Runtime.CompilerServices;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
/// Class InventorStlSpecificConfiguration.
/// </summary>
public class InventorStlSpecificConfiguration : BaseInventorSpecificConfiguration
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InventorStlSpecificConfiguration"/> class.
    /// </summary>
    public InventorStlSpecificConfiguration() : base(PublishModuleTypes.InventorStl)
    {
        // Binary STL in millimetres, one file per export, by default.
        OutputFileType = StlOutputFileType.BINARY;
        ExportUnits = StlExportUnits.MILLIMETER;
        ExportFileStructure = StlExportFileStructure.ONE_FILE;
        // Resolution defaults to BREP.
        Resolution = StlResolution.BREP;
        // The deviation, edge length and aspect ratio values below only matter when a custom
        // resolution is used.
        SurfaceDeviation = 60d;
        NormalDeviation = 14d;
        MaxEdgeLength = 100d;
        AspectRatio = 21.5d;
        // Mesh nodes stay fixed and colour is exported by default.
        AllowMoveMeshNode = false;
        ExportColor = true;
    }

    #endregion



    #region Properties

    /// <summary>
    /// Gets or sets the type of the output file.
    /// </summary>
    /// <value>The type of the output file.</value>
    public StlOutputFileType OutputFileType { get; set; }

    /// <summary>
    /// Gets or sets the export units.
    /// </summary>
    /// <value>The export units.</value>
    public StlExportUnits ExportUnits { get; set; }

    /// <summary>
    /// Gets or sets the export file structure.
    /// </summary>
    /// <value>The export file structure.</value>
    public StlExportFileStructure ExportFileStructure { get; set; }

    /// <summary>
    /// Gets or sets the resolution.
    /// </summary>
    /// <value>The resolution.</value>
    public StlResolution Resolution { get; set; }

    /// <summary>
    /// Gets or sets the surface deviation.
    /// </summary>
    /// <value>The surface deviation.</value>
    public double SurfaceDeviation { get; set; }

    /// <summary>
    /// Gets or sets the normal deviation.
    /// </summary>
    /// <value>The normal deviation.</value>
    public double NormalDeviation { get; set; }

    /// <summary>
    /// Gets or sets the maximum edge length.
    /// </summary>
    /// <value>The maximum edge length.</value>
    public double MaxEdgeLength { get; set; }

    /// <summary>
    /// Gets or sets the aspect ratio.
    /// </summary>
    /// <value>The aspect ratio.</value>
    public double AspectRatio { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [allow move mesh node].
    /// </summary>
    /// <value><c>true</c> if [allow move mesh node]; otherwise, <c>false</c>.</value>
    public bool AllowMoveMeshNode { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [export color].
    /// </summary>
    /// <value><c>true</c> if [export color]; otherwise, <c>false</c>.</value>
    public bool ExportColor { get; set; }

    #endregion
}
