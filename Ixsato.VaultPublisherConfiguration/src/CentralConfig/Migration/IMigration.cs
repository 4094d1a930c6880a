namespace Ixsato.VaultPublisherConfiguration.CentralConfig.Migration
{
    /// <summary>A step that brings an older central configuration up to date; applied once, recorded by name.</summary>
    public interface IMigration
    {
        string Name { get; }

        void Migration();
    }
}
