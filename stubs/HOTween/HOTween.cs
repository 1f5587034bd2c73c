// Stand-in for the HOTween tween library, which is not here: tweens of a target's Vector3 properties
// by name (a Quaternion property is given as euler angles), linear over scaled game time, with the
// OnComplete callback. A hidden object kept across scenes moves them in its Update.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween.Core
{
    public static class TweenDelegate
    {
        public delegate void TweenCallback();
    }
}

namespace Holoville.HOTween
{
    public enum CallbackType
    {
        OnComplete,
    }

    public class TweenParms
    {
        internal readonly List<(string name, Vector3 value, bool relative)> props = new List<(string, Vector3, bool)>();

        public TweenParms Prop(string propName, object endValue)
        {
            return Prop(propName, endValue, false);
        }

        public TweenParms Prop(string propName, object endValue, bool isRelative)
        {
            // Only Vector3 end values are taken, and a Quaternion property is read as euler
            // angles; HOTween itself also tweens floats, colors and other types, but here any
            // other value throws InvalidCastException at this cast.
            props.Add((propName, (Vector3)endValue, isRelative));
            return this;
        }
    }

    public class Tweener
    {
        internal object target;
        internal float duration, elapsed;
        internal List<(PropertyInfo property, Vector3 from, Vector3 to)> props;
        internal TweenDelegate.TweenCallback onComplete;
        internal bool finished;

        public Tweener ApplyCallback(CallbackType callbackType, TweenDelegate.TweenCallback callback)
        {
            // The callback type is ignored and every callback becomes the one called on
            // completion, unlike HOTween, which keeps one callback per type.
            onComplete = callback;
            return this;
        }

        /// <summary>False once done, or once its target was destroyed.</summary>
        internal bool Step(float deltaTime)
        {
            if (target is Object && (Object)target == null)
            {
                return false;
            }
            elapsed += deltaTime;
            float t = duration <= 0 ? 1 : System.Math.Min(elapsed / duration, 1);
            foreach ((PropertyInfo property, Vector3 from, Vector3 to) in props)
            {
                Vector3 value = from + (to - from) * t;
                property.SetValue(target, property.PropertyType == typeof(Quaternion) ? Quaternion.Euler(value) : (object)value);
            }
            finished = t >= 1;
            return !finished;
        }
    }

    public static class HOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static GameObject updater;

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            if (updater == null)
            {
                tweens.Clear();
                updater = new GameObject("HOTween");
                updater.AddComponent<TweenUpdater>();
                Object.DontDestroyOnLoad(updater);
            }
            Tweener tweener = new Tweener { target = target, duration = duration };
            tweener.props = parms.props.Select(p =>
            {
                // Only properties are looked up, while HOTween can also tween public fields.
                PropertyInfo property = target.GetType().GetProperty(p.name);
                object now = property.GetValue(target);
                Vector3 from = now is Quaternion ? ((Quaternion)now).eulerAngles : (Vector3)now;
                return (property, from, p.relative ? from + p.value : p.value);
            }).ToList();
            tweens.Add(tweener);
            return tweener;
        }

        class TweenUpdater : MonoBehaviour
        {
            void Update()
            {
                foreach (Tweener tweener in tweens.ToArray())
                {
                    if (!tweener.Step(Time.deltaTime))
                    {
                        tweens.Remove(tweener);
                        if (tweener.finished && tweener.onComplete != null)
                        {
                            tweener.onComplete();
                        }
                    }
                }
            }
        }
    }
}
