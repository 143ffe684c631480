// Stand-in for the FishNet networking package: the game names these namespaces only in `using`
// lines and uses none of their members, so each is empty.
namespace FishNet { }
namespace FishNet.Object { }
namespace FishNet.Object.Prediction { }
namespace FishNet.Object.Synchronizing { }
namespace FishNet.Managing { }
namespace FishNet.Connection { }
namespace FishNet.Transporting { }
namespace FishNet.Transporting.Tugboat { }
