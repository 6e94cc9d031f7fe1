// Stand-in for the Unity engine, written for this project: not Unity. Objects, components and
// the engine's loop (Engine), which starts the behaviours and runs fixed steps as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool destroyed;

        /// <summary>
        /// Destroy acts at once here and leaves a component in its object's list. Unity destroys at
        /// the end of the frame and removes the component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.SetActive(false);
            obj.destroyed = true;
        }

        // As in Unity, a destroyed object tests false.
        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public static class Time
    {
        /// <summary>
        /// This is a constant here, while Unity's fixedDeltaTime is settable and 0.02 by default.
        /// frameCount here counts fixed steps, not rendered frames.
        /// </summary>
        public const float fixedDeltaTime = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public static class Engine
    {
        internal static readonly List<Component> components = new List<Component>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // One fixed step: Start of each new behaviour, FixedUpdate of each live one, then the bodies move.
        public static void FixedStep()
        {
            var live = components.Where(c => c && c.gameObject.activeSelf && !(c is Behaviour { enabled: false })).ToList();
            var behaviours = live.OfType<MonoBehaviour>().ToList();
            // Only Start and FixedUpdate are called here. Unity also runs Awake, OnEnable and
            // Update.
            foreach (var behaviour in behaviours.Where(started.Add).ToList()) Call(behaviour, "Start");
            foreach (var behaviour in behaviours) Call(behaviour, "FixedUpdate");
            foreach (var body in live.OfType<Rigidbody>()) body.Move(Time.fixedDeltaTime);
            Time.frameCount++;
        }

        // Unloads the scene and sets the clock back.
        public static void Reset()
        {
            components.Clear();
            started.Clear();
            Time.frameCount = 0;
            RenderSettings.skybox = null;
        }

        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
