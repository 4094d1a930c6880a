/*
 * Contract for an item that exposes a readable and writable reference to its parent.
 */
namespace Ixsato.Core.Collections.Generic
{
    public interface IChildItem<TParent>
    {
        TParent Parent { get; set; }
    }
}
