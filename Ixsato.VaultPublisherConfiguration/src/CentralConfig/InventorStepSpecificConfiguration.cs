using System.Runtime.CompilerServices;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
/// Class InventorStepSpecificConfiguration.
/// </summary>
public class InventorStepSpecificConfiguration : BaseInventorSpecificConfiguration
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InventorStepSpecificConfiguration"/> class.
    /// </summary>
    public InventorStepSpecificConfiguration() : base(PublishModuleTypes.InventorStep)
    {
        // Every part and assembly kind starts enabled, so nothing is left out of STEP export by
        // default.
        EnableSheetMetalParts = true;
        EnableStandardAssemblies = true;
        EnableStandardParts = true;
        EnableWeldmentAssemblies = true;
        ApplicationProtocol = StepApplicationProtocol.AutomaticDesignDIS;
        // A tolerance of zero is the default value.
        Tolerance = 0M;
        IncludeSketches = true;
        // Author, organization, authorization and description default to empty rather than null,
        // so they can be written out without a null check.
        Author = string.Empty;
        Organization = string.Empty;
        Authorization = string.Empty;
        Description = string.Empty;
    }

    #endregion



    #region Properties

    /// <summary>
    /// Gets or sets a value indicating whether [enable standard parts].
    /// </summary>
    /// <value><c>true</c> if [enable standard parts]; otherwise, <c>false</c>.</value>
    public bool EnableStandardParts { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [enable sheet metal parts].
    /// </summary>
    /// <value><c>true</c> if [enable sheet metal parts]; otherwise, <c>false</c>.</value>
    public bool EnableSheetMetalParts { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [enable standard assemblies].
    /// </summary>
    /// <value><c>true</c> if [enable standard assemblies]; otherwise, <c>false</c>.</value>
    public bool EnableStandardAssemblies { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [enable weldment assemblies].
    /// </summary>
    /// <value><c>true</c> if [enable weldment assemblies]; otherwise, <c>false</c>.</value>
    public bool EnableWeldmentAssemblies { get; set; }

    /// <summary>
    /// Gets or sets the application protocol.
    /// </summary>
    /// <value>The application protocol.</value>
    public StepApplicationProtocol ApplicationProtocol { get; set; }

    /// <summary>
    /// Gets or sets the tolerance.
    /// </summary>
    /// <value>The tolerance.</value>
    public decimal Tolerance { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [include sketches].
    /// </summary>
    /// <value><c>true</c> if [include sketches]; otherwise, <c>false</c>.</value>
    public bool IncludeSketches { get; set; }

    /// <summary>
    /// Gets or sets the author.
    /// </summary>
    /// <value>The author.</value>
    public string Author { get; set; }

    /// <summary>
    /// Gets or sets the organization.
    /// </summary>
    /// <value>The organization.</value>
    public string Organization { get; set; }

    /// <summary>
    /// Gets or sets the authorization.
    /// </summary>
    /// <value>The authorization.</value>
    public string Authorization { get; set; }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    /// <value>The description.</value>
    public string Description { get; set; }

    #endregion
}
