// Stand-in for CodeStage Anti-Cheat Toolkit: named only in a `using` line (no obscured type is used), so it holds only an internal marker.
namespace CodeStage.AntiCheat.ObscuredTypes { internal static class StandIn { } }
