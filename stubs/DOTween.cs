// Stand-in for DOTween (DG.Tweening): float tweens made by DOTween.To. A hidden "[DOTween]"
// GameObject advances the running tweens by Time.deltaTime in its Update, so the engine's loop
// drives them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        internal Func<float> getter;
        internal Action<float> setter;
        internal float endValue, duration;
        float startValue, elapsed;
        bool started;

        /// <summary>
        /// Moves the value linearly from where it was at the first step; false once it is at the end.
        /// </summary>
        internal bool Step(float deltaTime)
        {
            if (!started)
            {
                startValue = getter();
                started = true;
            }
            elapsed += deltaTime;
            float t = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
            setter(startValue + (endValue - startValue) * t);
            return t < 1;
        }
    }

    public static class DOTween
    {
        static DOTweenComponent component;

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            if (component == null)
            {
                component = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(component);
            }
            Tweener tweener = new Tweener { getter = getter, setter = setter, endValue = endValue, duration = duration };
            component.tweens.Add(tweener);
            return tweener;
        }
    }

    class DOTweenComponent : MonoBehaviour
    {
        internal readonly List<Tweener> tweens = new List<Tweener>();

        void Update()
        {
            tweens.RemoveAll(t => !t.Step(Time.deltaTime));
        }
    }
}
