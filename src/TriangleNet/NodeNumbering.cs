/*
 * Node numbering choices: None, Linear, or Cuthill-McKee reordering.
 */
namespace TriangleNet
{
    public enum NodeNumbering
    {
        None,
        Linear,
        CuthillMcKee
    }
}
