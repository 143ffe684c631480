// Stand-in for DOTween: named only in `using` lines, so it holds only an internal marker.
namespace DG.Tweening { internal static class StandIn { } }
