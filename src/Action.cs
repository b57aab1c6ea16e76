/*
 * Defines the action values None, Trim, Home and End, with None as the zero default.
 */
namespace zennono
{
	internal enum Action
	{
		None,
		Trim,
		Home,
		End
	}
}
