// A plain stand-in for the Unity engine, not Unity: objects, their components, and the little physics the scripts ask for.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            // Because of the cast, only a GameObject can be destroyed in this stub, whereas
            // Unity's Destroy also takes a component and removes just that component.
            Engine.destroyed.Add((GameObject)obj);
        }

        // Clones the object with a copy of each of its components; the clone is in the scene.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                // Each copy is a shallow member clone that includes non-serialized fields, unlike
                // Unity, which copies serialized fields. No Awake runs, and Engine sends Start to
                // the copies on its next frame.
                Component copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            if (original is GameObject)
            {
                return clone as T;
            }
            return clone.components[source.components.IndexOf(original as Component)] as T;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        // A prefab is made with inScene false: only its clones are in the scene.
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            // This stub writes to standard error, unlike Unity, where print logs to the console as
            // Debug.Log does. Messages therefore stay out of the screen printed on standard
            // output.
            Console.Error.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        // Along the transform's own axes.
        public void Translate(float x, float y, float z)
        {
            position += rotation * new Vector3(x, y, z);
        }
    }

    // An axis-aligned box of the scene's size around its transform's position.
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position;
            Vector3 b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2
                && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2
                && Math.Abs(a.z - b.z) < (size.z + other.size.z) / 2;
        }
    }

    // Moves freely, but a move down stops on the top of an enabled solid collider.
    public class CharacterController : Collider
    {
        public bool isGrounded;

        public void Move(Vector3 motion)
        {
            Vector3 from = transform.position;
            Vector3 to = from + motion;
            isGrounded = false;
            if (motion.y < 0)
            {
                foreach (GameObject other in Engine.objects)
                {
                    foreach (Component component in other.components)
                    {
                        if (!(component is Collider solid) || !solid.enabled || solid.isTrigger || other == gameObject)
                        {
                            continue;
                        }
                        Vector3 at = solid.transform.position;
                        float top = at.y + solid.size.y / 2;
                        bool above = from.y - size.y / 2 >= top - 0.001f && to.y - size.y / 2 <= top;
                        bool under = Math.Abs(to.x - at.x) < (size.x + solid.size.x) / 2 && Math.Abs(to.z - at.z) < (size.z + solid.size.z) / 2;
                        if (above && under && top + size.y / 2 > to.y)
                        {
                            to.y = top + size.y / 2;
                            isGrounded = true;
                        }
                    }
                }
            }
            transform.position = to;
        }
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    // Keeps the parameters that the scripts set, for the host to read.
    public class Animator : Behaviour
    {
        public readonly SortedDictionary<string, object> parameters = new SortedDictionary<string, object>();

        public void SetFloat(string name, float value)
        {
            // Any name is stored here, unlike Unity, which warns when the controller has no
            // parameter of that name.
            parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // There is no sound device: Play writes the clip's name to standard output.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float end = float.MinValue;

        public bool isPlaying => clip != null && Time.time < end;

        public void Play()
        {
            end = Time.time + clip.length;
            Console.WriteLine("sound: " + clip.name);
        }
    }
}
