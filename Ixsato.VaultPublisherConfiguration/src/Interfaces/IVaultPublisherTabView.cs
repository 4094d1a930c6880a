using Autodesk.Connectivity.Explorer.Extensibility;

namespace Ixsato.VaultPublisherConfiguration.Interfaces
{
    /// <summary>A detail tab of Vault Explorer showing the published files of the selection.</summary>
    public interface IVaultPublisherTabView
    {
        DetailPaneTab GetTabView { get; }

        PublisherConfigurationCore VPCCore { get; set; }

        void EntitySelectionChanged(object sender, SelectionChangedEventArgs e);
    }
}
