namespace Ixsato.VaultPublisherConfiguration.Interfaces
{
    /// <summary>A control that edits one naming item; GetValues is the edited item.</summary>
    public interface INamingExtension
    {
        object GetValues { get; }
    }
}
