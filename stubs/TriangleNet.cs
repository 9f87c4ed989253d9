// Stand-in for the TriangleNet library, which no package registry serves: only the types that the
// project's TriangleNet interface files name. None of their members is called anywhere, so they are empty.
namespace TriangleNet
{
    public class Mesh { }
}

namespace TriangleNet.Data
{
    public class Vertex { }
    public interface ITriangle { }
}

namespace TriangleNet.Geometry
{
    public class InputGeometry { }
    public class Point { }
}

namespace TriangleNet.Tools
{
    public class VoronoiRegion { }
}
