// Stand-in for UnionAssets' CEvent: an empty class, so that the event-dispatcher interface in
// src/UnionAssets compiles. Nothing dispatches events.
namespace UnionAssets.FLE
{
	public class CEvent { }
}
