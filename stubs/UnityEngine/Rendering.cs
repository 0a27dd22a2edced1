// Stand-in for Unity's engine: camera, renderers, animator, audio and resources (no drawing).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect => Screen.width / (float)Screen.height;

        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, 0);
        }
    }

    public class Renderer : Behaviour
    {
        public bool isVisible { get; private set; }
        public string sortingLayerName = "Default";
        public int sortingOrder;

        internal override void Fresh() => isVisible = false;

        // Visible: enabled, active, and the box position +-0.5 overlaps the main camera's view.
        internal static void UpdateVisibility()
        {
            var cam = Camera.main;
            foreach (var r in Engine.comps.OfType<Renderer>().Where(r => !r.destroyed && !r.go.IsAsset).ToArray())
            {
                bool v = false;
                if (cam != null && r.enabled && r.go.activeInHierarchy)
                {
                    Vector3 d = r.transform.position - cam.transform.position;
                    v = Mathf.Abs(d.x) < 0.5f + cam.orthographicSize * cam.aspect && Mathf.Abs(d.y) < 0.5f + cam.orthographicSize;
                }
                if (v == r.isVisible) continue;
                r.isVisible = v;
                Engine.SendTo(r.go, v ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class Texture2D : Object
    {
        Color32[] pixels;
        public int width { get; }
        public int height { get; }
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }
        public void SetPixels32(Color32[] colors) => pixels = (Color32[])colors.Clone();
        public Color32[] GetPixels32() => (Color32[])pixels.Clone();
    }

    public class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip, lastOneShot;
        public bool loop;
        bool playing;
        float from;
        public bool isPlaying => playing && clip != null && (loop || Time.time < from + clip.length);
        public void Play()
        {
            playing = true;
            from = Time.time;
        }
        /// <summary>
        /// This only records the clip and ignores volumeScale. Unity plays the clip at that volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => lastOneShot = clip;
        public void Stop() => playing = false;
        /// <summary>
        /// Pause does the same as Stop here. Unity keeps the playback position for UnPause.
        /// </summary>
        public void Pause() => playing = false;
        internal override void Fresh() => playing = false;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    // States are added by the host; a state that has run its length goes back to entryState through a 0.1 s transition.
    public class Animator : Behaviour
    {
        public string entryState = "Entry";
        Dictionary<string, float> states = new Dictionary<string, float>();
        string current;
        float timer, transition = -1;

        public string currentState => current ?? entryState;
        public void AddState(string name, float length) => states[name] = length;

        /// <summary>
        /// Here a trigger switches straight to the state of that name, and is ignored if no such
        /// state was added. Unity instead sets a trigger parameter that the controller's
        /// transitions consume.
        /// </summary>
        public void SetTrigger(string name)
        {
            if (!states.ContainsKey(name)) return;
            current = name;
            timer = 0;
            transition = -1;
        }

        public bool IsInTransition(int layerIndex) => transition >= 0;
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = transition >= 0 ? entryState : null };

        internal void Advance()
        {
            if (transition >= 0)
            {
                if ((transition += Time.deltaTime) >= 0.1f - 1e-4f)
                {
                    current = null;
                    transition = -1;
                }
            }
            else if (current != null && states.TryGetValue(current, out float length) && timer >= length - 1e-4f) transition = 0;
            timer += Time.deltaTime;
        }

        internal override void Fresh()
        {
            states = new Dictionary<string, float>(states);
            current = null;
            timer = 0;
            transition = -1;
        }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // A missing sprite gives a blank placeholder named by the path.
        public static T Load<T>(string path) where T : Object
        {
            if (assets.TryGetValue(path, out var o) && o is T t) return t;
            // Unity gives null for any missing asset, sprites included.
            return typeof(T) == typeof(Sprite) ? (T)(Object)new Sprite(path) : null;
        }

        // A GameObject registered here is an asset: it and its children stay out of the scene.
        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject g) g.asset = true;
        }
    }
}
