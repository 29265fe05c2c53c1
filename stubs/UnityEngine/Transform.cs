// A stand-in for the Unity engine: Transform and RectTransform, with rotation kept as euler angles.
using System;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        // Setting the parent keeps localPosition.
        public Transform parent { get; set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // From the yaw alone: the scripts turn objects only about up.
        public Vector3 forward
        {
            get
            {
                double yaw = eulerAngles.y * Math.PI / 180.0;
                return new Vector3((float)Math.Sin(yaw), 0.0f, (float)Math.Cos(yaw));
            }
        }

        public void Rotate(Vector3 axis, float angle)
        {
            eulerAngles += axis * angle;
        }

        // In the object's own axes, as Unity's default, or in the world's.
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.World)
            {
                position += translation;
                return;
            }
            Vector3 f = forward;
            Vector3 right = new Vector3(f.z, 0.0f, -f.x);
            position += right * translation.x + Vector3.up * translation.y + f * translation.z;
        }
    }

    public class RectTransform : Transform
    {
    }

    public enum Space
    {
        World,
        Self
    }
}
