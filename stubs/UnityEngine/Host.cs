// A stand-in for the Unity engine: the host's frame loop, which Unity itself runs in a real build.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1.0f / 60.0f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            float wakeTime;

            // False once the coroutine has ended, or its object is gone or inactive.
            public bool Step()
            {
                if (owner == null || !owner.gameObject.activeSelf)
                    return false;
                if (Time.time < wakeTime)
                    return true;
                if (!body.MoveNext())
                    return false;
                if (body.Current is WaitForSeconds wait)
                    wakeTime = Time.time + wait.seconds;
                return true;
            }
        }

        // The components of that type on active objects.
        internal static IEnumerable<T> Active<T>()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Active<MonoBehaviour>().ToList();
        }

        /// <summary>
        /// Unlike Unity, physics runs once per frame with no FixedUpdate: triggers fire before
        /// Update, and rigidbodies move by velocity after LateUpdate.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;

            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }

            Triggers();

            foreach (MonoBehaviour b in Behaviours().Where(b => b != null))
                b.Send("Update");

            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (due.owner != null)
                    due.owner.Send(due.method);
            }

            foreach (Routine r in routines.ToList())
            {
                if (!r.Step())
                    routines.Remove(r);
            }

            foreach (MonoBehaviour b in Behaviours().Where(b => b != null))
                b.Send("LateUpdate");

            foreach (Rigidbody rb in Active<Rigidbody>().ToList())
                rb.transform.position += rb.velocity * Time.deltaTime;
        }

        // OnTriggerEnter both ways for each pair of active colliders, one a trigger, that began to overlap.
        static void Triggers()
        {
            List<Collider> colliders = Active<Collider>().ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Unity also needs a Rigidbody on one of the two before it sends
                    // OnTriggerEnter; here a trigger alone is enough.
                    if ((a.isTrigger || b.isTrigger) && a.Overlaps(b))
                        now.Add((a, b));
                }
            }
            foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p)))
            {
                Enter(a, b);
                Enter(b, a);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Enter(Collider self, Collider other)
        {
            if (self == null || !self.gameObject.activeSelf)
                return;
            foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                b.Send("OnTriggerEnter", other);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < (int)System.Math.Round(seconds / FrameTime); i++)
                Frame();
        }

        // A new scene: every object destroyed and the clock back at 0.
        public static void Clear()
        {
            foreach (GameObject o in objects.ToList())
                Object.Destroy(o);
            invokes.Clear();
            routines.Clear();
            touching.Clear();
            Time.time = 0.0f;
        }
    }
}
