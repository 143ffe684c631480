// Stand-ins for UnityEngine namespaces the game names only in `using` lines; none of their members is used.
namespace UnityEngine.Playables { }
namespace UnityEngine.RenderGraphModule { }
namespace UnityEngine.Serialization { }
namespace UnityEngine.SocialPlatforms.GameCenter { }
namespace UnityEngine.SocialPlatforms.Impl { }
