/*
 * Selects one of three triangulation algorithms: Dwyer, Incremental or SweepLine.
 */
namespace TriangleNet
{
    public enum TriangulationAlgorithm
    {
        Dwyer,
        Incremental,
        SweepLine
    }
}
