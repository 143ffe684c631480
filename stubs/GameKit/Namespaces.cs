// Stand-in for FishNet's GameKit utilities: named only in `using` lines, so empty.
namespace GameKit.Dependencies.Utilities { }
namespace GameKit.Utilities.Types { }
