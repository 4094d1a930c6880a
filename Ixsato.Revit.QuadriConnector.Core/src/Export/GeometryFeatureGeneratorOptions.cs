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

    /// <summary>
    /// The geometry options the elements are read with: their finest geometry.
    /// </summary>
    public Options ConvertToOptions() => new Options { DetailLevel = ViewDetailLevel.Fine };

    #endregion

}
