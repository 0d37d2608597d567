// A plain stand-in for the engine's API, so that the scripts run without the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public string name;

        /// <summary>
        /// Unlike Unity, which leaves out inactive objects by default, this returns everything
        /// still in the scene list, inactive objects and disabled components included.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.scene.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();

        // A clone with copies of the original's components and their field values.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.SetActive(original.activeSelf);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(component.GetType());
                for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(Members | BindingFlags.DeclaredOnly))
                        field.SetValue(copy, field.GetValue(component));
                clone.Add(copy);
            }
            return clone;
        }

        // The object leaves play.
        public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);

        internal static void Call(Component component, string methodName, object[] args)
        {
            var method = component.GetType().GetMethod(methodName, Members);
            if (method != null && method.GetParameters().Length == args.Length) method.Invoke(component, args);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = Add(new Transform());
            scene.Add(this);
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            Call(component, "Awake", new object[0]);
            return component;
        }

        public T AddComponent<T>() where T : Component, new() => Add(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public bool CompareTag(string tag) => this.tag == tag;
        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable and makes the
        /// children inactive in the hierarchy.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        // Calls the method, private ones too, on each script of the object.
        public void SendMessage(string methodName, params object[] value)
        {
            // Objects without the method are skipped silently, where Unity by default logs an
            // error; here the arguments must also match the method's parameter count.
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    // A child follows its parent: its position and rotation are kept relative to the parent's.
    public class Transform : Component
    {
        Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPosition;
        Quaternion local = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : parent.rotation.inverse * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? local : parent.rotation * local;
            set => local = parent == null ? value : parent.rotation.inverse * value;
        }

        // Kept normalised.
        public Quaternion localRotation { get => local; set => local = value.normalized; }
        public Vector3 forward => rotation * Vector3.forward;

        public void SetParent(Transform p)
        {
            var (worldPosition, worldRotation) = (position, rotation);
            parent = p;
            p.children.Add(this);
            (position, rotation) = (worldPosition, worldRotation);
        }

        public void Translate(Vector3 v) => position += rotation * v;
        public void Rotate(float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);
        public Vector3 TransformDirection(Vector3 v) => rotation * v;

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            var degrees = 180 / MathF.PI;
            rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * degrees, MathF.Atan2(d.x, d.z) * degrees, 0);
        }
    }
}
