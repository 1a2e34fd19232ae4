/*
 * Callback signature for listeners that take no arguments and return nothing.
 */
namespace UnionAssets.FLE {
	public delegate void EventHandlerFunction ();
}
