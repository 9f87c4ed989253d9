/*
 * Describes a segment: its two endpoint indices P0 and P1, a boundary marker, and lookup by index
 * of its vertices and triangles.
 */
using TriangleNet.Data;

namespace TriangleNet.Geometry
{
    public interface ISegment
    {
        Vertex GetVertex(int index);
        int P0 { get; }
        int P1 { get; }
        int Boundary { get; }
        ITriangle GetTriangle(int index);
    }
}
