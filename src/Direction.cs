/*
 * Holds a two-way direction, with Forward as the zero default.
 */
namespace zennono
{
	internal enum Direction
	{
		Forward,
		Reverse
	}
}
