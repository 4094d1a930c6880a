/*
 * Contract for an item to be notified with a parent value after its parent changes.
 */
namespace Ixsato.Core.Collections.Generic
{
    public interface IAfterParentItemChanged<in TParent>
    {
        void OnAfterParentChanged(TParent parent);
    }
}
