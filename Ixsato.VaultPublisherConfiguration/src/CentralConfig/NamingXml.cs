using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     XmlRoot for Naming
/// </summary>
[XmlRoot("Naming")]
public class NamingXml
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="NamingXml" /> class.
    /// </summary>
    public NamingXml()
    {
        // Each rule is written as a repeated "Name" element directly under the root, with no
        // wrapping list element.
        Name = new List<NamingItemXml>();
        // Files without this element load as false.
        RenameBeforePublishing = false;
    }

    #endregion



    #region Properties

    /// <summary>
    ///     Gets or sets the naming collection.
    /// </summary>
    /// <value>
    ///     The name.
    /// </value>
    [XmlElement("Name")]
    public List<NamingItemXml> Name { get; set; }

    /// <summary>
    ///     Gets or sets a value indicating whether [rename before publishing].
    /// </summary>
    /// <value>
    ///     <c>true</c> if [rename before publishing]; otherwise, <c>false</c>.
    /// </value>
    [XmlElement("RenameBeforePublishing")]
    public bool RenameBeforePublishing { get; set; }

    #endregion
}
