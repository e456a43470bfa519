// A plain stand-in for the Unity engine, not the engine itself: only the members that the game's
// scripts (src/) and the example call, written from those callers. Objects, components, transforms
// and the player loop (Engine.cs) do their work for real; art and sound are names only, and a
// played sound is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>An active copy of a GameObject in the running scene, at the original's place.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)Engine.Copy(original as GameObject);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Engine.Copy(original as GameObject);
            copy.transform.position = position;
            copy.transform.angle = 0; // the identity, the only rotation a Quaternion holds here
            return (T)(Object)copy;
        }

        /// <summary>The object leaves the scene at the end of the frame and runs out the current one.</summary>
        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>Places the new object in the running scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>The first component assignable to T, in the order added.</summary>
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.Active().FirstOrDefault(o => o.tag == tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum Space { World, Self }

    /// <summary>Position, scale and a rotation about z; the position is always the world's.</summary>
    public class Transform : Component
    {
        internal float angle;

        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Transform parent { get; set; }

        public Vector3 eulerAngles
        {
            get
            {
                float z = angle % 360;
                return new Vector3(0, 0, z < 0 ? z + 360 : z);
            }
        }

        /// <summary>Moves along the object's own rotated axes; its scale is not applied.</summary>
        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            if (relativeTo == Space.Self)
            {
                double radians = angle * Math.PI / 180;
                float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
                translation = new Vector3(translation.x * cos - translation.y * sin, translation.x * sin + translation.y * cos, translation.z);
            }
            position = position + translation;
        }

        public void Rotate(Vector3 eulers)
        {
            angle += eulers.z;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    }

    /// <summary>Holds no angles: the game only ever asks for the identity.</summary>
    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }

    public enum KeyCode { A, D, W }

    /// <summary>The keys held in this frame and the one before, as the host part hands them to Engine.Frame.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return before.Contains(key) && !held.Contains(key);
        }
    }

    public static class Time
    {
        /// <summary>Keeps its value across level loads.</summary>
        public static float timeScale = 1;

        public static float deltaTime { get { return 1f / 60f * timeScale; } }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>At the end of the frame the scene goes and the one of that index is built.</summary>
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }
    }

    public class Renderer : Component
    {
        public int sortingLayerID, sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>The sound device's stand-in: a played clip is printed.</summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    /// <summary>A circle whose radius is scaled by the object's localScale.x.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }
}
