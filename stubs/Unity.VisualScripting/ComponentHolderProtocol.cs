// Stand-in for Unity Visual Scripting: only its GameObject() extension is used. Not Unity's code.
namespace Unity.VisualScripting
{
    public static class ComponentHolderProtocol
    {
        /// <summary>The GameObject of a component, or the object itself.</summary>
        public static UnityEngine.GameObject GameObject(this UnityEngine.Object uo) =>
            uo as UnityEngine.GameObject ?? (uo as UnityEngine.Component)?.gameObject;
    }
}
