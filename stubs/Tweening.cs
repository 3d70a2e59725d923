// Stand-in for the tween library: each call takes its value from where it is to the target over
// the duration, linearly and in scaled time, advanced every frame whether or not the object is
// active, and ends exactly on the target; a duration of 0 sets it at once.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class Tweener
    {
        internal static List<Tweener> running = new List<Tweener>();
        Component target;
        float duration, elapsed;
        Action<float> apply;

        internal static Tweener Start(Component target, float duration, Action<float> apply)
        {
            Tweener tween = new Tweener { target = target, duration = duration, apply = apply };
            if (duration <= 0)
                apply(1);
            else
                running.Add(tween);
            return tween;
        }

        internal static void Advance(float seconds)
        {
            foreach (Tweener tween in running.ToList())
            {
                tween.elapsed += seconds;
                if (!tween.target.gameObject.destroyed)
                    tween.apply(Math.Min(tween.elapsed / tween.duration, 1));
                if (tween.elapsed >= tween.duration || tween.target.gameObject.destroyed)
                    running.Remove(tween);
            }
        }
    }

    public static class TweenExtensions
    {
        public static Tweener DOMove(this Transform transform, Vector3 to, float duration)
        {
            Vector3 from = transform.position;
            return Tweener.Start(transform, duration, k => transform.position = Vector3.Lerp(from, to, k));
        }

        public static Tweener DOLocalMove(this Transform transform, Vector3 to, float duration)
        {
            Vector3 from = transform.localPosition;
            return Tweener.Start(transform, duration, k => transform.localPosition = Vector3.Lerp(from, to, k));
        }

        public static Tweener DOScale(this Transform transform, float to, float duration)
        {
            Vector3 from = transform.localScale;
            return Tweener.Start(transform, duration, k => transform.localScale = Vector3.Lerp(from, Vector3.one * to, k));
        }

        public static Tweener DORotate(this Transform transform, Vector3 to, float duration)
        {
            Vector3 from = transform.rotation.eulerAngles;
            // Euler angles are lerped component by component, so going from 350 to 10 turns back
            // through 340 degrees, whereas DOTween's default rotate mode takes the shortest way.
            return Tweener.Start(transform, duration, k => transform.rotation = new Quaternion { eulerAngles = Vector3.Lerp(from, to, k) });
        }

        public static Tweener DOFade(this Image image, float to, float duration)
        {
            float from = image.color.a;
            return Tweener.Start(image, duration, k => image.color = new Color(image.color.r, image.color.g, image.color.b, k >= 1 ? to : from + (to - from) * k));
        }

        public static Tweener DOColor(this Image image, Color to, float duration)
        {
            Color from = image.color;
            return Tweener.Start(image, duration, k => image.color = Color.Lerp(from, to, k));
        }
    }
}
