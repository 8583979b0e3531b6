// Stand-in for the game engine's objects and components: only the members that src/, example/ and
// tests/ use. A level is built in code with new GameObject(name) and AddComponent<T>().
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Takes the object out of the scene: Find misses it, its scripts and collider stop.</summary>
        public static void DestroyObject(Object obj)
        {
            if (obj is GameObject go)
            {
                go.destroyed = true;
                Engine.objects.Remove(go);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
        public Collider collider => (Collider)GetComponent(typeof(Collider));
        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public Collider collider => gameObject.collider;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public string tag => gameObject.tag;
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    /// <summary>A running coroutine; yielding it waits until it ends.</summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal Coroutine waitFor;
        internal bool done;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * new Vector3(0, 1, 0);

        public Vector3 forward
        {
            get => rotation * new Vector3(0, 0, 1);
            set => rotation = Quaternion.LookRotation(value);
        }

        /// <summary>Turns by the given degrees about the object's own axes.</summary>
        public void Rotate(Vector3 eulerAngles)
        {
            rotation = rotation * Quaternion.Euler(eulerAngles);
        }
    }

    /// <summary>Nothing is drawn; it only holds the state that scripts set.</summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class Material
    {
        public Color color = Color.white;
        public Vector2 mainTextureScale = new Vector2(1, 1);
    }

    /// <summary>An axis-aligned box: centre at the object's position, size its localScale.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        internal Vector3 force;

        public void AddForce(Vector3 f)
        {
            force += f;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    /// <summary>Renders nothing; scripts only move its transform.</summary>
    public class Camera : Behaviour
    {
    }
}
