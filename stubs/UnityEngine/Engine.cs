// Stand-in for Unity's engine, not Unity: the host's frame loop, messages by name, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invoke
        {
            public MonoBehaviour target;
            public string method;
            public float next, rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static float time;

        // One frame, in Unity's order
        public static void Frame()
        {
            SceneManager.LoadPending();
            time += Time.deltaTime;
            List<MonoBehaviour> waiting;
            while ((waiting = Live<MonoBehaviour>().Where(m => m.awoken && !m.started && m.enabled).ToList()).Count > 0)
            {
                foreach (MonoBehaviour m in waiting)
                {
                    m.started = true;
                    Call(m, "Start", null);
                }
            }
            // FixedUpdate runs exactly once per frame here, whereas Unity runs it zero or more
            // times a frame depending on the fixed timestep.
            Broadcast("FixedUpdate");
            Physics2D.Step();
            Input.Drag();
            Broadcast("Update");
            foreach (Animator animator in Live<Animator>()) animator.Step();
            Broadcast("LateUpdate");
            foreach (Invoke invoke in invokes.ToList())
            {
                if (!invoke.target) { invokes.Remove(invoke); continue; }
                if (time + 1e-4f < invoke.next || !invoke.target.gameObject.activeInHierarchy) continue;
                invoke.next += invoke.rate;
                if (invoke.rate <= 0) invokes.Remove(invoke);
                Call(invoke.target, invoke.method, null);
            }
            foreach (var entry in destroys.Where(d => d.time <= time + 1e-4f).ToList())
            {
                destroys.Remove(entry);
                DestroyNow(entry.obj);
            }
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
        }

        // Components of active scene objects, in creation order
        internal static List<T> Live<T>() where T : Component =>
            objects.Where(g => g.inScene && g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed).ToList();

        static void Broadcast(string method)
        {
            foreach (MonoBehaviour m in Live<MonoBehaviour>())
            {
                if (m.started && m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Call(m, method, null);
            }
        }

        internal static void Message(GameObject go, string method, object argument)
        {
            if (!go || !go.activeInHierarchy) return;
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!m.destroyed) Call(m, method, argument);
            }
        }

        // The method of that name on the most-derived class that declares it, public or private
        internal static void Call(Component target, string name, object argument)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
                }
                methods[(type, name)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 1 ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown by a message method escapes Frame here, whereas Unity logs
                // it and carries on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // Awake for the components of an active scene object that have not had it
        internal static void Wake(GameObject go)
        {
            if (!go.inScene || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList())
            {
                if (c is MonoBehaviour && !c.awoken && !c.destroyed)
                {
                    c.awoken = true;
                    Call(c, "Awake", null);
                }
            }
            foreach (Transform child in go.transform.Children()) Wake(child.gameObject);
        }

        // Instantiate: the object with its children and components; references into the original point to the copy's counterparts
        internal static T Copy<T>(T original, Vector3? position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = position == null ? source.transform.rotation : rotation;
            foreach (MonoBehaviour m in map.Values.OfType<MonoBehaviour>())
            {
                for (Type t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        f.SetValue(m, Counterpart(f.GetValue(m), map));
                    }
                }
            }
            Wake(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var transform = (Transform)source.transform.Clone();
            transform.Copied();
            var go = new GameObject(source.name, transform) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = go;
            map[source.transform] = transform;
            foreach (Component c in source.components.Where(c => c != source.transform && !c.destroyed))
            {
                Component copy = c.Clone();
                copy.awoken = copy.started = false;
                copy.Copied();
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.Children())
            {
                Transform copy = Clone(child.gameObject, map).transform;
                copy.parent = transform;
                copy.localPosition = child.localPosition;
            }
            return go;
        }

        static object Counterpart(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object copy) ? copy : o;
                case Array array:
                    Array copied = (Array)array.Clone();
                    for (int i = 0; i < copied.Length; i++) copied.SetValue(Counterpart(copied.GetValue(i), map), i);
                    return copied;
                // A generic list is copied, but its elements are not remapped, so an entry that
                // points into the original still points there. Unity's Instantiate remaps such
                // references in lists just as it does in arrays.
                case IList list when value.GetType().IsGenericType:
                    return Activator.CreateInstance(value.GetType(), list);
                default:
                    return value;
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj) destroys.Add((obj, time + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.Children()) DestroyNow(child.gameObject);
                go.transform.parent = null;
                foreach (Component c in go.components) c.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        // Every scene object goes, before the scene is built anew
        internal static void ClearScene()
        {
            foreach (GameObject go in objects.Where(g => g.inScene && g.transform.parent == null).ToList()) DestroyNow(go);
            destroys.Clear();
            invokes.Clear();
            Physics2D.Clear();
            Input.pressed = null;
            // Random is reseeded with 1 on every scene load, which Unity does not do, so each load
            // replays the same random sequence.
            Random.InitState(1);
        }
    }
}
