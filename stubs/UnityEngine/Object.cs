// Unity engine stand-in, not the engine: the object model that the game's scripts call
// (objects, components, behaviours, transforms), with no renderer or physics behind it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False when null or destroyed, as scripts test it.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) Engine.Remove(go);
            obj.destroyed = true;
        }

        /// <summary>A component, enabled or not, on an active GameObject of the active scene.</summary>
        public static T FindObjectOfType<T>() where T : Object => Engine.Find<T>();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        /// <summary>The new object belongs to the active scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Also finds components on an inactive object.</summary>
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>Start, Update and the trigger messages are found by name, whatever their access.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the named method once that much scaled time has passed.</summary>
        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;

        /// <summary>Turns the position by angle degrees about the axis through point.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            double length = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            double kx = axis.x / length, ky = axis.y / length, kz = axis.z / length;
            double radians = angle * Math.PI / 180, cos = Math.Cos(radians), sin = Math.Sin(radians);
            Vector3 v = position - point;
            double dot = (kx * v.x + ky * v.y + kz * v.z) * (1 - cos);
            position = point + new Vector3(
                (float)(v.x * cos + (ky * v.z - kz * v.y) * sin + kx * dot),
                (float)(v.y * cos + (kz * v.x - kx * v.z) * sin + ky * dot),
                (float)(v.z * cos + (kx * v.y - ky * v.x) * sin + kz * dot));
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }
}
