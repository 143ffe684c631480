// Stand-in for FishNet's GameKit utilities: named only in `using` lines, so it holds only an internal marker.
namespace GameKit.Dependencies.Utilities { internal static class StandIn { } }
namespace GameKit.Utilities.Types { internal static class StandIn { } }
