/*
 * Defines a shape that can be triangulated. It exposes its input points and the Delaunay triangles
 * built for it, and reports which TriangulationMode applies. It prepares a context before
 * triangulation and takes result triangles one at a time, in bulk, or clears them all.
 */
using System.Collections.Generic;
using Poly2Tri.Triangulation.Delaunay;

namespace Poly2Tri.Triangulation
{
    public interface Triangulatable
    {
        IList<TriangulationPoint> Points { get; }
        IList<DelaunayTriangle> Triangles { get; }
        TriangulationMode TriangulationMode { get; }
        void PrepareTriangulation(TriangulationContext tcx);
        void AddTriangle(DelaunayTriangle t);
        void AddTriangles(IEnumerable<DelaunayTriangle> list);
        void ClearTriangles();
    }

    public enum TriangulationMode
    {
        Unconstrained,
        Constrained,
        Polygon
    }

}
