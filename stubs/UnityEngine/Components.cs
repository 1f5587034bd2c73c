// Stand-in for the Unity 4 engine, which is not rebuilt here: the components the scripts use. There
// is no renderer, mixer or animation clip: renderers, sounds and animators keep their state only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] GameObject owner;

        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        internal override bool Alive { get { return !destroyed && owner.Alive; } }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }

        // Unity 4's shortcuts.
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it calls no OnEnable or OnDisable, which Unity calls when a
        /// behaviour is enabled or disabled.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.timers.RemoveAll(t => t.owner == (object)this); }
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    /// <summary>Parents neither rotate nor scale their children: a position is the parent's plus the local one.</summary>
    public class Transform : Component
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>Keeps the world position, as Unity 4 does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                Attach(value);
                position = world;
            }
        }

        internal void Attach(Transform newParent)
        {
            if ((object)parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if ((object)newParent != null)
            {
                newParent.children.Add(this);
            }
        }
    }

    public abstract class Collider2D : Behaviour
    {
        internal abstract Vector2 Size { get; }

        internal bool Touches(Vector3 point, Vector2 half)
        {
            Vector3 c = transform.position;
            Vector3 s = transform.localScale;
            return Math.Abs(point.x - c.x) < Size.x * Math.Abs(s.x) / 2 + half.x
                && Math.Abs(point.y - c.y) < Size.y * Math.Abs(s.y) / 2 + half.y;
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector3 s = other.transform.localScale;
            return Touches(other.transform.position, new Vector2(other.Size.x * Math.Abs(s.x) / 2, other.Size.y * Math.Abs(s.y) / 2));
        }

        public bool OverlapPoint(Vector2 point)
        {
            return enabled && gameObject.activeInHierarchy && Touches(new Vector3(point.x, point.y, 0), new Vector2(0, 0));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        internal override Vector2 Size { get { return size; } }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public Material material { get; set; } = new Material();
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    /// <summary>Keeps its parameters; there are no clips, so animation events come from the host.</summary>
    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public float speed { get; set; } = 1;
        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { int value; integers.TryGetValue(name, out value); return value; }
    }

    /// <summary>Plays nothing aloud: it keeps whether it plays, from the (delayed) start until Stop.</summary>
    public class AudioSource : Behaviour
    {
        [NonSerialized] bool playing;
        [NonSerialized] double startAt;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get { return playing && Engine.now + 1e-6 >= startAt; } }

        public void Play() { PlayDelayed(0); }
        public void PlayDelayed(float delay) { playing = true; startAt = Engine.now + delay; }
        public void Stop() { playing = false; }
    }

    public class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>Screen units are world units.</summary>
    public class Camera : Behaviour
    {
        public float aspect { get; set; } = 16f / 9f;

        public static Camera main
        {
            // Takes the first enabled camera on an active object, whatever its tag, while Unity's
            // Camera.main needs the tag MainCamera.
            get { return Engine.ActiveComponents().OfType<Camera>().FirstOrDefault(c => c.enabled); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class ParticleSystem : Component
    {
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color GetPixel(int x, int y)
        {
            // Always clamps coordinates that are out of range; Unity clamps or repeats them by the
            // texture's wrap mode.
            return pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && x < width && y >= 0 && y < height)
            {
                pixels[y * width + x] = color;
            }
        }

        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, pixels.Length); }
        /// <summary>
        /// Empty, since nothing is drawn and GetPixel reads the array directly; Unity uploads the
        /// pixels to the graphics card here.
        /// </summary>
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The rect and pivot are ignored and the sprite keeps only its texture.
            return new Sprite { texture = texture };
        }
    }
}
