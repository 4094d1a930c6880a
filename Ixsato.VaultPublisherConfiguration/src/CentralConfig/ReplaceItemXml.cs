using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     Xml for ReplaceItem
/// </summary>
public class ReplaceItemXml
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="ReplaceItemXml" /> class.
    /// </summary>
    public ReplaceItemXml()
    {
        // Defaults to empty, not null, so the attributes are written out.
        OldValue = string.Empty;
        NewValue = string.Empty;
    }

    #endregion



    #region Properties

    /// <summary>
    ///     Gets or sets the old value.
    /// </summary>
    /// <value>
    ///     The old value.
    /// </value>
    [XmlAttribute("OldValue")]
    public string OldValue { get; set; }

    /// <summary>
    ///     Gets or sets the new value.
    /// </summary>
    /// <value>
    ///     The new value.
    /// </value>
    [XmlAttribute("NewValue")]
    public string NewValue { get; set; }

    #endregion
}
