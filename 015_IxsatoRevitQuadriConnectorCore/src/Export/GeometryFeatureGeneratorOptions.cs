using Autodesk.Revit.DB;
using Ixsato.Revit.QuadriConnector.Core.Mapper;

namespace Ixsato.Revit.QuadriConnector.Core.Export;

internal class GeometryFeatureGeneratorOptions
{
    #region Fields

    #endregion

    #region Properties

    public ElementId ViewId { get; set; }
    /// <summary>
    /// May be null; the generator then uses the identity.
    /// </summary>
    public Transform Transform { get; set; }

    #endregion

}
