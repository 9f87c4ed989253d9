/*
 * Three results of a direction search: within, collinear on the left, or collinear on the right.
 */
namespace TriangleNet
{
    internal enum FindDirectionResult
    {
        Within,
        Leftcollinear,
        Rightcollinear
    }
}
