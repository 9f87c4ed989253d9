// Stand-in for the Poly2Tri library, which no package registry serves: only the types that the project's
// Triangulatable interface names. None of their members is called anywhere, so they are empty.
namespace Poly2Tri.Triangulation
{
    public class TriangulationPoint { }
    public class TriangulationContext { }
}

namespace Poly2Tri.Triangulation.Delaunay
{
    public class DelaunayTriangle { }
}
