/*
 * Five vertex categories, from input and segment vertices to free, dead and undead ones.
 */
namespace TriangleNet
{
    public enum VertexType
    {
        InputVertex,
        SegmentVertex,
        FreeVertex,
        DeadVertex,
        UndeadVertex
    }
}
