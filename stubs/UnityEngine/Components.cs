// Stand-in for Unity's engine, not Unity: animation events, sound, sprites, UI, the mouse, Resources and scenes.
// Nothing is drawn or heard; blank placeholders stand for art and sounds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Stands in for the clips' animation events: a table, parameter -> message, filled where the prefab is built
    public class Animator : Behaviour
    {
        public float speed = 1;
        public Dictionary<string, string> events = new Dictionary<string, string>();
        HashSet<string> triggers = new HashSet<string>(), pending = new HashSet<string>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value)
        {
            if (value && !GetBool(name)) pending.Add(name);
            bools[name] = value;
        }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        /// <summary>
        /// Play does nothing here, while Unity's Animator.Play switches to the named state.
        /// </summary>
        public void Play(string stateName) { }

        internal void Step()
        {
            if (speed <= 0 || !enabled) return;
            // A trigger, or a bool that has just turned true, sends its event message in the same
            // frame. Unity sends a clip's animation event only when playback reaches it.
            foreach (string name in triggers.Concat(pending).ToList())
            {
                triggers.Remove(name);
                pending.Remove(name);
                if (events.TryGetValue(name, out string message)) gameObject.SendMessage(message);
            }
        }
        internal override void Copied()
        {
            triggers = new HashSet<string>();
            pending = new HashSet<string>();
            bools = new Dictionary<string, bool>();
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public int sortingOrder;
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    // Screen coordinates are world coordinates
    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        static bool held, down, up;
        internal static Collider2D pressed;
        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 is ever reported, unlike Unity, where 1 and 2 are the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        // the host's mouse
        public static void PressMouse(Vector3 position)
        {
            mousePosition = position;
            held = down = true;
        }
        public static void MoveMouse(Vector3 position) => mousePosition = position;
        public static void ReleaseMouse()
        {
            held = false;
            up = true;
        }

        internal static void Drag()
        {
            if (down)
            {
                pressed = Physics2D.OverlapPointAll(mousePosition).OrderBy(c => Vector2.Distance(c.transform.position, mousePosition)).FirstOrDefault();
            }
            // Only OnMouseDrag is sent. Unity also sends OnMouseDown, OnMouseUp and the enter and
            // exit messages to the collider under the pointer.
            if (held && pressed) Engine.Message(pressed.gameObject, "OnMouseDrag", null);
        }
        internal static void EndFrame()
        {
            down = up = false;
            if (!held) pressed = null;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static T Load<T>(string path) where T : Object
        {
            if (!prefabs.TryGetValue(path, out GameObject prefab)) return null;
            return prefab as T ?? prefab.GetComponent<T>();
        }
        // the host's assets: a prefab is not a scene object, gets no messages and is found by no tag
        public static void Add(string path, GameObject prefab)
        {
            prefab.asset = true;
            prefabs[path] = prefab;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string active, pending;

        // the host's scenes: the builder makes the scene's objects anew
        public static void AddScene(string name, Action builder) => builders[name] = builder;
        public static Scene GetActiveScene() => new Scene { name = active };
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null) return;
            Engine.ClearScene();
            active = pending;
            pending = null;
            builders[active]();
        }
    }
}
