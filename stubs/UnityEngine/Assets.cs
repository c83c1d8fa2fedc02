// Stand-in for Unity's asset types and loading: Resources (Load/LoadAll read from a folder on disk, RootFolder),
// TextAsset (text of a file), AssetBundle (a folder of files), and the art assets Sprite, Texture, Texture2D,
// RenderTexture, AudioClip, Material, MaterialPropertyBlock, Shader as blank placeholders that only hold values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes, string name) { this.data = bytes; this.name = name; }
        /// <summary>The file's text (UTF-8; a byte-order mark is dropped as Unity does).</summary>
        public string text
        {
            get
            {
                int skip = this.data.Length >= 3 && this.data[0] == 0xEF && this.data[1] == 0xBB && this.data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(this.data, skip, this.data.Length - skip);
            }
        }
        public byte[] bytes { get { return this.data; } }
        public override string ToString() { return this.text; }
    }

    public static class Resources
    {
        static string root;

        /// <summary>The folder that stands for the project's Resources folders. Defaults to the first folder
        /// named src/Resources found upward from the program's folder.</summary>
        public static string RootFolder
        {
            get
            {
                if (root != null) return root;
                for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                {
                    string candidate = Path.Combine(d.FullName, "src", "Resources");
                    if (Directory.Exists(candidate)) return root = candidate;
                }
                return root = Path.Combine(Directory.GetCurrentDirectory(), "Resources");
            }
            set { root = value; }
        }

        /// <summary>Extensions tried for a text asset named without one (Unity drops the extension).</summary>
        static readonly string[] textExtensions = { ".txt", ".csv", ".json", ".bytes", ".xml", "" };

        internal static string FindFile(string folder, string path)
        {
            foreach (string ext in textExtensions)
            {
                string f = Path.Combine(folder, path + ext);
                if (File.Exists(f)) return f;
            }
            return null;
        }

        internal static Object LoadAsset(string path, Type type, Func<string, string> find)
        {
            if (type == typeof(Object) || typeof(TextAsset).IsAssignableFrom(type))
            {
                string file = find(path);
                if (file != null) return new TextAsset(File.ReadAllBytes(file), Path.GetFileNameWithoutExtension(file));
                if (type != typeof(Object)) return null;
            }
            // Sprite, Texture, Texture2D, AudioClip and Material requests get a blank object
            // whether or not anything exists at the path, whereas Unity returns null for a missing
            // asset. Other types without a file give null.
            return Placeholder(type, Path.GetFileName(path));
        }

        /// <summary>Art assets carry no data here: a blank one of the asked type, named after the path.</summary>
        internal static Object Placeholder(Type type, string name)
        {
            Object o = null;
            if (type == typeof(Sprite)) o = Sprite.Create(new Texture2D(4, 4), new Rect(0f, 0f, 4f, 4f), new Vector2(0.5f, 0.5f));
            else if (type == typeof(Texture2D) || type == typeof(Texture)) o = new Texture2D(4, 4);
            else if (type == typeof(AudioClip)) o = new AudioClip();
            else if (type == typeof(Material)) o = new Material((Shader)null);
            if (o != null) o.name = name;
            return o;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            return LoadAsset(path, systemTypeInstance, p => FindFile(RootFolder, p));
        }

        public static T[] LoadAll<T>(string path) where T : Object { return Array.ConvertAll(LoadAll(path, typeof(T)), o => (T)o); }
        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        /// <summary>Every text asset in the folder (and below) at path; art is not on disk, so none is found.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var found = new List<Object>();
            string folder = Path.Combine(RootFolder, path);
            if (!(systemTypeInstance == typeof(Object) || typeof(TextAsset).IsAssignableFrom(systemTypeInstance))) return found.ToArray();
            if (Directory.Exists(folder))
            {
                var files = new List<string>(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
                files.Sort(StringComparer.Ordinal);
                foreach (string f in files)
                    if (!f.EndsWith(".meta")) found.Add(new TextAsset(File.ReadAllBytes(f), Path.GetFileNameWithoutExtension(f)));
            }
            else
            {
                string file = FindFile(RootFolder, path);
                if (file != null) found.Add(new TextAsset(File.ReadAllBytes(file), Path.GetFileNameWithoutExtension(file)));
            }
            return found.ToArray();
        }
    }

    /// <summary>An asset bundle is a folder of files (path given to LoadFromFile).</summary>
    public class AssetBundle : Object
    {
        string folder;
        static readonly List<AssetBundle> loaded = new List<AssetBundle>();

        /// <summary>
        /// A folder is taken as the bundle and one path can be loaded any number of times. Unity
        /// instead reads a bundle file and refuses to load a bundle that is already loaded. Given a
        /// plain file path, this bundle lists and finds no assets.
        /// </summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!Directory.Exists(path) && !File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            var b = new AssetBundle { folder = path, name = Path.GetFileName(path) };
            loaded.Add(b);
            return b;
        }
        public string[] GetAllAssetNames()
        {
            if (!Directory.Exists(this.folder)) return new string[0];
            string[] files = Directory.GetFiles(this.folder, "*", SearchOption.AllDirectories);
            for (int i = 0; i < files.Length; i++) files[i] = Path.GetRelativePath(this.folder, files[i]).Replace('\\', '/').ToLowerInvariant();
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }
        public bool Contains(string name) { return Array.IndexOf(this.GetAllAssetNames(), name.ToLowerInvariant()) >= 0 || this.Find(name) != null; }
        string Find(string name)
        {
            if (File.Exists(Path.Combine(this.folder, name))) return Path.Combine(this.folder, name);
            return Resources.FindFile(this.folder, Path.ChangeExtension(name, null));
        }
        public T LoadAsset<T>(string name) where T : Object { return (T)this.LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name) { return this.LoadAsset(name, typeof(Object)); }
        public Object LoadAsset(string name, Type type) { return Resources.LoadAsset(name, type, this.Find); }
        /// <summary>
        /// The argument is ignored and nothing already loaded is destroyed. In Unity, Unload(true)
        /// also destroys the objects loaded from the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { loaded.Remove(this); }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// The depth argument is dropped here, while Unity's RenderTexture keeps it in its depth
        /// property.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>The sprite's area in its texture (the whole rect: nothing is packed here).</summary>
        public Rect textureRect { get { return this.rect; } }
        /// <summary>Pivot in pixels, as Unity reports it.</summary>
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit,
                name = texture != null ? texture.name : "",
            };
        }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// A shader is made for any name, so this never returns null. Unity returns null when it
        /// finds no shader of that name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { this.shader = source.shader; this.values = new Dictionary<string, object>(source.values); this.name = source.name; }
        public Shader shader { get; set; }
        public Color color { get { return this.GetColor("_Color"); } set { this.SetColor("_Color", value); } }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public void SetFloat(string name, float value) { this.values[name] = value; }
        public float GetFloat(string name) { return this.values.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public void SetColor(string name, Color value) { this.values[name] = value; }
        public Color GetColor(string name) { return this.values.TryGetValue(name, out object v) && v is Color c ? c : Color.white; }
        public void SetVector(string name, Vector4 value) { this.values[name] = value; }
        public Vector4 GetVector(string name) { return this.values.TryGetValue(name, out object v) && v is Vector4 c ? c : Vector4.zero; }
        public void SetTextureOffset(string name, Vector2 value) { if (name == "_MainTex") this.mainTextureOffset = value; else this.values[name + "_ST_offset"] = value; }
    }

    public sealed class MaterialPropertyBlock
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal MaterialPropertyBlock CopyInto(MaterialPropertyBlock target)
        {
            target.values.Clear();
            foreach (KeyValuePair<string, object> kv in this.values) target.values[kv.Key] = kv.Value;
            return target;
        }
        public void SetFloat(string name, float value) { this.values[name] = value; }
        public float GetFloat(string name) { return this.values.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public void SetColor(string name, Color value) { this.values[name] = value; }
        public Color GetColor(string name) { return this.values.TryGetValue(name, out object v) && v is Color c ? c : Color.clear; }
        public void SetVector(string name, Vector4 value) { this.values[name] = value; }
        public Vector4 GetVector(string name) { return this.values.TryGetValue(name, out object v) && v is Vector4 c ? c : Vector4.zero; }
    }

    public static class Graphics
    {
        /// <summary>Copies source into dest (no pixels here: only the size follows).</summary>
        public static void Blit(Texture source, RenderTexture dest) { if (source != null && dest != null) { dest.width = source.width; dest.height = source.height; } }
        /// <summary>
        /// The material is ignored and only source's size is copied into dest. Unity renders source
        /// through the material's shader and leaves dest at its own size.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { Blit(source, dest); }
    }
}
