// Stand-in for UnityEngine's assets and rendering side (Sprite, Material, Shader, textures,
// Renderer, SpriteRenderer, SpriteMask, Camera, Canvas, Graphics, ParticleSystem, Resources):
// written for this project; not Unity's code. Nothing is drawn: the renderer records what it
// would do. Missing art is a blank placeholder named after its path.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }
    public sealed class Sprite : Object { }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader, even for an unknown name; Unity's Shader.Find returns null
        /// when no shader has that name.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Shader shader { get; set; }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name;
            foreach (var f in source.floats) floats[f.Key] = f.Value;
            foreach (var c in source.colors) colors[c.Key] = c.Value;
        }
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var v) ? v : Color.clear;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
        [NonSerialized] Material instance;
        /// <summary>This renderer's own copy of its material, made on first use, as the engine does.</summary>
        public Material material
        {
            get
            {
                if (instance == null && sharedMaterial != null) instance = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
                return instance;
            }
            set { sharedMaterial = value; instance = value; }
        }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }

    public sealed class SpriteMask : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public sealed class Camera : Behaviour
    {
        public static Camera current { get; internal set; }
        public static Camera main
        {
            get
            {
                var cams = Engine.FindAll<Camera>().Where(c => c.enabled).ToList();
                // Falls back to any enabled camera when none is tagged MainCamera; Unity's
                // Camera.main returns null then.
                return cams.FirstOrDefault(c => c.gameObject.tag == "MainCamera") ?? cams.FirstOrDefault();
            }
        }
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; } = true;
        /// <summary>
        /// Fixed sizes here; Unity reports the actual size of the screen or render target.
        /// </summary>
        public int pixelWidth => 1920;
        public int pixelHeight => 1080;
        /// <summary>Screen pixels (origin bottom-left) to world units of this orthographic camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // Camera rotation and orthographic = false are ignored and p.z comes back unchanged;
            // Unity treats p.z as a distance in front of the camera.
            float unit = orthographicSize / (pixelHeight / 2f);
            var c = transform.position;
            return new Vector3(c.x + (p.x - pixelWidth / 2f) * unit, c.y + (p.y - pixelHeight / 2f) * unit, p.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    /// <summary>Records each Blit (source, destination, material) instead of drawing.</summary>
    public class Graphics
    {
        internal static readonly List<(int frame, Texture source, RenderTexture dest, Material mat)> blits = new List<(int, Texture, RenderTexture, Material)>();
        public static void Blit(Texture source, RenderTexture dest) => Blit(source, dest, null);
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            blits.Add((Time.frameCount, source, dest, mat));
            if (blits.Count > 1000) blits.RemoveRange(0, 500);
        }
    }

    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool useAutoRandomSeed { get; set; } = true;
        public uint randomSeed { get; set; }
        /// <summary>
        /// Stays at zero, since nothing is emitted here, unlike Unity.
        /// </summary>
        public int particleCount { get; private set; }
        public void Play() { isPlaying = true; if (useAutoRandomSeed) randomSeed = (uint)Random.Range(0, int.MaxValue); }
        /// <summary>
        /// withChildren is ignored.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            isPlaying = false;
            if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) particleCount = 0;
        }
    }

    /// <summary>Assets the host registered under a path; any other path gives a blank placeholder of the
    /// asked type named after the path (the same one each time).</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();

        /// <summary>Untyped: the first asset registered under the path, whatever its type.</summary>
        public static Object Load(string path) =>
            assets.TryGetValue(path, out var list) && list.Count > 0 ? list[0] : Load(path, typeof(GameObject));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        static Object Load(string path, Type type)
        {
            if (assets.TryGetValue(path, out var list))
            {
                var found = list.FirstOrDefault(a => type.IsInstanceOfType(a) && !a.destroyed);
                if (found != null) return found;
            }
            // Unity's Resources.Load returns null for a path with no asset.
            var blank = Blank(path, type);
            Register(path, blank);
            return blank;
        }

        internal static void Register(string path, Object asset)
        {
            if (!assets.TryGetValue(path, out var list)) assets[path] = list = new List<Object>();
            list.Add(asset);
        }

        internal static Object Blank(string name, Type type)
        {
            Object blank;
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                Engine.buildingAssets++;
                try { blank = new GameObject(name); }
                finally { Engine.buildingAssets--; }
            }
            else if (type == typeof(AudioClip)) blank = AudioClip.Create(name, 44100, 1, 44100, false);
            else if (type == typeof(Material)) blank = new Material(Shader.Find("Blank"));
            else blank = (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }
    }
}
