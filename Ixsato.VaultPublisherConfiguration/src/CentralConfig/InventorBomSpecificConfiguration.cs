using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.PropertiesSelector;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
/// Class InventorBomSpecificConfiguration.
/// </summary>
public class InventorBomSpecificConfiguration : BaseInventorSpecificConfiguration
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InventorBomSpecificConfiguration"/> class.
    /// </summary>
    public InventorBomSpecificConfiguration() : base(PublishModuleTypes.InventorBom)
    {
        // CSV output goes with the "csv" extension set below; change both together or the file
        // name won't match its content.
        OutputFileType = BomOutputFileType.CSV;
        ViewToExport = BomViewToExport.STRUCTURED;
        // Starts empty, not null, so callers can add columns without a null check.
        BomColumns = new List<InventorPropertyInfo>();
        ExportVirtualComponents = false;
        // Only the first level of the structured view is exported by default.
        StructuredViewLevel = BomStructuredViewLevel.StructuredViewFirstLevelOnly;
        // Defaults to a dot as the item delimiter.
        ItemDelimiter = ".";
        // Holds the extension without a leading dot.
        GetBomExtension = "csv";
    }

    #endregion



    #region Properties

    /// <summary>
    /// Gets or sets the view to export.
    /// </summary>
    /// <value>The view to export.</value>
    public BomViewToExport ViewToExport { get; set; }

    /// <summary>
    /// Gets or sets the type of the output file.
    /// </summary>
    /// <value>The type of the output file.</value>
    public BomOutputFileType OutputFileType { get; set; }

    /// <summary>
    /// Gets or sets the bom columns.
    /// </summary>
    /// <value>The bom columns.</value>
    public List<InventorPropertyInfo> BomColumns { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [export virtual components].
    /// </summary>
    /// <value><c>true</c> if [export virtual components]; otherwise, <c>false</c>.</value>
    public bool ExportVirtualComponents { get; set; }

    /// <summary>
    /// Gets or sets the structured view level.
    /// </summary>
    /// <value>The structured view level.</value>
    public BomStructuredViewLevel StructuredViewLevel { get; set; }

    /// <summary>
    /// Gets or sets the item delimiter.
    /// </summary>
    /// <value>The item delimiter.</value>
    public string ItemDelimiter { get; set; }

    /// <summary>
    /// Gets or sets the get bom extension.
    /// </summary>
    /// <value>The get bom extension.</value>
    public string GetBomExtension { get; set; }

    #endregion
}
