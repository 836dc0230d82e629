// Stand-in for the Unity engine's objects and components (namespace UnityEngine): only the members the
// scripts in src/ call, plus what a start needs to build a scene (a GameObject's constructor, AddComponent,
// Transform.parent). It is not Unity: it keeps state and draws nothing; Engine runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Removes a GameObject, children included, at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);

        /// <summary>Keeps a root GameObject, children included, when the next scene loads.</summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    public class GameObject : Object
    {
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy) Engine.Wake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>This object and its children, active ones only.</summary>
        public Component[] GetComponentsInChildren(Type type) => GetComponentsInChildren<Component>().Where(type.IsInstanceOfType).ToArray();

        public T[] GetComponentsInChildren<T>() => activeInHierarchy
            ? components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray()
            : new T[0];

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    /// <summary>
    /// Position, angles and scale. A child's position is its parent's position plus its localPosition;
    /// angles and scale are not passed on to children. Angles read back in [0, 360).
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 angles;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 localEulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Vector3 eulerAngles
        {
            get => localEulerAngles;
            set => localEulerAngles = value;
        }

        static float Wrap(float degrees)
        {
            degrees %= 360;
            if (degrees < 0) degrees += 360;
            return degrees >= 360 ? 0 : degrees;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        /// <summary>Runs the routine to its first yield now, then on each frame until it ends.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.coroutines.Add((this, routine));
        }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    /// <summary>A blank image; only its name is kept.</summary>
    public class Sprite : Object { }

    /// <summary>A blank font; only its name is kept.</summary>
    public class Font : Object { }

    /// <summary>No sound is made here.</summary>
    public class AudioSource : Component
    {
        public float pitch = 1;

        public void Play() { }

        public void Pause() { }
    }
}
