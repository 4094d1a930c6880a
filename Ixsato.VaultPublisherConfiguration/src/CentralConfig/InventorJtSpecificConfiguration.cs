using System.Runtime.CompilerServices;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
/// Class InventorJtSpecificConfiguration.
/// </summary>
public class InventorJtSpecificConfiguration : BaseInventorSpecificConfiguration
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InventorJtSpecificConfiguration"/> class.
    /// </summary>
    public InventorJtSpecificConfiguration() : base(PublishModuleTypes.InventorJt)
    {
        // No external configuration file is used by default, so ConfigurationFile stays null.
        UseConfigurationFile = false;
        ConfigurationFile = null;
        // Work planes, axes, points, sketches and manufacturing information are all included by
        // default.
        WorkPlanes = true;
        WorkAxes = true;
        WorkPoints = true;
        Sketches = true;
        ProductManufacturingInformation = true;
        // Output defaults to both BREP and facets; XT BREP is on and JT BREP is off for that mode.
        OutputFileType = JtOutputFileType.BREP_AND_FACETS;
        XTBrep = true;
        JTBrep = false;
        // Defaults to a single monolithic file.
        FileStructure = JtFileStructure.MONOLITHIC;
        // Defaults to JT version V_108 unless changed.
        Version = JtVersion.V_108;
    }

    #endregion



    #region Properties

    /// <summary>
    /// Gets or sets a value indicating whether [use configuration file].
    /// </summary>
    /// <value><c>true</c> if [use configuration file]; otherwise, <c>false</c>.</value>
    public bool UseConfigurationFile { get; set; }

    /// <summary>
    /// Gets or sets the configuration file.
    /// </summary>
    /// <value>The configuration file.</value>
    public string ConfigurationFile { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [work planes].
    /// </summary>
    /// <value><c>true</c> if [work planes]; otherwise, <c>false</c>.</value>
    public bool WorkPlanes { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [work axes].
    /// </summary>
    /// <value><c>true</c> if [work axes]; otherwise, <c>false</c>.</value>
    public bool WorkAxes { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [product manufacturing information].
    /// </summary>
    /// <value><c>true</c> if [product manufacturing information]; otherwise, <c>false</c>.</value>
    public bool ProductManufacturingInformation { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [work points].
    /// </summary>
    /// <value><c>true</c> if [work points]; otherwise, <c>false</c>.</value>
    public bool WorkPoints { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="InventorJtSpecificConfiguration" /> is sketches.
    /// </summary>
    /// <value><c>true</c> if sketches; otherwise, <c>false</c>.</value>
    public bool Sketches { get; set; }

    /// <summary>
    /// Gets or sets the type of the output file.
    /// </summary>
    /// <value>The type of the output file.</value>
    public JtOutputFileType OutputFileType { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is xt brep.
    /// </summary>
    /// <value><c>true</c> if this instance is xt brep; otherwise, <c>false</c>.</value>
    public bool XTBrep { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is jt brep.
    /// </summary>
    /// <value><c>true</c> if this instance is jt brep; otherwise, <c>false</c>.</value>
    public bool JTBrep { get; set; }

    /// <summary>
    /// Gets or sets the file structure.
    /// </summary>
    /// <value>The file structure.</value>
    public JtFileStructure FileStructure { get; set; }

    /// <summary>
    /// Gets or sets the version.
    /// </summary>
    /// <value>The version.</value>
    public JtVersion Version { get; set; }

    #endregion
}
