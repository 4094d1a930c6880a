/*
 * Kinds of document; Other is pinned at 100, apart from the rest.
 */
namespace Ixsato.Revit.DB.Events
{
    public enum DocumentType
    {
        Project,
        Family,
        Template,
        IFC,
        BuildingComponent,
        Other = 100
    }
}
