// Stand-ins for UnityEngine namespaces the game names only in `using` lines; none of their members is used (each holds an internal marker, as a namespace needs a type).
namespace UnityEngine.Playables { internal static class StandIn { } }
namespace UnityEngine.RenderGraphModule { internal static class StandIn { } }
namespace UnityEngine.Serialization { internal static class StandIn { } }
namespace UnityEngine.SocialPlatforms.GameCenter { internal static class StandIn { } }
namespace UnityEngine.SocialPlatforms.Impl { internal static class StandIn { } }
