// Stand-in for the Unity engine, not the engine: objects, components and the transform hierarchy,
// with only the members that the scripts in src/ and the example use.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        internal virtual void Kill()
        {
            destroyed = true;
        }

        /// <summary>A destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == (other as Object);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Runs the IEnumerator method of that name at once up to its first yield, with the value
        /// as its one parameter. As in the engine, a method that takes another number of
        /// parameters than the call passes is not started, and an error is logged.
        /// </summary>
        public void StartCoroutine(string methodName, object value = null)
        {
            int passed = value == null ? 0 : 1;
            if (Engine.Method(this, methodName).GetParameters().Length != passed)
            {
                Debug.Log("Coroutine '" + methodName + "' couldn't be started: its parameters don't match the call");
                return;
            }
            var routine = new Engine.Routine { owner = this, name = methodName };
            routine.body = (System.Collections.IEnumerator)Engine.Send(this, methodName, value);
            Engine.routines.Add(routine);
            Engine.Resume(routine);
        }

        /// <summary>Ends this script's coroutines of that name, also the one that calls it.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Engine.Routine routine in Engine.routines)
            {
                if (ReferenceEquals(routine.owner, this) && routine.name == methodName)
                {
                    routine.stopped = true;
                }
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf { get; private set; } = true;

        internal bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>Turning an inactive object on calls Awake, if it has not run, and OnEnable at once.</summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                foreach (MonoBehaviour script in Scripts())
                {
                    Engine.Enable(script);
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>The first active object of that name that is not destroyed.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>Calls the method of that name on each of this object's scripts.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour script in Scripts())
            {
                Engine.Send(script, methodName, value);
            }
        }

        internal List<MonoBehaviour> Scripts()
        {
            return components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c);
        }

        /// <summary>Destroying an object destroys its components and children.</summary>
        internal override void Kill()
        {
            base.Kill();
            components.ForEach(c => c.Kill());
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.Kill();
            }
        }
    }

    /// <summary>
    /// World position adds up the parents' local positions; parents' scale and rotation are not
    /// applied to it.
    /// </summary>
    public class Transform : Component
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = new Quaternion(0, 0, 0, 1);

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        /// <summary>Rotates by the Euler angles in degrees, in local space.</summary>
        public void Rotate(Vector3 eulerAngles)
        {
            localRotation = localRotation * Quaternion.Euler(eulerAngles);
        }

        public Transform FindChild(string name)
        {
            return children.Find(child => child.gameObject.name == name);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }
}
