// Stand-in for the engine's API: camera, rendering, animation, audio and GUI (state only; text that is
// shown is printed by the host).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Every camera is projected orthographically in this stub, using orthographicSize. Unity
    /// projects a perspective camera, which is its default, through its field of view.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The first active, enabled camera on an object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    foreach (Camera c in g.GetComponents<Camera>()) if (c.enabled) return c;
                return null;
            }
        }
        public static Camera mainCamera { get { return main; } }

        // Half extents of the orthographic view.
        void Half(out float hw, out float hh)
        {
            hh = orthographicSize;
            hw = hh * Screen.width / Screen.height;
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float hw, hh;
            Half(out hw, out hh);
            return new Vector3(0.5f + l.x / (2 * hw), 0.5f + l.y / (2 * hh), l.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
        /// <summary>From the screen point on the camera plane, along the camera's forward.</summary>
        public Ray ScreenPointToRay(Vector3 s)
        {
            float hw, hh;
            Half(out hw, out hh);
            Vector3 p = transform.position + transform.rotation * new Vector3((s.x / Screen.width - 0.5f) * 2 * hw, (s.y / Screen.height - 0.5f) * 2 * hh, 0);
            return new Ray(p, transform.forward);
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// The width and height are ignored in this stub, whereas Unity's Texture2D keeps its size
        /// and pixels.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset = Vector2.zero;
        public Vector2 mainTextureScale = Vector2.one;

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
            mainTextureScale = source.mainTextureScale;
        }
        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            if (propertyName == "_MainTex") mainTextureOffset = offset;
        }
        public void SetTextureScale(string propertyName, Vector2 scale)
        {
            if (propertyName == "_MainTex") mainTextureScale = scale;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        Material instance;   // the copy this renderer made; reading .material again reuses it

        /// <summary>This renderer's own copy of its material, made on first access.</summary>
        public Material material
        {
            get
            {
                if (sharedMaterial != null && sharedMaterial != instance)
                {
                    instance = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
                    sharedMaterial = instance;
                }
                return sharedMaterial;
            }
            set { sharedMaterial = value; }
        }
        internal override void OnCloned() { instance = null; }
    }

    public class Animation : Behaviour
    {
        string playing;
        /// <summary>
        /// In this stub, isPlaying stays true until Stop is called, because nothing here advances
        /// the animation. In Unity, it turns false when a clip that does not loop reaches its end.
        /// </summary>
        public bool isPlaying { get { return playing != null; } }
        public bool Play() { playing = ""; return true; }
        /// <summary>
        /// This stub returns true even for a name with no matching clip. Unity's Play returns false
        /// when the animation cannot be played.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
        public void CrossFade(string animation) { playing = animation; }
        public void Stop() { playing = null; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// In this stub, isPlaying stays true until Stop is called, even when there is no clip. In
        /// Unity, it turns false once a clip that does not loop has finished playing.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class ParticleSystem : Component { }

    public class Font : Object
    {
        public Material material = new Material();
    }

    /// <summary>Screen text; transform.position holds its place in viewport coordinates.</summary>
    public class GUIText : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
        internal string shown;   // text last printed while shown (null: not shown)
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public static GUIStyle none { get { return new GUIStyle(); } }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUISkin : ScriptableObject
    {
        Font fontValue;
        public Font font { get { return fontValue ?? (fontValue = new Font()); } set { fontValue = value; } }
        public GUIStyle label = new GUIStyle(), box = new GUIStyle();
    }

    /// <summary>Immediate-mode GUI: what a script draws in OnGUI is recorded; new texts are printed.</summary>
    public static class GUI
    {
        public static Color color = Color.white;
        public static Color backgroundColor = Color.white;
        public static GUISkin skin = new GUISkin();
        internal static string nextName, focused;
        internal static HashSet<string> drawn = new HashSet<string>(), drawnBefore = new HashSet<string>();
        internal static string typed = "";

        internal static void Reset()
        {
            color = backgroundColor = Color.white;
            skin = new GUISkin();
            nextName = focused = null;
            drawn.Clear(); drawnBefore.Clear();
            typed = "";
        }
        internal static void EndFrame()
        {
            drawnBefore = drawn;
            drawn = new HashSet<string>();
            nextName = null;
            // Keys typed while no field has the focus are lost.
            typed = "";
        }
        static void Draw(string text)
        {
            nextName = null;
            if (string.IsNullOrEmpty(text)) return;
            if (drawn.Add(text) && !drawnBefore.Contains(text)) Host.Out.WriteLine("[GUI] " + text);
        }

        public static void Box(Rect position, string text, GUIStyle style) { Draw(text); }
        public static void Box(Rect position, GUIContent content, GUIStyle style) { Draw(content == null ? null : content.text); }
        public static void Label(Rect position, string text) { Draw(text); }

        /// <summary>Returns the text plus whatever the host typed while this field has the focus.</summary>
        public static string TextField(Rect position, string text, GUIStyle style)
        {
            if (nextName != null && nextName == focused && typed.Length > 0)
            {
                text = (text ?? "") + typed;
                typed = "";
            }
            Draw(text);
            return text;
        }
        public static void SetNextControlName(string name) { nextName = name; }
        public static void FocusControl(string name) { focused = name; }
    }
}
