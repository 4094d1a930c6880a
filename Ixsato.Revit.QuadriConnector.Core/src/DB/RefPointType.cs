/*
 * Reference point choices whose display strings come from RefPointTypeRessources; no member has
 * value two.
 */
using Ixsato.Core.Attributes;

namespace Ixsato.Revit.QuadriConnector.Core.DB
{

    [EnumStringResources(typeof(RefPointTypeRessources))]
    public enum RefPointType
    {
        Origin = 0,
        BasePoint = 1,
        Topography = 3,
    }

}
