// Stand-in for UnityEngine's Transform and RectTransform: parent and children, local and world
// position, rotation and scale. Written for this project; not Unity's code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;
        [System.NonSerialized] internal Transform parentTransform;
        [System.NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value.normalized; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => parentTransform == null ? localPos : parentTransform.TransformPoint(localPos);
            set => localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentTransform == null ? localRot : parentTransform.rotation * localRot;
            set => localRot = parentTransform == null ? value.normalized : Quaternion.Inverse(parentTransform.rotation) * value.normalized;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl);
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = localPos + localRot * Vector3.Scale(localScl, p);
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
            var r = Quaternion.Inverse(localRot) * (q - localPos);
            return new Vector3(Div(r.x, localScl.x), Div(r.y, localScl.y), Div(r.z, localScl.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Transform parent { get => parentTransform; set => SetParent(value, true); }
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == this || p?.parentTransform == this) return;
            var pos = position; var rot = rotation; var scl = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScl = new Vector3(Div(scl.x, ps.x), Div(scl.y, ps.y), Div(scl.z, ps.z));
            }
            Engine.ParentChanged(gameObject, wasActive);
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// For a root transform this gives 0, and the two sibling moves below do nothing; Unity
        /// orders root objects within their scene and moves them there.
        /// </summary>
        public int GetSiblingIndex() => parentTransform?.children.IndexOf(this) ?? 0;
        public void SetAsLastSibling() { if (parentTransform == null) return; parentTransform.children.Remove(this); parentTransform.children.Add(this); }
        public void SetAsFirstSibling() { if (parentTransform == null) return; parentTransform.children.Remove(this); parentTransform.children.Insert(0, this); }
        /// <summary>A direct child by name, or a path of names separated by '/'.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part && !c.destroyed);
                if (t == null) return null;
            }
            return t;
        }
        public void Translate(Vector3 v) => position += v;
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        /// <summary>Position of the pivot relative to the anchors (the stand-in keeps it as the local x and y).</summary>
        public Vector2 anchoredPosition { get => localPos; set => localPos = new Vector3(value.x, value.y, localPos.z); }
        /// <summary>
        /// Anchors are ignored, so the size is always sizeDelta; in Unity the size also adds the
        /// parent's size times the anchors' spread.
        /// </summary>
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
    }

    /// <summary>Screen to rectangle conversion for the stand-in's flat UI: screen points are in the canvas's world units.</summary>
    public sealed class RectTransformUtility
    {
        /// <summary>
        /// cam is ignored and the answer is always true; Unity casts a ray from cam and returns
        /// false when the ray misses the rectangle's plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }
    }
}
