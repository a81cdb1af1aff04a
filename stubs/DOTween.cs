// Stand-in for the DOTween plug-in (DG.Tweening): sequences of callbacks and float tweens, advanced
// at the engine's fixed steps by a hidden object kept across scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Sequence
    {
        float elapsed;
        readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();

        public Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            callbacks.Add(new KeyValuePair<float, TweenCallback>(atPosition, callback));
            return this;
        }
        internal bool Update(float deltaTime)
        {
            elapsed += deltaTime;
            foreach (KeyValuePair<float, TweenCallback> due in callbacks.FindAll(c => c.Key <= elapsed + 0.001f))
            {
                callbacks.Remove(due);
                due.Value();
            }
            return callbacks.Count == 0;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Func<float, bool>> running = new List<Func<float, bool>>();
        static DOTweenComponent component;

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Run(s.Update);
            return s;
        }
        /// <summary>
        /// This stub moves the value linearly and returns nothing, unlike DOTween, whose tweens
        /// default to an OutQuad ease and return a Tweener.
        /// </summary>
        public static void To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float start = getter(), elapsed = 0;
            Run(deltaTime =>
            {
                elapsed += deltaTime;
                if (elapsed >= duration - 0.001f) elapsed = duration;
                setter(start + (endValue - start) * elapsed / duration);
                return elapsed == duration;
            });
        }
        static void Run(Func<float, bool> update)
        {
            if (component == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                component = go.AddComponent<DOTweenComponent>();
            }
            running.Add(update);
        }
    }

    class DOTweenComponent : MonoBehaviour
    {
        /// <summary>
        /// Tweens advance here by the fixed time step. DOTween by default updates them in Update
        /// with the frame's delta time.
        /// </summary>
        void FixedUpdate()
        {
            foreach (Func<float, bool> update in DOTween.running.ToArray())
            {
                if (update(Time.fixedDeltaTime))
                {
                    DOTween.running.Remove(update);
                }
            }
        }
    }
}
