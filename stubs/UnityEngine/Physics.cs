// Stand-in for the Unity engine's physics state: colliders with bounds from their transform, rigidbodies, overlap queries.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Collider bounds here ignore rotation and treat a MeshCollider as a unit cube, and
    /// OverlapSphere tests those boxes, where Unity uses the rotated, real collider shapes.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual Vector3 LocalSize => Vector3.one;
        internal virtual Vector3 LocalCenter => Vector3.zero;
        public Bounds bounds
        {
            get
            {
                var s = Vector3.Scale(transform.lossyScale, LocalSize);
                return new Bounds(transform.TransformPoint(LocalCenter), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 LocalSize => size;
        internal override Vector3 LocalCenter => center;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override Vector3 LocalSize => Vector3.one * (2 * radius);
        internal override Vector3 LocalCenter => center;
    }

    public class MeshCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        public float angularDrag = 0.05f;
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Engine.AllObjects<Collider>(false).Where(c => c.enabled && c.bounds.SqrDistance(position) <= radius * radius).ToArray();
        }

        /// <summary>For runs and tests, as the stand-in simulates no joints: a joint of this object breaks under that force.</summary>
        public static void BreakJoint(GameObject go, float breakForce) => Engine.SendToObject(go, "OnJointBreak", breakForce);
    }
}
