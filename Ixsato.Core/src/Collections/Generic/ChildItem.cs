/*
 * Gives a child a Parent that anyone can read but only IChildItem can set.
 */
namespace Ixsato.Core.Collections.Generic
{
    [Serializable]
    public class ChildItem<TParent> : IChildItem<TParent>
    {
        public TParent Parent
            => ((IChildItem<TParent>)this).Parent;

        TParent IChildItem<TParent>.Parent { get; set; }
    }
}
