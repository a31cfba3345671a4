// Stand-in for Unity's physics: box colliders as axis-aligned boxes, rays against them, rigidbodies
// that keep their constraints, velocity and added forces. Nothing moves by itself; contacts are
// found each frame by Engine.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>On a collider the old active flag enables or disables the collider alone.</summary>
        public override bool active { get => enabled; set => enabled = value; }
    }

    /// <summary>A box at the object's position plus center, of the given size; rotation is ignored.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;

        internal bool Contains(Vector3 p)
        {
            for (int i = 0; i < 3; i++)
                if (p[i] < min[i] || p[i] > max[i]) return false;
            return true;
        }

        internal bool Overlaps(BoxCollider other)
        {
            for (int i = 0; i < 3; i++)
                if (min[i] >= other.max[i] || other.min[i] >= max[i]) return false;
            return true;
        }

        /// <summary>How far along the ray (direction of length 1) the box begins, or null.</summary>
        internal float? Entry(Vector3 origin, Vector3 direction)
        {
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(direction[i]) < 1e-9f)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) return null;
                    continue;
                }
                float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : null;
        }
    }

    /// <summary>Keeps the torques it is given; it takes part in no contact or ray.</summary>
    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float brakeTorque;
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126,
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public Vector3 velocity;

        /// <summary>The sum of all forces added so far.</summary>
        public Vector3 force;

        public void AddForce(Vector3 force) => this.force += force;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box on an active object along the ray; a box that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            direction = direction.normalized;
            foreach (var box in Engine.LiveBoxes().Where(b => !b.Contains(origin)))
            {
                float? distance = box.Entry(origin, direction);
                if (distance != null && (hitInfo.collider == null || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { distance = distance.Value, collider = box };
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) =>
            Raycast(origin, direction, out RaycastHit hit) && hit.distance <= maxDistance;
    }
}
