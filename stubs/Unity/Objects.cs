// Stand-in for the Unity engine: objects, game objects, components and transforms, with only the members the
// project's scripts call. The scene they live in and the player loop that drives them are in Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Only a game object can be cloned in this stub: a component passed in fails the cast.
        /// Unity's Instantiate accepts a component, clones its whole game object and returns the
        /// copied component.
        /// </summary>
        public static Object Instantiate(Object original) => ((GameObject)original).Clone(null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => ((GameObject)original).Clone(position, rotation);

        // Removed at the end of the frame, or after t seconds; asked again, the earliest time holds.
        public static void Destroy(Object obj, float t = 0)
        {
            float at = Time.time + t;
            if (obj != null && (!Host.destroys.TryGetValue(obj, out float was) || at < was)) Host.destroys[obj] = at;
        }

        /// <summary>
        /// Unity sends OnDisable and OnDestroy to the scripts of an object destroyed here; this
        /// stub sends no messages and only marks and unlinks the objects.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
        {
            if (obj != null) obj.Remove();
        }

        internal virtual void Remove() => destroyed = true;

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Host.Live().SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
            var array = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return array;
        }

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
    }

    public class ScriptableObject : Object { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, asset;
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            components.Add(new Transform { gameObject = this });
            if (!asset) Host.Objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && !asset && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // A cloth brings a skinned mesh renderer, which can't stand beside a mesh renderer: the engine refuses it.
            if (type == typeof(Cloth) && GetComponent<MeshRenderer>() != null) return null;
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) c.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Waking calls Awake the first time and OnEnable each time; sleeping calls OnDisable.
        public void SetActive(bool value)
        {
            if (value == active) return;
            active = value;
            // Unity also notifies the components of children, and notifies nothing while a parent
            // is inactive; this stub notifies only this object's own components, whatever its
            // parents' state.
            foreach (var c in components.ToArray()) if (value) c.Wake(); else Host.Send(c, "OnDisable");
        }

        // Calls the method of that name on every component that has one, as the engine calls animation events.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray()) Host.Send(c, methodName, value);
        }

        public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Host.Live().FirstOrDefault(g => g.tag == tag);

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var g = new GameObject(type.ToString());
            // Unity also gives every primitive a MeshFilter; this stub adds only the renderer and
            // the collider.
            g.AddComponent<MeshRenderer>();
            g.AddComponent(type == PrimitiveType.Cube ? typeof(BoxCollider) : type == PrimitiveType.Sphere ? typeof(SphereCollider)
                : type == PrimitiveType.Capsule || type == PrimitiveType.Cylinder ? typeof(CapsuleCollider) : typeof(MeshCollider));
            return g;
        }

        // A copy of this object with its components' values, alive in the scene.
        internal GameObject Clone(Vector3? position, Quaternion? rotation)
        {
            var g = new GameObject(name + "(Clone)") { tag = tag, layer = layer, active = active };
            g.components.Clear();
            foreach (var c in components) g.components.Add(c.Copy(g));
            g.transform.parent = null;
            if (position != null) g.transform.position = position.Value;
            if (rotation != null) g.transform.rotation = rotation.Value;
            if (g.activeInHierarchy) foreach (var c in g.components.ToArray()) c.Wake();
            return g;
        }

        internal override void Remove()
        {
            base.Remove();
            Host.Objects.Remove(this);
            foreach (var child in Host.Objects.Where(o => o.transform.parent == transform).ToArray()) child.Remove();
            foreach (var c in components.ToArray()) c.Remove();
        }
    }

    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public class Component : Object
    {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        internal void Wake()
        {
            if (!awake) { awake = true; Host.Send(this, "Awake"); }
            Host.Send(this, "OnEnable");
        }

        internal Component Copy(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awake = c.started = false;
            return c;
        }

        internal override void Remove()
        {
            base.Remove();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Host.invokes.Add((Time.time + time, this, methodName));
        public static void print(object message) => Debug.Log(message);
    }

    public enum Space { World, Self }

    // Position and rotation are kept relative to the parent; the parent's scale is not applied.
    public class Transform : Component
    {
        Transform parentTransform;
        public Vector3 localPosition, localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set { Vector3 p = position; Quaternion r = rotation; parentTransform = value; position = p; rotation = r; }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? rotation * translation : translation;
        public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
    }
}
