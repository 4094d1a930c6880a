/*
 * Wraps a Revit BasePoint for display, passing its name through both Name and NameShort.
 */
namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ExportWindow
{
    public class RefPointVM
    {
        private readonly Autodesk.Revit.DB.BasePoint basePoint;

        public Autodesk.Revit.DB.BasePoint BasePoint
        {
            get { return basePoint; }
        }

        public RefPointVM(Autodesk.Revit.DB.BasePoint basePoint)
        {
            this.basePoint = basePoint;
        }

        public string Name
        {
            get { return BasePoint.Name; }
        }

        public string NameShort
        {
            // NameShort returns the same full BasePoint.Name as Name.
            get { return BasePoint.Name; }
        }
    }
}
