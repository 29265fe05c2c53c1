// A stand-in for the Unity engine: box colliders, rigidbodies moved by velocity, and Raycast. No solver.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;

        // A box of the transform's scale at its position.
        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            Vector3 s = (transform.localScale + other.transform.localScale) * 0.5f;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }

        // The distance along the ray at which it enters the box, or infinity when it misses.
        internal float Enter(Vector3 origin, Vector3 direction)
        {
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float low = transform.position[i] - transform.localScale[i] / 2, high = low + transform.localScale[i];
                if (direction[i] == 0.0f)
                {
                    if (origin[i] < low || origin[i] > high)
                        return float.PositiveInfinity;
                    continue;
                }
                float t1 = (low - origin[i]) / direction[i], t2 = (high - origin[i]) / direction[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter >= 0.0f && enter <= exit ? enter : float.PositiveInfinity;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest box of an active collider that the ray enters.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (Collider c in Host.Active<Collider>())
            {
                float t = c.Enter(origin, direction);
                if (t < nearest)
                {
                    nearest = t;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public enum ForceMode
    {
        VelocityChange
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += force;
        }
    }
}
