// Stand-in for the FishNet networking package: the game names these namespaces only in `using`
// lines and uses none of their members, so each holds only an internal marker (a namespace needs a type to exist).
namespace FishNet { internal static class StandIn { } }
namespace FishNet.Object { internal static class StandIn { } }
namespace FishNet.Object.Prediction { internal static class StandIn { } }
namespace FishNet.Object.Synchronizing { internal static class StandIn { } }
namespace FishNet.Managing { internal static class StandIn { } }
namespace FishNet.Connection { internal static class StandIn { } }
namespace FishNet.Transporting { internal static class StandIn { } }
namespace FishNet.Transporting.Tugboat { internal static class StandIn { } }
