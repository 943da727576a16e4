// Stand-in for the game engine (UnityEngine): plain objects and components, with only the members
// that the plug-in, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Destroying an object destroys its components; the engine calls each one's OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    Destroy(component);
                }
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                component.SendMessage("OnDestroy");
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        private readonly List<GameObject> children = new();

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// The engine calls a component's Awake as soon as it is added.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            component.SendMessage("Awake");
            return component;
        }

        public void AddChild(GameObject child)
        {
            children.Add(child);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        internal void CollectComponents<T>(List<T> found, bool includeInactive)
        {
            if (!activeSelf && !includeInactive)
            {
                return;
            }

            foreach (Component component in components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }

            foreach (GameObject child in children)
            {
                child.CollectComponents(found, includeInactive);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            gameObject.CollectComponents(found, includeInactive);
            return found.ToArray();
        }

        /// <summary>
        /// Calls the component's own method of that name, private ones included, as the engine
        /// does.
        /// </summary>
        internal void SendMessage(string methodName)
        {
            GetType()
                .GetMethod(
                    methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                )
                ?.Invoke(this, null);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class AudioSource : Component
    {
        public float pitch { get; set; } = 1f;
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }

        /// <summary>
        /// The length of the wait, read by the engine (here the example) that runs the coroutine.
        /// </summary>
        public float Seconds { get; }
    }

    public static class Mathf
    {
        public static bool Approximately(float a, float b)
        {
            return Math.Abs(a - b) <= 1e-6f * Math.Max(1f, Math.Max(Math.Abs(a), Math.Abs(b)));
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }
    }
}
