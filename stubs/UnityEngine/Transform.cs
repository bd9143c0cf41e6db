// Stand-in for the Unity engine's Transform and RectTransform: the object hierarchy (parent, children, Find) and
// position, rotation and scale, local and world. A RectTransform's rect is its sizeDelta around its pivot
// (anchors are not kept; all objects here are UI objects, so every transform is a RectTransform).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform m_Parent;

        public Vector3 localPosition { get; set; } = Vector3.zero;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }

        /// <summary>With worldPositionStays (the default) the world position, rotation and scale are kept.
        /// A change of activeInHierarchy calls OnEnable/OnDisable, as in Unity.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            for (Transform t = p; t != null; t = t.m_Parent)
                if (t == this) { Debug.LogError("Cannot make " + name + " a child of itself"); return; }
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            SetParentQuiet(p);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                localScale = p == null ? scale : Divide(scale, p.lossyScale);
            }
            Messages.Refresh(gameObject);
        }

        internal void SetParentQuiet(Transform p)
        {
            if (m_Parent != null) m_Parent.children.Remove(this);
            m_Parent = p;
            if (p != null) p.children.Add(this);
        }

        /// <summary>Finds a child by a slash path ("a/b/c"), inactive children too; "" is this transform. On a
        /// placeholder a missing path is created as blank placeholder children.</summary>
        public Transform Find(string n)
        {
            if (n == null) throw new ArgumentNullException("n");
            string[] parts = n.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return this;
            Transform found = FindPath(parts, 0);
            // Unity's Find returns null for any path it cannot match. Here a placeholder object
            // instead builds the missing path and returns its last part, so a null check after
            // Find does not catch a bad path on a placeholder.
            if (found != null || !gameObject.placeholder) return found;
            Transform t = this;
            foreach (string part in parts)
            {
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.name == part) { next = c; break; }
                if (next == null)
                {
                    var go = new GameObject(part);
                    go.placeholder = true;
                    go.transform.SetParentQuiet(t);
                    next = go.transform;
                }
                t = next;
            }
            return t;
        }

        Transform FindPath(string[] parts, int i)
        {
            foreach (Transform c in children)
            {
                if (c.name != parts[i]) continue;
                Transform r = i == parts.Length - 1 ? c : c.FindPath(parts, i + 1);
                if (r != null) return r;
            }
            return null;
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, p);
            return m_Parent == null ? inParent : m_Parent.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            return Divide(Quaternion.Inverse(localRotation) * (inParent - localPosition), localScale);
        }

        /// <summary>Component-wise division; a zero scale gives 0 rather than infinity.</summary>
        static Vector3 Divide(Vector3 a, Vector3 s)
        {
            return new Vector3(s.x == 0 ? 0 : a.x / s.x, s.y == 0 ? 0 : a.y / s.y, s.z == 0 ? 0 : a.z / s.z);
        }

        internal virtual void CopyTo(Transform other)
        {
            other.localPosition = localPosition;
            other.localRotation = localRotation;
            other.localScale = localScale;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>The rectangle in local space: sizeDelta placed around the pivot.</summary>
        public Rect rect
        {
            // Unity adds the parent's size times the anchor spread to sizeDelta, so a stretched
            // rect there is larger than sizeDelta. Here the size is sizeDelta alone: for sizeDelta
            // (200, 50) and pivot (0.5, 0.5) this gives x -100, y -25, width 200, height 50.
            get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
        }

        internal override void CopyTo(Transform other)
        {
            base.CopyTo(other);
            var r = other as RectTransform;
            if (r == null) return;
            r.sizeDelta = sizeDelta;
            r.pivot = pivot;
        }
    }
}
