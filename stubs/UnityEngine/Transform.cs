// Stand-in for the engine's Transform: local values, sums up the parent chain (parents' turns are
// not applied to children), Rotate and LookAt.
using System;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Transform parent;

        public Vector3 position
        {
            get
            {
                Vector3 Sum = localPosition;
                for (Transform t = parent; t != null; t = t.parent)
                {
                    Sum = new Vector3(Sum.x + t.localPosition.x, Sum.y + t.localPosition.y, Sum.z + t.localPosition.z);
                }
                return Sum;
            }
        }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 Sum = localRotation.eulerAngles;
                for (Transform t = parent; t != null; t = t.parent)
                {
                    Vector3 Angles = t.localRotation.eulerAngles;
                    Sum = new Vector3(Sum.x + Angles.x, Sum.y + Angles.y, Sum.z + Angles.z);
                }
                return Wrap(Sum);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            Vector3 Angles = localRotation.eulerAngles;
            // Euler angles are simply added here, whereas Unity's Rotate composes a quaternion
            // about the object's own axes; the two differ once more than one axis turns.
            localRotation = Quaternion.Euler(Angles.x + eulers.x, Angles.y + eulers.y, Angles.z + eulers.z);
        }

        // Turns +z toward the target.
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 From = position;
            float dx = worldPosition.x - From.x, dy = worldPosition.y - From.y, dz = worldPosition.z - From.z;
            float Yaw = Mathf.Atan2(dx, dz) * Mathf.Rad2Deg;
            float Pitch = -Mathf.Atan2(dy, Mathf.Sqrt(dx * dx + dz * dz)) * Mathf.Rad2Deg;
            localRotation = Quaternion.Euler(Pitch, Yaw, 0);
        }

        internal static Vector3 Wrap(Vector3 angles)
        {
            return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));
        }

        static float Wrap(float angle)
        {
            float Kept = angle % 360f;
            return Kept < 0 ? Kept + 360f : Kept;
        }
    }
}
