// Stand-in for Unity's audio, particle, rendering, camera, animator and UI components (UnityEngine): they keep what the scripts set, for reading back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public int plays;
        public AudioClip lastOneShot;
        /// <summary>
        /// Stays true until Stop is called, unlike Unity, where it turns false once the clip has
        /// finished.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; plays++; }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { plays++; lastOneShot = clip; }
    }

    public class ParticleSystem : Component
    {
        public float startDelay;
        public int plays;
        public bool isPlaying { get; private set; }

        // As in Unity, Play and Stop also reach the particle systems in the children.
        public void Play()
        {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) { p.isPlaying = true; p.plays++; }
        }

        public void Stop()
        {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.isPlaying = false;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// Filled with a blank new material on first read, unlike Unity, whose material getter
        /// returns a copy of the renderer's shared material.
        /// </summary>
        Material own;
        // The renderer's own material, made on first read.
        public Material material { get { return own ?? (own = new Material()); } }
    }

    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public bool flipX; }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            // A position past the end grows the array here, whereas Unity rejects it with an error
            // unless positionCount was raised first.
            if (index >= positions.Length) Array.Resize(ref positions, index + 1);
            positions[index] = position;
        }
    }

    public class TextMesh : Component { public string text; }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color> { ["_Color"] = Color.white };
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Color GetColor(string name) => colors.GetValueOrDefault(name);
        public void SetColor(string name, Color value) => colors[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetVector(string name, Vector4 value) => vectors[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
    }

    public class MaterialPropertyBlock
    {
        Dictionary<int, Color> colors = new Dictionary<int, Color>();
        Dictionary<int, Vector4> vectors = new Dictionary<int, Vector4>();
        public void SetColor(int nameID, Color value) => colors[nameID] = value;
        public void SetVector(int nameID, Vector4 value) => vectors[nameID] = value;
        public Color GetColor(int nameID) => colors.GetValueOrDefault(nameID);
        public Vector4 GetVector(int nameID) => vectors.GetValueOrDefault(nameID);
        internal MaterialPropertyBlock Copy() => new MaterialPropertyBlock { colors = new Dictionary<int, Color>(colors), vectors = new Dictionary<int, Vector4>(vectors) };
    }

    public static class Shader
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
            return id;
        }
    }

    public class Mesh : Object { }

    // Stand-in's own: one recorded Graphics.DrawMesh call, with a snapshot of the property block.
    public class DrawCall
    {
        public Mesh mesh;
        public Matrix4x4 matrix;
        public Material material;
        public MaterialPropertyBlock properties;
    }

    public static class Graphics
    {
        public static List<DrawCall> Draws = new List<DrawCall>();

        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer, Camera camera = null, int submeshIndex = 0, MaterialPropertyBlock properties = null)
            => Draws.Add(new DrawCall { mesh = mesh, matrix = matrix, material = material, properties = properties?.Copy() });

        // Called by the core at the start of each frame.
        internal static void BeginFrame() => Draws.Clear();
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.All)
                    if (g.activeInHierarchy && g.tag == "MainCamera")
                        foreach (Camera c in g.GetComponents<Camera>())
                            if (c.enabled) return c;
                return null;
            }
        }
    }

    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color = Color.white; }
    public class Image : Graphic { }
    public class Text : Graphic { public string text; }
}
