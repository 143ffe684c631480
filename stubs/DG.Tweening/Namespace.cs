// Stand-in for DOTween: named only in `using` lines, so empty.
namespace DG.Tweening { }
