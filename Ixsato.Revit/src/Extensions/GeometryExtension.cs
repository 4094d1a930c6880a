/*
 * Walks Revit geometry trees to collect edges, faces or solids. Each public method switches on the
 * object's runtime type. Element containers and instances recurse through the helpers, solids and
 * faces expand into their parts, and an object of the wanted type is yielded itself. Any other
 * kind yields nothing. Results stream lazily, so geometry is read only as the caller enumerates.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Extensions;

public static class GeometryExtension
{
    public static IEnumerable<Edge> GetEdges(this GeometryObject geometryObject)
    {
        // Here ge, gi, s and f have their static types, so these calls bind to the internal typed
        // overloads rather than recursing back into this method.
        switch (geometryObject)
        {
            case GeometryElement ge:
                foreach (var edge in GetEdges(ge))
                    yield return edge;
                break;
            case GeometryInstance gi:
                foreach (var edge in GetEdges(gi))
                    yield return edge;
                break;
            case Solid s:
                foreach (var edge in GetEdges(s))
                    yield return edge;
                break;
            // A face contributes the edges of every one of its edge loops.
            case Face f:
                foreach (var edge in GetEdges(f))
                    yield return edge;
                break;
            case Edge e:
                yield return e;
                break;
        }
    }

    public static IEnumerable<Face> GetFaces(this GeometryObject geometryObject)
    {
        switch (geometryObject)
        {
            case GeometryElement ge:
                foreach (var face in GetFaces(ge))
                    yield return face;
                break;
            case GeometryInstance gi:
                foreach (var face in GetFaces(gi))
                    yield return face;
                break;
            case Solid s:
                foreach (var face in GetFaces(s))
                    yield return face;
                break;
            case Face f:
                yield return f;
                break;
        }
    }
    
    public static IEnumerable<Solid> GetSolids(this GeometryObject geometryObject)
    {
        switch (geometryObject)
        {
            case GeometryElement ge:
                foreach (var solid in GetSolids(ge))
                    yield return solid;
                break;
            case GeometryInstance gi:
                foreach (var solid in GetSolids(gi))
                    yield return solid;
                break;
            case Solid s:
                yield return s;
                break;
        }
    }

    /// <summary>
    /// Returns false with a null box for a solid with no faces, such as an empty solid; otherwise
    /// returns the solid's own bounding box.
    /// </summary>
    public static bool TryGetBoundingBox(this Solid solid, out BoundingBoxXYZ boundingBoxXYZ)
    {
        boundingBoxXYZ = null!;
        if (!solid.Faces.Cast<Face>().Any())
            return false;
        boundingBoxXYZ = solid.GetBoundingBox();
        return true;
    }
    
    #region Helper methods

    internal static IEnumerable<Edge> GetEdges(GeometryElement ge)
    {
        foreach (GeometryObject go in ge)
            foreach (Edge edge in GetEdges(go))
                yield return edge;
    }

    /// <summary>
    /// Instance geometry is the symbol geometry placed by the instance's transform. Its edges are
    /// gathered through the public dispatcher, which also handles nested instances.
    /// </summary>
    internal static IEnumerable<Edge> GetEdges(GeometryInstance gi)
    {
        foreach (Edge edge in gi.GetInstanceGeometry().GetEdges())
            yield return edge;
    }

    /// <summary>
    /// Uses the solid's own edge list, so an edge shared by two faces appears once, unlike
    /// gathering the edges face by face.
    /// </summary>
    internal static IEnumerable<Edge> GetEdges(Solid s)
    {
        return s.Edges.Cast<Edge>();
    }

    internal static IEnumerable<Edge> GetEdges(Face f)
    {
        return f.EdgeLoops.Cast<EdgeArray>().SelectMany(ea => ea.Cast<Edge>());
    }
    
    internal static IEnumerable<Face> GetFaces(GeometryElement ge)
    {
        foreach (GeometryObject go in ge)
            foreach (Face face in GetFaces(go))
                yield return face;
    }

    internal static IEnumerable<Face> GetFaces(GeometryInstance gi)
    {
        foreach (Face face in gi.GetInstanceGeometry().GetFaces())
            yield return face;
    }

    internal static IEnumerable<Face> GetFaces(Solid s)
    {
        return s.Faces.Cast<Face>();
    }

    /// <summary>
    /// Recurses through each child, so solids inside nested instances are reached as well.
    /// </summary>
    internal static IEnumerable<Solid> GetSolids(GeometryElement ge)
    {
        foreach (GeometryObject go in ge)
            foreach (Solid solid in GetSolids(go))
                yield return solid;
    }

    internal static IEnumerable<Solid> GetSolids(GeometryInstance gi)
    {
        foreach (Solid solid in GetSolids(gi.GetInstanceGeometry()))
            yield return solid;
    }

    #endregion
}
