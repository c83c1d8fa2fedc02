// Stand-in for UnityEngine.Transform and RectTransform: the parent/child tree of game objects with local
// position/rotation/scale and the world values derived from the parents. Every game object here carries a
// RectTransform (Unity gives one to UI objects; the stand-in cannot tell UI objects from others).
// A RectTransform's anchored position is its local position (anchors are kept as values only).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// World pose is derived on every read by walking up the parent chain, since only local values
    /// are stored. SetParent re-homes an object: it can keep its world pose, it moves into the new
    /// parent's scene, and it runs Activate or Deactivate when its active-in-hierarchy state flips.
    /// </summary>
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Vector3 m_LocalPosition = Vector3.zero;
        Quaternion m_LocalRotation = Quaternion.identity;
        Vector3 m_LocalScale = Vector3.one;

        protected Transform() { }

        internal override Component CloneFor(GameObject owner)
        {
            var t = (Transform)base.CloneFor(owner);
            t.parentTransform = null;
            t.children = new List<Transform>();
            return t;
        }


        public Vector3 localPosition { get { return this.m_LocalPosition; } set { this.m_LocalPosition = value; } }
        public Quaternion localRotation { get { return this.m_LocalRotation; } set { this.m_LocalRotation = value; } }
        public Vector3 localScale { get { return this.m_LocalScale; } set { this.m_LocalScale = value; } }
        public Vector3 localEulerAngles { get { return this.m_LocalRotation.eulerAngles; } set { this.localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return this.parentTransform == null ? this.m_LocalPosition : this.parentTransform.TransformPoint(this.m_LocalPosition); }
            set { this.localPosition = this.parentTransform == null ? value : this.parentTransform.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return this.parentTransform == null ? this.m_LocalRotation : this.parentTransform.rotation * this.m_LocalRotation; }
            set { this.localRotation = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return this.rotation.eulerAngles; } set { this.rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get { return this.parentTransform == null ? this.m_LocalScale : Vector3.Scale(this.parentTransform.lossyScale, this.m_LocalScale); }
        }
        public Vector3 forward { get { return this.rotation * Vector3.forward; } set { this.rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return this.rotation * Vector3.right; } }
        public Vector3 up { get { return this.rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = this.m_LocalRotation * Vector3.Scale(this.m_LocalScale, p) + this.m_LocalPosition;
            return this.parentTransform == null ? v : this.parentTransform.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = this.parentTransform == null ? p : this.parentTransform.InverseTransformPoint(p);
            v = Quaternion.Inverse(this.m_LocalRotation) * (v - this.m_LocalPosition);
            return new Vector3(Div(v.x, this.m_LocalScale.x), Div(v.y, this.m_LocalScale.y), Div(v.z, this.m_LocalScale.z));
        }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public void Rotate(Vector3 eulers) { this.Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) this.localRotation = this.m_LocalRotation * q;
            else this.rotation = q * this.rotation;
        }
        public void Rotate(float xAngle, float yAngle, float zAngle) { this.Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { this.Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo); }
        public void Rotate(Vector3 axis, float angle) { this.Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self) this.localRotation = this.m_LocalRotation * q;
            else this.rotation = q * this.rotation;
        }
        public void LookAt(Transform target) { this.LookAt(target.position, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { this.LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) { this.LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - this.position;
            if (d != Vector3.zero) this.rotation = Quaternion.LookRotation(d, worldUp);
        }

        // ---- hierarchy ----
        public Transform parent { get { return this.parentTransform; } set { this.SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
        public int childCount { get { return this.children.Count; } }
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= this.children.Count) throw new UnityException("Transform child out of bounds");
            return this.children[index];
        }
        public IEnumerator GetEnumerator() { return this.children.ToArray().GetEnumerator(); }

        /// <summary>Child by name, or by path "a/b/c" below this transform (inactive children included).</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                if (part == "..") { t = t.parentTransform; if (t == null) return null; continue; }
                Transform next = null;
                foreach (Transform c in t.children) if (c.gameObject.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public void SetParent(Transform p) { this.SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == this.parentTransform) return;
            for (Transform t = p; t != null; t = t.parentTransform)
                if (t == this) { Debug.LogError("Cannot make a transform its own ancestor."); return; }
            bool before = this.gameObject.activeInHierarchy;
            Vector3 pos = this.position; Quaternion rot = this.rotation; Vector3 scale = this.lossyScale;
            this.SetParentQuiet(p);
            if (worldPositionStays)
            {
                this.position = pos;
                this.rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                this.localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (p != null && this.gameObject.sceneHandle != p.gameObject.sceneHandle) this.gameObject.SetScene(p.gameObject.sceneHandle);
            bool after = this.gameObject.activeInHierarchy;
            if (before && !after) this.gameObject.Deactivate();
            else if (!before && after) this.gameObject.Activate();
        }
        internal void SetParentQuiet(Transform p)
        {
            this.parentTransform?.children.Remove(this);
            this.parentTransform = p;
            p?.children.Add(this);
        }

        List<Transform> Siblings() { return this.parentTransform?.children; }
        public void SetSiblingIndex(int index)
        {
            List<Transform> s = this.Siblings();
            // A root transform keeps its sibling order in this stub, unlike Unity, which reorders
            // root objects among the roots of their scene.
            if (s == null) return;
            s.Remove(this);
            s.Insert(Mathf.Clamp(index, 0, s.Count), this);
        }
        public void SetAsLastSibling() { this.SetSiblingIndex(int.MaxValue); }
        static int RootIndex(Transform t)
        {
            int i = 0;
            foreach (GameObject g in GameObject.all)
            {
                if (g.transform.parentTransform != null || g.sceneHandle != t.gameObject.sceneHandle) continue;
                if (g.transform == t) return i;
                i++;
            }
            return 0;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            get { return this.localPosition; }
            set { this.localPosition = new Vector3(value.x, value.y, this.localPosition.z); }
        }
        public Vector3 anchoredPosition3D { get { return this.localPosition; } set { this.localPosition = value; } }
        public Rect rect
        {
            // The size here comes from sizeDelta alone, centred by the pivot. In Unity, sizeDelta
            // equals the size only when the anchors coincide; with stretched anchors, Unity's rect
            // also depends on the parent's size.
            get { Vector2 s = this.sizeDelta; return new Rect(-this.pivot.x * s.x, -this.pivot.y * s.y, s.x, s.y); }
        }
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }
}
