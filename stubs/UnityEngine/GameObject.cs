// Stand-in for Unity's UnityEngine (the engine is not here): GameObject, MonoBehaviour and a small
// player loop. One PlayerLoop.RunFrame() call runs one frame: Start before a component's first
// Update, FixedUpdate once per Time.fixedDeltaTime of scaled time, Update, then one step of each
// running coroutine. Inactive objects get no messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Sends OnEnable to the object's components when it becomes active.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) components.ForEach(c => c.Send("OnEnable"));
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            PlayerLoop.behaviours.Add(component);
            if (activeSelf) component.Send("OnEnable");
            return component;
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject;
        internal bool started;
        internal List<IEnumerator> coroutines = new List<IEnumerator>();

        /// <summary>
        /// Runs the routine up to its first yield now; each later frame runs one more step.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add(routine);
        }

        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public static class PlayerLoop
    {
        // Unscaled seconds that one frame lasts.
        const float frameStep = 0.02f;
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static float fixedTimeOwed;

        /// <summary>
        /// Forgets every component and restarts the clock, as loading a new scene does.
        /// </summary>
        public static void NewScene()
        {
            behaviours.Clear();
            fixedTimeOwed = 0;
            Time.time = Time.unscaledTime = Time.realtimeSinceStartup = Time.deltaTime = 0;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
        }

        public static void RunFrame()
        {
            Time.unscaledTime += frameStep;
            Time.realtimeSinceStartup += frameStep;
            Time.deltaTime = frameStep * Time.timeScale;
            Time.time += Time.deltaTime;

            Each(b => { if (!b.started) { b.started = true; b.Send("Start"); } });
            for (fixedTimeOwed += Time.deltaTime; fixedTimeOwed >= Time.fixedDeltaTime; fixedTimeOwed -= Time.fixedDeltaTime)
            {
                Each(b => b.Send("FixedUpdate"));
            }
            Each(b => b.Send("Update"));
            Each(b => b.coroutines.RemoveAll(c => !c.MoveNext()));
        }

        static void Each(Action<MonoBehaviour> message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.gameObject.activeSelf) message(b);
            }
        }
    }
}
