/*
 * Flag values for swipe directions. Horizontal is Left|Right (1+2=3), Vertical is Up|Down
 * (4+16=20), and All combines all four (23).
 */
using System;

[Flags]
public enum TKSwipeDirection
{
	Left = 1,
	Right = 2,
	Up = 4,
	Down = 16,
	Horizontal = 3,
	Vertical = 20,
	All = 23
}
