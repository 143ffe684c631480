// Stand-in for Coffee's UI extensions (UIParticle): named only in a `using` line, so it holds only an internal marker.
namespace Coffee.UIExtensions { internal static class StandIn { } }
