/*
 * Reads a named file into an InputGeometry.
 */
using TriangleNet.Geometry;

namespace TriangleNet.IO
{
    public interface IGeometryFormat
    {
        InputGeometry Read(string filename);
    }
}
