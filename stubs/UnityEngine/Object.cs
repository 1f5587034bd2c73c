// Stand-in for the Unity 4 engine, which is not rebuilt here: Object, the root of every engine object,
// with Unity's null for destroyed objects, Instantiate, Destroy at the end of the frame,
// DontDestroyOnLoad and FindObjectsOfType.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661 // Equals stays by reference, as engine objects are kept in sets.
    public class Object
    {
        static int serial;
        [NonSerialized] internal readonly int id = ++serial;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool Alive { get { return !destroyed; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || !a.Alive;
            bool bNull = (object)b == null || !b.Alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>A copy of a GameObject with its children, named "name(Clone)", active, Awake run.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject copy = Clone(original);
            // Unlike Unity, which keeps the original's active state, this stub always activates
            // the copy, so an inactive original still gives an active clone.
            copy.SetActive(true);
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Clone(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(true);
            return copy;
        }

        static GameObject Clone(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied in this stub: passing a component throws
            // InvalidCastException, whereas Unity copies the component's GameObject and returns
            // the copied component.
            GameObject copy = CloneTree((GameObject)original, map);
            copy.name = original.name + "(Clone)";
            // Serialized fields are copied; references into the copied tree point at the copies.
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Private fields of game scripts are skipped here even when marked
                        // [SerializeField], while Unity copies those fields.
                        if (f.IsNotSerialized || !(f.IsPublic || t.Assembly == typeof(Object).Assembly))
                        {
                            continue;
                        }
                        object value = f.GetValue(pair.Key);
                        Object mapped;
                        if (value is Object && map.TryGetValue((Object)value, out mapped))
                        {
                            value = mapped;
                        }
                        f.SetValue(pair.Value, value);
                    }
                }
            }
            return copy;
        }

        static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.SetActive(false);
            copy.tag = original.tag;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component made = (Component)Activator.CreateInstance(c.GetType());
                made.gameObject = copy;
                copy.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.Attach(copy.transform);
                childCopy.SetActive(child.gameObject.activeSelf);
            }
            return copy;
        }

        /// <summary>Takes effect at the end of the frame; a GameObject goes with its children.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Engine.pendingDestroy.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.keepOnLoad = true;
        }

        /// <summary>The components of that type on active objects, as an array of that type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            // Only components are searched in this stub, so asking for GameObject gives an empty
            // array, unlike Unity, which returns the active GameObjects.
            Component[] found = Engine.ActiveComponents().Where(type.IsInstanceOfType).ToArray();
            Array result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }
#pragma warning restore 660, 661
}
