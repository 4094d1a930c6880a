namespace Ixsato.Revit.QuadriConnector.Core.DB
{
    /// <summary>
    /// Whether the elements of a category or workset are exported: none, those the filter keeps, or all.
    /// </summary>
    public enum ElementFilterType
    {
        No = 0,
        Yes = 1,
        All = 2,
    }
}
