namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    using Ixsato.VaultPublisherConfiguration.Properties;

    /// <summary>
    ///  Class containing entity properties.
    /// </summary>
    internal class ParameterItem
    {
        /// <summary>
        ///  Initializes a new instance of <see cref="ParameterItem"/>.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="description">The description of the parameter.</param>
        /// <param name="exampleParamValue">An example value for the parameter.</param>
        public ParameterItem(string name, string description, string exampleParamValue = "")
        {
            Description = description;
            Name = name;
            ExampleParamValue = exampleParamValue;
        }

        /// <summary>
        /// Returns a string that represents the current item.
        /// </summary>
        /// <returns>Item description or the localized "parameter is not defined" text if no description exists.</returns>
        public override string ToString()
        {
            // A blank or whitespace description falls back to the localized text, so the tree
            // never shows an empty node.
            return !string.IsNullOrWhiteSpace(Description) ? Description : Resources.ParameterIsNotDefined;
        }

        /// <summary>
        /// Gets or sets the item description (will be displayed in the treeView).
        /// </summary>
        internal string Description { get; set; }

        /// <summary>
        /// Gets or sets the item name (will be displayed in the combo box).
        /// </summary>
        internal string Name { get; set; }

        /// <summary>
        /// Gets the display value.
        /// </summary>
        internal string DisplayValue => $@"[{Name}]";

        /// <summary>
        /// Gets or sets the example parameter value
        /// </summary>
        internal string ExampleParamValue { get; set; }
    }
}
