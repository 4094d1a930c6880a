/*
 * Kinds of document, each with an explicit number; Other stands apart at 100.
 */
namespace Ixsato.Revit.DB.Events
{
    public enum DocumentType
    {
            Project = 0,
            Family = 1,
            Template = 2,
            IFC = 3,
            BuildingComponent = 4,
            Other = 100
    }
}
