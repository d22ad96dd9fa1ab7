// Stand-in for DOTween (DG.Tweening), which is not on NuGet: scale tweens only, moved by the frame loop
// on scaled time, with ids, completion callbacks and Kill by id.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal object id;
        internal TweenCallback onComplete;
    }

    public class Tweener : Tween
    {
        internal Transform target;
        internal Vector3 from;
        internal Vector3 to;
        internal float duration;
        internal float elapsed;
    }

    public static class DOTween
    {
        internal static readonly List<Tweener> running = new List<Tweener>();

        public static void Kill(object id, bool complete = false)
        {
            foreach (Tweener t in running.ToArray())
            {
                if (Equals(t.id, id))
                {
                    running.Remove(t);
                    if (complete)
                    {
                        t.target.localScale = t.to;
                        if (t.onComplete != null)
                        {
                            t.onComplete();
                        }
                    }
                }
            }
        }

        internal static void Step(float dt)
        {
            foreach (Tweener t in running.ToArray())
            {
                if (!running.Contains(t))
                {
                    continue;
                }
                t.elapsed += dt;
                t.target.localScale = Vector3.Lerp(t.from, t.to, t.duration > 0f ? t.elapsed / t.duration : 1f);
                if (t.elapsed >= t.duration)
                {
                    running.Remove(t);
                    if (t.onComplete != null)
                    {
                        t.onComplete();
                    }
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Tweener t = new Tweener { target = target, from = target.localScale, to = endValue, duration = duration };
            DOTween.running.Add(t);
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
