namespace Ixsato.PackAndGo
{
    /// <summary>
    /// How an entity came into the Pack and Go list, which decides how the search finds its files:
    /// entities with publications have their published files matched against the ticked module
    /// settings, source entities and attachments are packed as the vault files they are.
    /// </summary>
    public enum PackAndGoEntityTypes
    {
        Unknown = 0,
        /// <summary>An entity with publications, from the selection or added later.</summary>
        General,
        /// <summary>An entity without publications: its own vault file is packed.</summary>
        Source,
        /// <summary>An attachment of a listed entity: its own vault file is packed.</summary>
        Attachments,
        /// <summary>The name the gathering of the selection gives an entity with publications.</summary>
        PublishedAssociations = General,
        /// <summary>The name the gathering gives an entity without publications.</summary>
        FoundedAssociations = Source,
    }
}
