namespace Ixsato.VaultPublisherConfiguration;

/// <summary>
/// iProperties struct
/// </summary>
public struct EntityAttribute(EntityItem sourceEntityItem, string name, string value)
{
    /// <summary>
    /// Source VDF Entity item
    /// </summary>
    public EntityItem SourceEntityItem { get; set; } = sourceEntityItem;

    /// <summary>
    /// iProperty name
    /// </summary>
    public string Name { get; set; } = name;

    /// <summary>
    /// iProperty value
    /// </summary>
    public string Value { get; set; } = value;
}
