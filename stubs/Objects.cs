// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform. Objects are in the current scene unless made prefabs; Instantiate deep-copies one
// into the scene. Messages (Start, Update, Invoke, BroadcastMessage...) are found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; } = "";
        internal bool destroyed;

        /// <summary>
        /// Always returns the cloned GameObject, even when a component is passed; Unity returns the
        /// matching component of the clone.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject go = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = go.CloneInto(null, new Dictionary<object, object>());
            clone.name = go.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>Destroys the object (a GameObject with its children, or one component) after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t = 0) => Engine.ScheduleDestroy(obj, t);

        /// <summary>
        /// Gives the bare name; Unity's Object.ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() => name;
    }

    public enum Space { World, Self }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.Register(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
        public Collider collider => (Collider)GetComponent(typeof(Collider));
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public Animation animation => (Animation)GetComponent(typeof(Animation));
        public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));

        /// <summary>
        /// Only sets the flag; no OnEnable or OnDisable message is sent, as Unity would send.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public void SetActiveRecursively(bool value)
        {
            activeSelf = value;
            foreach (Transform child in transform) child.gameObject.SetActiveRecursively(value);
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.type) == null) AddComponent(req.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>Components of the type on this object and its active children.</summary>
        public Component[] GetComponentsInChildren(Type type)
        {
            var found = new List<Component>();
            void Walk(GameObject go)
            {
                found.AddRange(go.components.Where(type.IsInstanceOfType));
                foreach (Transform child in go.transform)
                    if (child.gameObject.activeSelf) Walk(child.gameObject);
            }
            Walk(this);
            return found.ToArray();
        }

        /// <summary>Calls the named method on every behaviour of this object and its children.</summary>
        public void BroadcastMessage(string method, object arg)
        {
            SendMessage(method, arg);
            foreach (Transform child in transform) child.gameObject.BroadcastMessage(method, arg);
        }
        /// <summary>
        /// A name that no behaviour has is silently ignored; Unity's SendMessage by default logs an
        /// error when nothing receives it.
        /// </summary>
        public void SendMessage(string method, object arg)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(method, arg);
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also accepts a slash-separated hierarchy path.
        /// </summary>
        public static GameObject Find(string name) => Engine.SceneObjects().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// An undefined tag gives an empty array here, or null from FindGameObjectWithTag, where
        /// Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.SceneObjects().Where(g => g.tag == tag).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => Engine.SceneObjects().FirstOrDefault(g => g.tag == tag);

        internal GameObject CloneInto(Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.SetLocal(transform.localPosition, transform.localRotation);
            if (parent != null) copy.transform.AttachLocal(parent);
            foreach (var c in components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.Children.ToList()) child.gameObject.CloneInto(copy.transform, map);
            if (parent == null)
                foreach (var pair in map.ToList())
                    if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
            return copy;
        }

        /// <summary>
        /// Copies every instance field, private and non-serialized ones included, unlike Unity's
        /// Instantiate, which copies serialized fields only; arrays not mapped to a clone are
        /// shallow-cloned.
        /// </summary>
        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(src);
                    if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
                    else if (v is Array a) v = a.Clone();
                    f.SetValue(dst, v);
                }
            if (src is Animation sa) ((Animation)dst).CopyFrom(sa);
        }
    }

    public class Component : Object
    {
        GameObject owner;
        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public new string name { get => owner.name; set => owner.name = value; }
        public Renderer renderer => owner.renderer;
        public Rigidbody rigidbody => owner.rigidbody;
        public Collider collider => owner.collider;
        public AudioSource audio => owner.audio;
        public Animation animation => owner.animation;
        public GUITexture guiTexture => owner.guiTexture;
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
        internal bool awoken, started;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Toggling enabled calls no OnEnable or OnDisable here, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public void Invoke(string method, float time) => Engine.AddInvoke(this, method, time);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        /// <summary>Calls a method of this behaviour by name, private ones too; false when it has none.</summary>
        internal bool Call(string method, object arg = null)
        {
            MethodInfo m = null;
            for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
            if (m == null) return false;
            object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
            if (result is IEnumerator routine) StartCoroutine(routine);
            return true;
        }
    }

    public sealed class Coroutine { internal IEnumerator routine; internal MonoBehaviour owner; internal float wakeAt; internal int frame; }

    public class Transform : Component, IEnumerable
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Transform parentT;
        internal readonly List<Transform> Children = new List<Transform>();

        internal void SetLocal(Vector3 p, Quaternion r) { localPos = p; localRot = r; }
        internal void AttachLocal(Transform p) { parentT = p; p.Children.Add(this); }

        /// <summary>Setting the parent keeps the world pose.</summary>
        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 p = position; Quaternion r = rotation;
                parentT?.Children.Remove(this);
                parentT = value;
                value?.Children.Add(this);
                position = p; rotation = r;
            }
        }

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }
        public Vector3 position
        {
            get => parentT == null ? localPos : parentT.position + parentT.rotation * localPos;
            set => localPos = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRot : parentT.rotation * localRot;
            set => localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 right => rotation * Vector3.right;

        public Vector3 TransformDirection(Vector3 v) => rotation * v;
        public void Rotate(float x, float y, float z, Space space = Space.Self)
        {
            if (space == Space.Self) localRotation = localRot * Quaternion.Euler(x, y, z);
            else rotation = Quaternion.Euler(x, y, z) * rotation;
        }
        public void Translate(float x, float y, float z, Space space = Space.Self)
            => position += space == Space.Self ? rotation * new Vector3(x, y, z) : new Vector3(x, y, z);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);

        /// <summary>
        /// Looks only at direct children by exact name; Unity's Transform.Find also follows
        /// slash-separated paths.
        /// </summary>
        public Transform Find(string childName) => Children.FirstOrDefault(c => c.name == childName);
        public IEnumerator GetEnumerator() => Children.ToList().GetEnumerator();
    }
}
