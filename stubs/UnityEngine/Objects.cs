// Stand-in for the Unity engine: scene objects, components and coroutines, driven by Engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        public static void Destroy(Object obj) => Engine.doomed.Add(obj);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.scene.Where(o => o.activeSelf).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();

        /// <summary>
        /// Copies a GameObject with its components. Fields that point at the original or its components,
        /// and onClick listeners that call them, point at the copy's.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
        {
            // Only a GameObject can be copied: a component passed in makes source null and the
            // next line throw, whereas Unity clones the component's object and returns the copy's
            // component.
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(source.activeSelf);
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [source] = copy };
            copy.components.Clear();
            foreach (var component in source.components)
            {
                // The copy is shallow, so arrays, lists and other unmapped objects stay shared
                // with the original, where Unity copies serialized fields.
                map[component] = component.MemberwiseClone();
                copy.components.Add((Component)map[component]);
            }
            foreach (var component in copy.components)
            {
                for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(component);
                        if (value is Events.UnityEvent unityEvent) field.SetValue(component, unityEvent.Remap(map));
                        else if (value != null && map.TryGetValue(value, out var mapped)) field.SetValue(component, mapped);
                    }
                }
            }
            copy.transform = copy.components.OfType<Transform>().First();
            copy.transform.parent = parent;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform replacement)
            {
                components.Remove(transform);
                transform = replacement;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Checks only each object's own active flag and matches whole names, while Unity needs the
        /// object to be active in the hierarchy and also accepts paths with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Transform parent;

        public Vector3 position
        {
            // Parent rotation and scale are ignored here, whereas Unity applies them.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, steps = routine });

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Method(this, methodName).Invoke(this, null));

        public void Invoke(string methodName, float time) => StartCoroutine(InvokeLater(methodName, time));

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
