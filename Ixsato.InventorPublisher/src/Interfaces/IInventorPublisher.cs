namespace Ixsato.InventorPublisher.Interfaces
{
    /// <summary>
    /// Interface IInventorPublisher
    /// </summary>
    public interface IInventorPublisher
    {
        /// <summary>
        /// Publishings this instance.
        /// </summary>
        void Publishing();
    }
}
