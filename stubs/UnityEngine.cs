// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Events, TMPro): components and their life cycle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null check in this stub; Unity's also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;
    }

    public class Component : Object
    {
        internal bool awoken;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object
    {
        private readonly List<Component> components = new();

        public GameObject() => this.transform = AddComponent<Transform>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeSelf)
                Enable(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            activeSelf = value;
            components.ToList().ForEach(value ? Enable : c => Call(c, "OnDisable"));
        }

        /// <summary>
        /// Unlike Unity, which by default logs an error when no component takes the message, this
        /// skips it silently; Start and Update run only when sent.
        /// </summary>
        public void SendMessage(string name) => components.ToList().ForEach(c => Call(c, name));

        private static void Enable(Component c)
        {
            if (!c.awoken)
                Call(c, "Awake");
            c.awoken = true;
            Call(c, "OnEnable");
        }

        private static void Call(Component c, string name)
        {
            var flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var t = c.GetType();
            while (t != null && t.GetMethod(name, flags, Type.EmptyTypes) == null)
                t = t.BaseType;
            t?.GetMethod(name, flags, Type.EmptyTypes).Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public record struct Vector3(float x, float y, float z);

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new(1, 1, 1);
    }

    public class SerializeField : Attribute { }
    public class CreateAssetMenuAttribute : Attribute { public string menuName, fileName; }
    public class ScriptableObject : Object { }
    public class Texture : Object { public int width, height; }
    public class Sprite : Object { }
    public class Material : Object { public Texture mainTexture; }
    /// <summary>
    /// A plain field here; Unity's material property gives the renderer its own copy of the
    /// material.
    /// </summary>
    public class Renderer : Component { public Material material = new(); }
    public class SpriteRenderer : Renderer { public Sprite sprite; }
    public class TextMesh : Component { public string text; }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) => (this.width, this.height) = (width, height);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text; }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        private Action<T0> calls;
        public void AddListener(Action<T0> call) => calls += call;
        public void Invoke(T0 arg) => calls?.Invoke(arg);
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.MonoBehaviour { public string text { get; set; } }
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour { public string text { get; set; } }
}
