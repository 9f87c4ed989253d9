/*
 * Names easing curve shapes, from a Step jump and Linear through Sine to polynomial powers up to
 * Quintic.
 */
namespace RadicalLibrary
{
    public enum EasingType
    {
        Step,
        Linear,
        Sine,
        Quadratic,
        Cubic,
        Quartic,
        Quintic
    }
}
