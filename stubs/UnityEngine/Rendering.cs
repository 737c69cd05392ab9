// Stand-in for the Unity engine's rendering state: meshes, materials, shaders, textures, renderers, cameras, lights, text meshes, audio. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.Rendering;

namespace UnityEngine
{
    /// <summary>
    /// Shader.Find always makes a new shader, where Unity returns null for an unknown name, and
    /// isSupported is always true; Mesh.Primitive's cube also stands for spheres, capsules,
    /// cylinders and planes, which differ in Unity; AudioSource.Play has an empty body, so nothing
    /// plays as it would in Unity.
    /// </summary>
    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public Vector3[] normals = new Vector3[0];
        public Vector4[] tangents = new Vector4[0];
        public int[] triangles = new int[0];

        public void SetIndices(int[] indices, MeshTopology topology, int submesh) =>
            triangles = topology == MeshTopology.Triangles ? indices : new int[0];

        // A unit cube for every primitive type: eight corners, twelve triangles.
        internal static Mesh Primitive(PrimitiveType type)
        {
            var m = new Mesh { name = type.ToString() };
            m.vertices = Enumerable.Range(0, 8).Select(i => new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f)).ToArray();
            m.triangles = new[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
            return m;
        }
    }

    public struct Vector4
    {
        public float x, y, z, w;
    }

    public class Shader : Object
    {
        public bool isSupported => true;
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        public static Shader Find(string name) => new Shader { name = name };
        public static int PropertyToID(string name) { lock (ids) { if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1; return id; } }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        internal Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture { }

    public class Material : Object
    {
        public Shader shader;
        readonly Dictionary<int, Color> colors = new Dictionary<int, Color>();
        public Texture mainTexture;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Vector2 mainTextureOffset;

        public Material(Shader shader) { this.shader = shader; name = shader?.name; }

        // From ShaderLab source: the shader's name comes from Shader "<name>".
        public Material(string source)
        {
            var m = Regex.Match(source, "Shader\\s+\"([^\"]+)\"");
            shader = m.Success ? new Shader { name = m.Groups[1].Value } : null;
            name = shader?.name;
            var c = Regex.Match(source, "_Color\\s*\\([^)]*\\)\\s*,\\s*Color\\s*\\)\\s*=\\s*\\(([^)]*)\\)");
            if (c.Success)
            {
                var v = c.Groups[1].Value.Split(',').Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                color = new Color(v[0], v[1], v[2], v[3]);
            }
        }

        public Material(Material source) { CopyPropertiesFromMaterial(source); shader = source.shader; name = source.name; }

        public Color color { get => GetColor(Shader.PropertyToID("_Color")); set => SetColor(Shader.PropertyToID("_Color"), value); }
        public void SetColor(int id, Color value) => colors[id] = value;
        Color GetColor(int id) => colors.TryGetValue(id, out var c) ? c : Color.white;

        public void CopyPropertiesFromMaterial(Material source)
        {
            colors.Clear();
            foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
            mainTexture = source.mainTexture;
            mainTextureScale = source.mainTextureScale;
            mainTextureOffset = source.mainTextureOffset;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
        public bool receiveShadows = true;
        internal Material[] sharedMaterials = new Material[0];
        bool instanced;

        internal Material sharedMaterial
        {
            get => sharedMaterials.FirstOrDefault();
            set { if (sharedMaterials.Length == 0) sharedMaterials = new Material[1]; sharedMaterials[0] = value; }
        }

        // As in Unity, reading material(s) gives this renderer its own copies.
        public Material[] materials
        {
            get { Instance(); return sharedMaterials; }
            set { sharedMaterials = value.ToArray(); instanced = true; }
        }

        public Material material
        {
            get { Instance(); return sharedMaterial; }
            set { sharedMaterial = value; instanced = true; }
        }

        void Instance()
        {
            if (instanced) return;
            instanced = true;
            sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m)).ToArray();
        }

        internal override void Cloned(Component source)
        {
            sharedMaterials = sharedMaterials.ToArray();
            instanced = false;
        }
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
        public float fieldOfView = 60;

        public static Camera main => Engine.AllObjects<Camera>(false).FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        // A pinhole projection: screen pixels from the bottom left, z the depth in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360);
            if (v.z == 0) return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            return new Vector3(Screen.width / 2f + v.x * f / v.z, Screen.height / 2f + v.y * f / v.z, v.z);
        }
    }

    public class Light : Behaviour { }

    public class Font : Object
    {
        public Material material = new Material(Shader.Find("GUI/Text Shader"));
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAlignment { Left, Center, Right }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public Font font;
        public int fontSize;
        public float characterSize = 1;
        public TextAnchor anchor;
        public TextAlignment alignment;
        public FontStyle fontStyle;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void Play() { }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
