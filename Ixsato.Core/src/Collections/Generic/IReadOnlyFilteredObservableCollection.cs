/*
 * Read-only observable view whose condition can be re-applied on demand.
 */
namespace Ixsato.Core.Collections.Generic
{
    public interface IReadOnlyFilteredObservableCollection<TItem> : IReadOnlyObservableCollection<TItem>
    {
        void UpdateCondition();
    }
}
