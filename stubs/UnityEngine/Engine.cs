// A plain stand-in for the Unity engine, not Unity: the engine's part of running the scripts, one frame a call, and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        // The host's builder: makes the objects of the scene with that index.
        public static Action<int> buildScene;
        public static int scene;
        internal static int? sceneToLoad;
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Load(int index)
        {
            objects.Clear();
            started.Clear();
            touching.Clear();
            destroyed.Clear();
            sceneToLoad = null;
            scene = index;
            buildScene(index);
            StartNew();
        }

        // Start for each new behaviour, Update for each behaviour, trigger contacts, then destroys and a scene load.
        public static void Frame(params KeyCode[] held)
        {
            Input.Hold(held);
            foreach (MonoBehaviour behaviour in StartNew())
            {
                if (behaviour.enabled)
                {
                    Send(behaviour, "Update");
                }
            }
            List<Collider> colliders = objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    // Any overlapping pair with a trigger gets OnTriggerEnter, with no Rigidbody
                    // needed, unlike Unity.
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        SendAll(a.gameObject, b);
                        SendAll(b.gameObject, a);
                    }
                }
            }
            touching = now;
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            Time.time += Time.deltaTime;
            if (sceneToLoad != null)
            {
                Load(sceneToLoad.Value);
            }
        }

        // Start once for each new behaviour, so that it is ready before its first Update or a click.
        static List<MonoBehaviour> StartNew()
        {
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                // Start goes to disabled behaviours too, unlike Unity, which waits until one is
                // enabled.
                if (started.Add(behaviour))
                {
                    Send(behaviour, "Start");
                }
            }
            return behaviours;
        }

        static void SendAll(GameObject target, Collider other)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToArray())
            {
                Send(behaviour, "OnTriggerEnter", other);
            }
        }

        // Start, Update and OnTriggerEnter are private in the scripts: they are called by name.
        static void Send(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The current scene's objects go at the end of the frame, and the host's builder makes the new ones.
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
