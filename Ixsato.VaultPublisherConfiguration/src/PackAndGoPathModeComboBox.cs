using Ixsato.FilePathBuilder;
using Ixsato.VaultPublisherConfiguration.ConfigControls;

/// <summary>
/// Path Mode ComboBox
/// </summary>
public class PackAndGoPathModeComboBox : EnumComboBox2<TargetStructure>
{
    /// <inheritdoc/>
    public PackAndGoPathModeComboBox() : base()
    {
    }
}
