// Stand-in for Spine's Unity runtime: named only in a `using` line, so it holds only an internal marker.
namespace Spine.Unity { internal static class StandIn { } }
