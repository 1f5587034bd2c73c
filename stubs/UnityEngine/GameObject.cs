// Stand-in for the Unity 4 engine, which is not rebuilt here: GameObject, its components, activation
// (which runs Awake), lookups by name and tag, and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool keepOnLoad;
        [NonSerialized] bool active = true;
        readonly Transform ownTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.gameObject = this;
            components.Add(ownTransform);
            Engine.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";

        public Transform transform { get { return ownTransform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only Awake runs on activation; no OnEnable or OnDisable is sent, as Unity would do.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy)
            {
                Engine.Wake(this);
            }
        }

        /// <summary>Adds what [RequireComponent] names first; Awake runs now when active.</summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent needed in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(needed.type) == null)
                {
                    AddComponent(needed.type);
                }
            }
            Component made = (Component)Activator.CreateInstance(type);
            made.gameObject = this;
            // As Unity's serializer does, a script's public arrays and strings start empty, not null.
            foreach (FieldInfo f in made is MonoBehaviour ? type.GetFields(BindingFlags.Instance | BindingFlags.Public) : new FieldInfo[0])
            {
                if (f.GetValue(made) == null && (f.FieldType.IsArray || f.FieldType == typeof(string)))
                {
                    f.SetValue(made, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : "");
                }
            }
            components.Add(made);
            if (activeInHierarchy)
            {
                Engine.Wake(this);
            }
            return made;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only; a path with slashes, which Unity's Find reads through
            // the hierarchy, finds nothing here.
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, SendMessageOptions.RequireReceiver);
        }

        /// <summary>Calls the method, whatever its access, on every MonoBehaviour here, enabled or not.</summary>
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            if (activeInHierarchy && !Engine.Send(this, methodName) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }
}
