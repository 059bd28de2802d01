// Stand-in for the Unity engine, written for this project: objects, components, scripts and the
// transform hierarchy, with Unity 4's names. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int ids;
        internal readonly int id = ++ids;
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(b, null)) return !Alive(a);
            if (ReferenceEquals(a, null)) return !Alive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Gives only the name in this stub, while Unity's ToString adds the object's type in
        /// parentheses after the name.
        /// </summary>
        public override string ToString() { return name; }

        public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
        public static void Destroy(Object o) { Destroy(o, 0); }
        public static void Destroy(Object o, float t)
        {
            if (Alive(o)) Host.destroys.Add(new KeyValuePair<Object, float>(o, Time.time + t));
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// A plain field in this stub, so any string is accepted; in Unity, assigning a tag that is
        /// not defined in the project throws.
        /// </summary>
        public string tag = "Untagged";
        internal bool self = true, prefab;
        internal readonly List<Component> comps = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        internal void Attach(Component c) { c.go = this; comps.Add(c); }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && self && (transform.parentT == null || transform.parentT.go.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public void SetActive(bool value)
        {
            self = value;
            if (value && !Host.building) Host.Wake(this);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (!Host.building) Host.Wake(this);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component GetComponent(Type type) { return comps.Find(c => type.IsInstanceOfType(c)); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component[] GetComponentsInChildren(Type type)
        {
            var found = new List<Component>();
            Collect(type, found);
            return found.ToArray();
        }
        void Collect(Type type, List<Component> found)
        {
            found.AddRange(comps.FindAll(c => type.IsInstanceOfType(c)));
            foreach (var kid in transform.kids)
                if (kid.go.activeInHierarchy) kid.go.Collect(type, found);
        }
        public void SendMessage(string methodName) { Host.Send(this, methodName); }

        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

        public static GameObject Find(string name) { return Host.Scene().Find(g => g.name == name); }
        /// <summary>
        /// Tags are never checked against a defined list here, unlike Unity, which throws when the
        /// tag is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Host.Scene().Find(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Scene().FindAll(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        internal GameObject go;
        public override string name { get { return go.name; } set { go.name = value; } }
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public bool active { get { return go.active; } set { go.active = value; } }
        public Collider collider { get { return go.collider; } }
        public Rigidbody rigidbody { get { return go.rigidbody; } }
        public ParticleEmitter particleEmitter { get { return go.particleEmitter; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public Component[] GetComponentsInChildren(Type type) { return go.GetComponentsInChildren(type); }
        internal virtual void Tick(float dt) { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub, so setting it runs no OnEnable or OnDisable, as Unity's
        /// enabled property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invocation { script = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        }
        public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.script == (object)this && i.method == methodName); }
        /// <summary>
        /// Returns nothing here, while Unity returns a Coroutine handle that can be passed to
        /// StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }
        public void StartCoroutine(string methodName) { Host.Call(this, methodName); }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> kids = new List<Transform>();
        public Vector3 localPosition;
        Quaternion localRot = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Quaternion localRotation { get { return localRot; } set { localRot = value.Normalized(); } }
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position; Quaternion r = rotation;
                if (parentT != null) parentT.kids.Remove(this);
                parentT = value;
                if (value != null) value.kids.Add(this);
                position = p; rotation = r;
            }
        }
        internal Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPosition); }
            set
            {
                if (parentT == null) { localPosition = value; return; }
                Vector3 s = parentT.lossyScale, l = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
                localPosition = new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value.Normalized(); }
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public int childCount { get { return kids.Count; } }
        public Transform GetChild(int index) { return kids[index]; }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public void Rotate(Vector3 eulerAngles) { localRotation = localRot * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }
        public void LookAt(Transform target) { LookAt(target, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp)
        {
            Vector3 d = target.position - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp);
        }
    }
}
