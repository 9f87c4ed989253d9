namespace TriangleNet.Algorithm
{
    /// <summary>
    /// Interface for triangulation algorithms.
    /// </summary>
    public interface ITriangulator
    {
        /// <summary> Triangulates the specified mesh. </summary>
        /// <param name="mesh">The mesh.</param>
        /// <returns>The number of triangles created.</returns>
        int Triangulate(Mesh mesh);
    }
}
