using Ixsato.VaultPublisherConfiguration.ConfigControls;
using Ixsato.VaultPublisherConfiguration.Enums;

/// <summary>
/// Package Types  ComboBox
/// </summary>
public class PackAndGoPackageTypesComboBox : EnumComboBox2<PackAndGoPackageTypes>
{
    /// <inheritdoc/>
    public PackAndGoPackageTypesComboBox() : base()
    {
    }
}
