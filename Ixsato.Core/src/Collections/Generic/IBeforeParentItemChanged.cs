/*
 * Contract for an item to be notified with a parent value before its parent changes.
 */
namespace Ixsato.Core.Collections.Generic
{
    public interface IBeforeParentItemChanged<in TParent>
    {
        void OnBeforeParentChanged(TParent parent);
    }
}
