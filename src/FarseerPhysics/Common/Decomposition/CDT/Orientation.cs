/*
 * Gives one value for each of three orientation cases: CW, CCW and Collinear.
 */
namespace FarseerPhysics.Common.Decomposition.CDT
{
	public enum Orientation
	{
		CW,
		CCW,
		Collinear
	}
}
