/*
 * Where a location query lands: in a triangle, on an edge, on a vertex, or outside.
 */
namespace TriangleNet
{
    internal enum LocateResult
    {
        InTriangle,
        OnEdge,
        OnVertex,
        Outside
    }
}
