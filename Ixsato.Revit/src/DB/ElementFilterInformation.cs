using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    /// <summary>
    /// Serializable mirror of an element filter: keeps whether the filter is inverted, while each
    /// subclass keeps its own state and rebuilds the filter from it.
    /// </summary>
    public abstract class ElementFilterInformation<T> where T : ElementFilter
    {
        protected ElementFilterInformation(T elementFilter)
        {
            Inverted = elementFilter.Inverted;
        }

        public bool Inverted { get; set; }

        public abstract T ToElementFilter();
    }
}
