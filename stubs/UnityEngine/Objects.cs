// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and RectTransform, with Coroutine, WaitForSeconds and AddComponentMenu.
// The objects live in the one scene that Host runs; there is no physics and no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool Gone(Object o) => o is null || o.destroyed;

        // As in Unity, a destroyed object compares equal to null and tests false.
        public static implicit operator bool(Object o) => !Gone(o);
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Gone(a) && Gone(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj) => Host.Destroy(obj);
        public static void DontDestroyOnLoad(Object target) => Host.Keep(target);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Instantiate(original, position, rotation);

        internal Object ShallowCopy() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, inScene;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool join)
        {
            this.name = name;
            Attach(new Transform());
            if (join)
                Host.Join(this);
        }

        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            if (!value)
                Host.SendDisable(this);
            active = value;
            if (value)
                Host.WakeTree(this);
        }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            // A UI object carries a RectTransform in place of its Transform.
            if (componentType.Namespace == "UnityEngine.UI" && !(transform is RectTransform))
                transform.MoveTo(new RectTransform(), this);
            Attach(component);
            Host.Added(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

        public Component[] GetComponentsInChildren(Type type)
        {
            var found = new List<Component>();
            if (activeInHierarchy)
            {
                found.AddRange(components.Where(c => !c.destroyed && type.IsInstanceOfType(c)));
                foreach (var child in transform.children)
                    found.AddRange(child.gameObject.GetComponentsInChildren(type));
            }
            return found.ToArray();
        }

        public static GameObject Find(string name) => Host.Find(name);

        public ParticleEmitter particleEmitter => (ParticleEmitter)GetComponent(typeof(ParticleEmitter));
        public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public Component GetComponent(Type type) => owner.GetComponent(type);

        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));

        // Gives a copy made by Instantiate its own state where a shallow copy would share it.
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            // Setting enabled back to true sends nothing through Host here, while Unity calls
            // OnEnable when enabled goes from false to true on an active object.
            set
            {
                if (isEnabled && !value)
                    Host.SendDisable(this);
                isEnabled = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Call(this, methodName));
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    // Positions and rotations are kept relative to the parent, as in Unity; there is no scale.
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var (worldPosition, worldRotation) = (position, rotation);
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Transform root => parentTransform is null ? this : parentTransform.root;

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 position) => rotation * position + this.position;
        public Vector3 InverseTransformPoint(Vector3 position) => Quaternion.Inverse(rotation) * (position - this.position);
        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
        public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);

        public void LookAt(Transform target)
        {
            var direction = target.position - position;
            if (direction != Vector3.zero)
                rotation = Quaternion.LookRotation(direction, Vector3.up);
        }

        internal void MoveTo(Transform replacement, GameObject owner)
        {
            replacement.owner = owner;
            owner.components[0] = replacement;
            replacement.localPosition = localPosition;
            replacement.localRotation = localRotation;
            replacement.children = children;
            children.ForEach(child => child.parentTransform = replacement);
            replacement.parentTransform = parentTransform;
            parentTransform?.children.Remove(this);
            parentTransform?.children.Add(replacement);
        }

        internal override void Cloned()
        {
            children = new List<Transform>();
            parentTransform = null;
        }
    }

    public sealed class RectTransform : Transform
    {
        /// <summary>
        /// The anchor properties only store what is set, so changing anchoredPosition does not move
        /// position here, as it would in Unity.
        /// </summary>
        public Vector2 anchoredPosition { get; set; }
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }
    }
}
