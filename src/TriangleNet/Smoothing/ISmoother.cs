/*
 * A smoother interface with a single parameterless Smooth call that does the work.
 */
namespace TriangleNet.Smoothing
{
    public interface ISmoother
    {
        void Smooth();
    }
}
