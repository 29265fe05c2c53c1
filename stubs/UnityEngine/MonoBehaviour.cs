// A stand-in for the Unity engine: MonoBehaviour's messages, coroutines and Invoke, run by Host.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool started;

        // Calls the script's own method of that name, private ones included, when it has one.
        internal object Send(string method, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Send(methodName));
        }

        public void StartCoroutine(string methodName, object value)
        {
            StartCoroutine((IEnumerator)Send(methodName, value));
        }

        // Runs to the first yield at once; Host runs the rest, a step a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Routine r = new Host.Routine { owner = this, body = routine };
            if (r.Step())
                Host.routines.Add(r);
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
