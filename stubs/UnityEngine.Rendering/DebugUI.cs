// Stand-in for the render pipeline's UnityEngine.Rendering.DebugUI, which the game names only in a
// `using static`. Not Unity's code.
namespace UnityEngine.Rendering
{
    public class DebugUI { }
}
