/*
 * Tweens of a Transform's position, scale and rotation. Making one starts it: it sets `from` at
 * once, then CommonMono moves it every frame (even while the target is inactive) and ends it
 * exactly at `to`. A newer tween of the same kind on the same Transform takes over from the older
 * one. `curve`, when set (also after construction), shapes the progress between from and to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Interpolate
{
    public abstract class Tween
    {
        public AnimationCurve curve;

        protected Transform target;
        protected Vector3 from, to;
        float seconds;
        bool stopped;

        // The running tween of each kind on each Transform.
        static Dictionary<(System.Type, Transform), Tween> running = new Dictionary<(System.Type, Transform), Tween>();

        protected Tween(Transform target, Vector3 from, Vector3 to, float seconds)
        {
            this.target = target;
            this.from = from;
            this.to = to;
            this.seconds = seconds;
        }

        // Called by each kind's constructor once its own fields are set.
        protected void Begin()
        {
            var key = (GetType(), target);
            Tween older;
            if (running.TryGetValue(key, out older))
                older.Stop();
            running[key] = this;
            CommonMono.instance.StartCoroutine(Run(key));
        }

        public void Stop()
        {
            stopped = true;
        }

        IEnumerator Run((System.Type, Transform) key)
        {
            float elapsed = 0f;
            while (!stopped && target != null)
            {
                if (elapsed >= seconds)
                {
                    Apply(to);
                    break;
                }
                float t = elapsed / seconds;
                if (curve != null)
                    t = curve.Evaluate(t);
                Apply(from + (to - from) * t);
                yield return null;
                elapsed += Time.deltaTime;
            }
            Tween current;
            if (running.TryGetValue(key, out current) && current == this)
                running.Remove(key);
        }

        protected abstract void Apply(Vector3 value);
    }

    public class Position : Tween
    {
        bool isLocal;

        public Position(Transform target, Vector3 from, Vector3 to, float seconds, bool isLocal = false) : base(target, from, to, seconds)
        {
            this.isLocal = isLocal;
            Begin();
        }

        protected override void Apply(Vector3 value)
        {
            if (isLocal)
                target.localPosition = value;
            else
                target.position = value;
        }
    }

    public class Scale : Tween
    {
        public Scale(Transform target, Vector3 from, Vector3 to, float seconds) : base(target, from, to, seconds)
        {
            Begin();
        }

        protected override void Apply(Vector3 value)
        {
            target.localScale = value;
        }
    }

    public class Eulers : Tween
    {
        bool isLocal;

        public Eulers(Transform target, Vector3 from, Vector3 to, float seconds, bool isLocal) : base(target, from, to, seconds)
        {
            this.isLocal = isLocal;
            Begin();
        }

        protected override void Apply(Vector3 value)
        {
            if (isLocal)
                target.localEulerAngles = value;
            else
                target.eulerAngles = value;
        }
    }
}
