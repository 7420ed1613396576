// Stand-in for the Unity engine's objects and frame loop, not the engine: only the members the
// game calls, plus Engine, the host's calls to run frames and list the active objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        [NonSerialized]
        internal bool mDestroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Only GameObjects are accepted: passing a component throws InvalidCastException here,
        /// while Unity's Destroy removes just that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.sToDestroy.Add((GameObject)obj);

        // Copies the object with its children and components; the copy is active and awakes.
        public static T Instantiate<T>(T original) where T : Object
        {
            var component = original as Component;
            GameObject source = component?.gameObject ?? original as GameObject;
            GameObject copy = Engine.Copy(source, null);
            // The copy is always activated and keeps the source's name, unlike Unity, where a copy
            // of an inactive object stays inactive and its name gets "(Clone)" appended.
            copy.SetActive(true);
            return component == null ? (T)(Object)copy : (T)(Object)copy.mComponents[source.mComponents.IndexOf(component)];
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.mDestroyed, bNull = b is null || b.mDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActive = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Add(typeof(Transform));
            Engine.sObjects.Add(this);
        }

        public Transform transform => (Transform)mComponents[0];
        public bool activeSelf => mActive;
        internal bool activeInHierarchy => mActive && !mDestroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        public T GetComponent<T>() => mComponents.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            // Only Awake is sent on activation, and nothing on deactivation; Unity also sends
            // OnEnable and OnDisable.
            mActive = value;
            if (activeInHierarchy)
                Engine.AwakeAll(this);
        }

        internal Component Add(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.mGameObject = this;
            if (component is Transform && mComponents.Count > 0)
                mComponents[0] = component;
            else
                mComponents.Add(component);
            if (activeInHierarchy)
                Engine.Awake(component);
            return component;
        }
    }

    public class Component : Object
    {
        [NonSerialized]
        internal GameObject mGameObject;

        public GameObject gameObject => mGameObject;
        public Transform transform => mGameObject.transform;
        public override string name { get => mGameObject.name; set => mGameObject.name = value; }

        public T GetComponent<T>() => mGameObject.GetComponent<T>();
        public bool CompareTag(string tag) => mGameObject.tag == tag;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it sends no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized]
        internal bool mAwoken, mStarted;

        /// <summary>
        /// Every yield waits exactly one frame, whatever value is yielded, so waits are not
        /// honoured as in Unity. The routine also keeps running while its object is inactive,
        /// whereas Unity stops it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.sCoroutines.Add((this, routine));
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        [NonSerialized]
        private Transform mParent;
        [NonSerialized]
        internal readonly List<Transform> mChildren = new List<Transform>();

        public Transform parent => mParent;

        public Vector3 position
        {
            // Parent scale is ignored, unlike Unity, where a child's local position is scaled by
            // its parents' scale.
            get => mParent is null ? localPosition : mParent.position + mParent.rotation * localPosition;
            set => localPosition = mParent is null ? value : mParent.rotation.inverse * (value - mParent.position);
        }

        public Quaternion rotation
        {
            get => mParent is null ? localRotation : mParent.rotation * localRotation;
            set => localRotation = mParent is null ? value : mParent.rotation.inverse * value;
        }

        public Vector3 up
        {
            get => rotation * Vector3.up;
            set => rotation = Quaternion.FromToRotation(Vector3.up, value);
        }

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        public void SetParent(Transform parent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Attach(parent);
            position = worldPosition;
            rotation = worldRotation;
        }

        internal void Attach(Transform parent)
        {
            mParent?.mChildren.Remove(this);
            mParent = parent;
            parent?.mChildren.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin, anchorMax;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> sObjects = new List<GameObject>();
        internal static readonly List<GameObject> sToDestroy = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> sCoroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static bool sInFrame;

        public static List<GameObject> ActiveObjects => sObjects.Where(o => o.activeInHierarchy).ToList();

        // Runs frames of Time.deltaTime each: Starts due, FixedUpdate, physics, Update, coroutines,
        // then destroys and a pending scene load.
        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                sInFrame = true;
                foreach (MonoBehaviour b in All<MonoBehaviour>())
                    if (!b.mStarted && Runs(b))
                    {
                        b.mStarted = true;
                        Send(b, "Start", null);
                    }
                // One FixedUpdate and one physics step run per frame; LateUpdate, OnEnable and
                // OnDisable are never sent, though Unity sends them.
                SendAll("FixedUpdate");
                Physics.Step();
                SendAll("Update");
                foreach (var c in sCoroutines.ToList())
                    if (c.owner.mDestroyed || !c.routine.MoveNext())
                        sCoroutines.Remove(c);
                sInFrame = false;
                foreach (GameObject o in sToDestroy.ToList())
                    Destroy(o);
                sToDestroy.Clear();
                Input.EndFrame();
                SceneManager.LoadPending();
            }
        }

        private static void SendAll(string message)
        {
            foreach (MonoBehaviour b in All<MonoBehaviour>())
                if (b.mStarted && Runs(b))
                    Send(b, message, null);
        }

        internal static List<T> All<T>() => ActiveObjects.SelectMany(o => o.mComponents.OfType<T>()).ToList();

        private static bool Runs(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        internal static void SendTo(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour b in target.mComponents.OfType<MonoBehaviour>().ToList())
                if (Runs(b))
                    Send(b, message, argument);
        }

        // The method declared by the most derived class that declares it is the one called.
        internal static void Send(MonoBehaviour b, string message, object argument)
        {
            for (Type type = b.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                    | BindingFlags.DeclaredOnly);
                if (method == null)
                    continue;
                method.Invoke(b, BindingFlags.DoNotWrapExceptions, null,
                    method.GetParameters().Length == 0 ? null : new[] { argument }, null);
                return;
            }
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour b && !b.mAwoken)
            {
                b.mAwoken = true;
                Send(b, "Awake", null);
            }
        }

        internal static void AwakeAll(GameObject o)
        {
            foreach (Component c in o.mComponents.ToList())
                Awake(c);
            foreach (Transform child in o.transform.mChildren.ToList())
                if (child.gameObject.activeSelf)
                    AwakeAll(child.gameObject);
        }

        internal static GameObject Copy(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name) { tag = source.tag, mActive = false };
            foreach (Component c in source.mComponents)
            {
                Component target = copy.Add(c.GetType());
                // Fields are copied as they are, so a reference to an object inside the copied
                // hierarchy still points at the original. Unity's Instantiate redirects such
                // references to the copy.
                for (Type type = c.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                        | BindingFlags.DeclaredOnly))
                        if (!field.IsDefined(typeof(NonSerializedAttribute), false) && !field.IsInitOnly)
                            field.SetValue(target, field.GetValue(c));
            }
            copy.transform.Attach(parent);
            copy.mActive = parent != null && source.mActive;
            foreach (Transform child in source.transform.mChildren)
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        internal static void Destroy(GameObject o)
        {
            if (o.mDestroyed)
                return;
            foreach (Transform child in o.transform.mChildren.ToList())
                Destroy(child.gameObject);
            foreach (MonoBehaviour b in o.mComponents.OfType<MonoBehaviour>())
                if (b.mAwoken)
                    Send(b, "OnDestroy", null);
            o.mDestroyed = true;
            o.mComponents.ForEach(c => c.mDestroyed = true);
            o.transform.Attach(null);
            sObjects.Remove(o);
        }

        internal static void Clear()
        {
            foreach (GameObject o in sObjects.ToList())
                Destroy(o);
            sToDestroy.Clear();
            sCoroutines.Clear();
            Physics.Clear();
        }
    }
}
