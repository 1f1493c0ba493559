// A plain stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the members
// that the game's code, the example and the tests call. There is no scene, renderer or player loop;
// the example plays the engine's part by sending Awake, Start, Update and OnDestroy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        // As in Unity, a destroyed object equals null.
        public override bool Equals(object other)
        {
            // Only Equals is overridden here, not the == operator as in Unity, so obj == null on
            // UnityEngine.Object operands stays a plain reference test even for a destroyed
            // object.
            return other == null ? destroyed : ReferenceEquals(this, other);
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        // Sends OnDestroy, then marks the object (and a GameObject's components) destroyed.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.SendMessage("OnDestroy");
                foreach (var c in go.components) c.destroyed = true;
            }
            else if (obj is Component c)
            {
                GameObject.Invoke(c, "OnDestroy");
            }
            // Destruction takes effect at once here. Unity waits until after the current frame's
            // Update, and it also destroys child GameObjects, which this stub leaves alone.
            obj.destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs an added MonoBehaviour's Awake at once, but this stub runs nothing, so
            // callers send Awake themselves.
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components)
                if (c is T t) return t;
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            var found = GetComponent<T>();
            foreach (var child in transform.children)
                found = found ?? child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        // Calls the named method on each component, private ones declared on a base class included.
        public void SendMessage(string methodName)
        {
            // A message with no receiver is silently ignored here, while Unity logs an error for
            // it by default.
            foreach (var c in components.ToArray()) Invoke(c, methodName);
        }

        internal static void Invoke(Component c, string methodName)
        {
            for (var type = c.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// Local position, rotation and scale stay as they were. Unity's SetParent(parent) instead
        /// changes them to keep the world position.
        /// </summary>
        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class RectTransform : Transform { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { return integers.TryGetValue(name, out var value) ? value : 0; }
    }

    public class AudioClip : Object
    {
        public int channels { get; internal set; }
        public int frequency { get; internal set; }
        public int samples { get; internal set; }
    }

    public enum AudioType { WAV }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public static class Application
    {
        public static string dataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
        public static string streamingAssetsPath { get; set; } = Path.Combine(dataPath, "StreamingAssets");
        public static string persistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
    }

    public static class Time
    {
        public static float time { get; set; }
        public static float deltaTime { get; set; }
    }

    public static class Resources
    {
        // The WAV file of that name under Assets/Resources/, or null.
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(Application.dataPath, "Resources", path + ".wav");
            return File.Exists(file) ? WavUtility.ToAudioClip(file) as T : null;
        }
    }
}

namespace UnityEngine.UI
{
    public static class LayoutRebuilder
    {
        // There is no layout engine here.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}
