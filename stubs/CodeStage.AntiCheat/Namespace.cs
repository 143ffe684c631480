// Stand-in for CodeStage Anti-Cheat Toolkit: named only in a `using` line (no obscured type is used), so empty.
namespace CodeStage.AntiCheat.ObscuredTypes { }
