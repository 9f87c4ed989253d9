/*
 * Outcomes of inserting a vertex: successful, encroaching, violating, or duplicate.
 */
namespace TriangleNet
{
    internal enum InsertVertexResult
    {
        Successful,
        Encroaching,
        Violating,
        Duplicate
    }
}
