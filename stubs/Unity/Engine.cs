// A stand-in for the Unity engine, written for this project: not Unity's code. It holds only the
// members that src/ and the example call, and runs the frame loop the scripts rely on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in: a new scene, and one frame a call.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();

        public static void NewScene()
        {
            objects = new List<GameObject>();
            Cursor.visible = true;
        }

        /// <summary>
        /// Runs one frame: the Starts due, then the Updates, of active objects only.
        /// </summary>
        public static void Frame(float deltaTime, string key = null)
        {
            Time.deltaTime = deltaTime;
            Input.key = key;
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.started && b.gameObject.activeInHierarchy))
            {
                behaviour.Call("Update");
            }
        }
    }

    public class GameObject
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        public string name = "New Game Object";
        public string tag = "Untagged";
        public Transform transform;

        public GameObject()
        {
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Adds first the components that T's [RequireComponent] names, then T, and calls its Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            foreach (var required in typeof(T).GetCustomAttributes<RequireComponent>())
            {
                if (!components.Any(required.type.IsInstanceOfType))
                {
                    Add((Component)Activator.CreateInstance(required.type));
                }
            }
            return (T)Add(new T());
        }

        private Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
        public Vector3 eulerAngles => rotation.eulerAngles;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class ScriptableObject
    {
    }

    public class Texture2D
    {
    }

    public class Material
    {
    }

    public class MeshRenderer : Component
    {
        private Material[] shared = new Material[0];

        /// <summary>
        /// The getter gives a copy: a change shows only once the array is set again.
        /// </summary>
        public Material[] materials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = (Material[])value.Clone(); }
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }

    public class CharacterController : Component
    {
        /// <summary>
        /// Moves the transform by the motion; the stand-in has no collisions.
        /// </summary>
        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        internal static string key;

        public static bool GetKeyDown(string name)
        {
            return key == name;
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
