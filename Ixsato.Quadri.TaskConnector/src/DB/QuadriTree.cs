/*
 * Generic parent-with-children node. The constructor copies the children into a list and exposes
 * it read-only, so later changes to the source sequence do not show through.
 */
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Quadri.TaskConnector.DB {
    public abstract class QuadriTree<TParent, TChild> {
        protected QuadriTree(TParent parent, IEnumerable<TChild> children) {
            Parent = parent;
            // Enumerates the children once, eagerly; a null sequence makes ToList throw
            // ArgumentNullException.
            Children = children.ToList().AsReadOnly();
        }

        public IReadOnlyCollection<TChild> Children { get; }
        public TParent Parent { get; }
    }
}
