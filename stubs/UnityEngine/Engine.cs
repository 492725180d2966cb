// Stand-in for the Unity engine: the frame loop, time, input and the host's controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Does the host's part: keeps the scene, runs its frames, delivers clicks and loads scenes.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double wakeAt;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string sceneName, sceneToLoad;
        internal static double time;
        static int frame;
        static GameObject clickTarget;
        internal static bool clicking;
        public static bool QuitRequested;

        public static void AddScene(string name, Action build) => builders[name] = build;

        internal static bool HasScene(string name) => builders.ContainsKey(name);

        /// <summary>Makes an asset: it gets no calls and only Instantiate uses it.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        public static void Load(string name)
        {
            SceneManager.LoadScene(name);
            Frame();
        }

        public static void Click(GameObject target)
        {
            clicking = true;
            clickTarget = target;
            Frame();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02); i > 0; i--) Frame();
        }

        /// <summary>
        /// Each frame here is a fixed 0.02 s of scaled time with one FixedUpdate call per
        /// behaviour, whereas Unity measures frame length and may run FixedUpdate zero or several
        /// times. Awake and Start of new behaviours both wait for the next frame, while Unity calls
        /// Awake as soon as the component is added to an active object.
        /// </summary>
        public static void Frame()
        {
            frame++;
            time += 0.02 * Time.timeScale;
            var fresh = Behaviours().Where(m => !m.started).ToList();
            fresh.ForEach(m => m.started = true);
            fresh.ForEach(m => Call(m, "Awake"));
            fresh.ForEach(m => Call(m, "Start"));
            foreach (var m in Behaviours().Where(m => m.started)) Call(m, "FixedUpdate");
            // The click goes straight to every component of the named object, with no raycast or
            // collider check, unlike Unity's event system and OnMouseDown.
            if (clicking && clickTarget && clickTarget.activeSelf)
            {
                foreach (var component in clickTarget.components.ToList())
                {
                    Call(component, "OnMouseDown");
                    if (component is Button button) Safe(button.onClick.Invoke);
                    if (component is IPointerClickHandler handler) Safe(() => handler.OnPointerClick(new PointerEventData()));
                }
            }
            foreach (var m in Behaviours().Where(m => m.started)) Call(m, "Update");
            foreach (var routine in routines.ToList())
            {
                if (routine.frame < frame && time >= routine.wakeAt - 1e-9 && Alive(routine.owner))
                {
                    routines.Remove(routine);
                    Step(routine);
                }
            }
            clicking = false;
            clickTarget = null;
            EndFrame();
        }

        static void EndFrame()
        {
            foreach (var obj in doomed)
            {
                obj.destroyed = true;
                if (obj is GameObject gameObject)
                {
                    scene.Remove(gameObject);
                    gameObject.components.ForEach(c => c.destroyed = true);
                }
                else if (obj is Component component) component.gameObject.components.Remove(component);
            }
            doomed.Clear();
            routines.RemoveAll(r => !Alive(r.owner));
            if (sceneToLoad == null) return;
            doomed.AddRange(scene);
            sceneName = sceneToLoad;
            sceneToLoad = null;
            EndFrame();
            builders[sceneName]();
            SceneManager.Loaded(sceneName);
        }

        internal static void Step(Routine routine)
        {
            if (!Safe(routine.steps.MoveNext)) return;
            routine.frame = frame;
            routine.wakeAt = routine.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            routines.Add(routine);
        }

        static bool Alive(Component component) => component && component.gameObject;

        static IEnumerable<MonoBehaviour> Behaviours() =>
            scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()
                .Where(m => Alive(m) && m.gameObject.activeSelf);

        internal static MethodInfo Method(object target, string name) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);

        internal static void Call(object target, string name)
        {
            var method = Method(target, name);
            if (method != null) Safe(() => method.Invoke(target, null));
        }

        /// <summary>Logs a script's exception, as Unity does, and goes on.</summary>
        internal static bool Safe(Func<bool> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
                return false;
            }
        }

        internal static void Safe(Action action) => Safe(() => { action(); return true; });
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => 0.02f * timeScale;
        public static float unscaledDeltaTime => 0.02f;
    }

    public static class Input
    {
        /// <summary>
        /// Only button 0 can read as pressed here, while Unity reports buttons 1 and 2 as well.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.clicking;
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }
}
