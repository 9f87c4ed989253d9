namespace TriangleNet.IO
{
    /// <summary>
    /// Declares methods for reading and writing mesh representations.
    /// </summary>
    public interface IMeshFormat
    {
        /// <summary> Reads a mesh. </summary>
        /// <param name="filename">The name of the file to read.</param>
        /// <returns>The mesh instance.</returns>
        Mesh Import(string filename);

        /// <summary> Writes the specified mesh to a file. </summary>
        /// <param name="mesh">The mesh instance.</param>
        /// <param name="filename">The name of the file to write to.</param>
        void Write(Mesh mesh, string filename);
    }
}
