// Stand-in for Unity's object model and player loop (UnityEngine.dll): GameObjects hold MonoBehaviours,
// Awake runs on AddComponent, PlayerLoop.RunFrame (stand-in only) runs one frame's Update calls, Destroy runs OnDestroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (var component in gameObject.Components.ToArray())
                {
                    Destroy(component);
                }
            }
            else if (obj is MonoBehaviour behaviour && PlayerLoop.Live.Remove(behaviour))
            {
                behaviour.gameObject.Components.Remove(behaviour);
                PlayerLoop.Send(behaviour, "OnDestroy");
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // One scene only: nothing is unloaded.
        }
    }

    public class GameObject : Object
    {
        internal readonly List<MonoBehaviour> Components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { name = name, gameObject = this };
            Components.Add(component);
            PlayerLoop.Live.Add(component);
            PlayerLoop.Send(component, "Awake");
            return component;
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class ScriptableObject : Object
    {
    }

    /// <summary>Stand-in only: the engine's frame loop, run by the host program or a test.</summary>
    public static class PlayerLoop
    {
        internal static readonly List<MonoBehaviour> Live = new List<MonoBehaviour>();

        /// <summary>Runs one frame: the Update of every live MonoBehaviour, in the order they were added.</summary>
        public static void RunFrame()
        {
            foreach (var behaviour in Live.ToArray())
            {
                if (Live.Contains(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }
        }

        /// <summary>Calls a message method as Unity does: an exception in it is logged and the loop goes on.</summary>
        internal static void Send(MonoBehaviour behaviour, string message)
        {
            try
            {
                behaviour.GetType()
                    .GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                        Type.EmptyTypes, null)
                    ?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
