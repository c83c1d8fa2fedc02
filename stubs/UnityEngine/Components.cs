// Stand-in for Unity's built-in components that only hold state here (nothing is drawn, lit, simulated or hit):
// Renderer, SpriteRenderer, LineRenderer, Camera (Camera.main), Light, ParticleSystem (plays for its duration),
// Canvas, CanvasGroup, Collider/BoxCollider, Terrain/TerrainData/SplatPrototype, Physics (no colliders: no hit),
// RaycastHit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool isEnabled = true;
        Material[] mats = { new Material((Shader)null) };
        MaterialPropertyBlock block = new MaterialPropertyBlock();

        internal override Component CloneFor(GameObject owner)
        {
            var r = (Renderer)base.CloneFor(owner);
            r.mats = (Material[])this.mats.Clone();
            r.block = this.block.CopyInto(new MaterialPropertyBlock());
            return r;
        }

        public bool enabled { get { return this.isEnabled; } set { this.isEnabled = value; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        /// <summary>The renderer's own copy of its first material (made on first access, as Unity does).</summary>
        public Material material
        {
            get
            {
                if (this.mats.Length == 0) this.mats = new[] { new Material((Shader)null) };
                if (!this.ownMaterial) { this.mats[0] = new Material(this.mats[0]); this.ownMaterial = true; }
                return this.mats[0];
            }
            set { this.sharedMaterial = value; this.ownMaterial = false; }
        }
        bool ownMaterial;
        public Material sharedMaterial
        {
            get { return this.mats.Length > 0 ? this.mats[0] : null; }
            set { if (this.mats.Length == 0) this.mats = new Material[1]; this.mats[0] = value; }
        }
        public Material[] materials { get { return this.mats; } set { this.mats = value ?? new Material[0]; } }
        public void SetPropertyBlock(MaterialPropertyBlock properties) { properties.CopyInto(this.block); }
        public void GetPropertyBlock(MaterialPropertyBlock dest) { this.block.CopyInto(dest); }
    }

    public class SpriteRenderer : Renderer
    {
        Sprite current;
        Vector2 drawSize = Vector2.one;
        public Sprite sprite
        {
            get { return this.current; }
            set { this.current = value; if (value != null) this.drawSize = new Vector2(value.rect.width / value.pixelsPerUnit, value.rect.height / value.pixelsPerUnit); }
        }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public Vector2 size { get { return this.drawSize; } set { this.drawSize = value; } }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public int positionCount { get { return this.points.Length; } set { Array.Resize(ref this.points, value); } }
        public void SetVertexCount(int count) { this.positionCount = count; }
        public void SetPosition(int index, Vector3 position) { this.points[index] = position; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.all)
                    if (g.tag == "MainCamera" && g.activeInHierarchy)
                    {
                        Camera c = g.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }
        public float fieldOfView { get; set; } = 60f;

        /// <summary>Perspective projection of a world point to the viewport (0..1, z = depth).</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(this.transform.rotation) * (position - this.transform.position);
            // The aspect comes from the screen and the camera has no viewport rect here, whereas
            // Unity uses the camera's own aspect and rect.
            float aspect = (float)Screen.width / Screen.height;
            float t = Mathf.Tan(this.fieldOfView * 0.5f * Mathf.Deg2Rad);
            float z = local.z == 0f ? 1E-05f : local.z;
            return new Vector3(local.x / (z * t * aspect) * 0.5f + 0.5f, local.y / (z * t) * 0.5f + 0.5f, local.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = this.WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
    }

    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            internal ParticleSystem system;
            public float duration { get { return this.system.duration; } set { this.system.duration = value; } }
            public bool loop { get { return this.system.loop; } set { this.system.loop = value; } }
        }

        float duration = 5f;
        bool loop;
        float speed = 1f;
        /// <summary>
        /// This field has no setter here, so a system always starts when it becomes active unless
        /// it is already playing. Unity lets main.playOnAwake turn that off.
        /// </summary>
        bool playOnAwake = true;
        bool playing;
        float playStart;

        public MainModule main { get { return new MainModule { system = this }; } }
        /// <summary>Playing from Play() until its duration has run (for ever when it loops).</summary>
        public bool isPlaying { get { return this.playing && (this.loop || Time.time - this.playStart < this.duration / Math.Max(this.speed, 1E-05f)); } }
        public void Play() { this.Play(true); }
        public void Play(bool withChildren)
        {
            this.playing = true;
            this.playStart = Time.time;
            if (withChildren) foreach (ParticleSystem p in this.GetComponentsInChildren<ParticleSystem>()) if (p != this) p.Play(false);
        }
        public void Stop() { this.Stop(true); }
        public void Stop(bool withChildren)
        {
            this.playing = false;
            if (withChildren) foreach (ParticleSystem p in this.GetComponentsInChildren<ParticleSystem>()) if (p != this) p.Stop(false);
        }
        internal override void OnBecameActive() { if (this.playOnAwake && !this.playing) this.Play(false); }
    }

    public class Canvas : Behaviour
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    /// <summary>Physics without colliders in the world: a ray hits nothing.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default(RaycastHit); return false; }
    }

    public sealed class SplatPrototype
    {
        public Texture2D texture { get; set; }
        public Texture2D normalMap { get; set; }
        public Vector2 tileSize { get; set; } = new Vector2(15f, 15f);
    }

    public sealed class TerrainData : Object
    {
        SplatPrototype[] splats = new SplatPrototype[0];
        public SplatPrototype[] splatPrototypes { get { return (SplatPrototype[])this.splats.Clone(); } set { this.splats = (SplatPrototype[])(value ?? new SplatPrototype[0]).Clone(); } }
    }

    public sealed class Terrain : Behaviour
    {
        /// <summary>The first active terrain of the loaded scenes.</summary>
        public static Terrain activeTerrain { get { return Object.FindObjectOfType<Terrain>(); } }
        public TerrainData terrainData { get; set; } = new TerrainData();
    }
}
