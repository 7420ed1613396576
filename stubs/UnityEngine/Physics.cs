// Stand-in for the Unity engine's physics, not the engine: bodies with gravity and velocity, boxes
// aligned with the axes, trigger and collision messages, and a ray cast.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;

        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        private static HashSet<(Collider, Collider)> sTouching = new HashSet<(Collider, Collider)>();

        internal static void Clear() => sTouching.Clear();

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            // Bodies move but are never pushed apart: overlapping bodies pass through each other,
            // where Unity resolves the contact.
            foreach (Rigidbody body in Engine.All<Rigidbody>().Where(b => !b.isKinematic))
            {
                if (body.useGravity)
                    body.velocity += new Vector3(0, -9.81f, 0) * dt;
                body.transform.position += body.velocity * dt;
                float speed = Vector3.Distance(body.angularVelocity, Vector3.zero);
                if (speed > 0)
                    body.transform.rotation = Quaternion.AngleAxis(speed * dt * 180f / Mathf.PI, body.angularVelocity) * body.transform.rotation;
            }

            List<Collider> colliders = Engine.All<Collider>();
            var touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!Overlap(a, b))
                        continue;
                    // Trigger messages go to any two overlapping colliders, even with no Rigidbody
                    // on either, unlike Unity, which needs a Rigidbody on at least one.
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && !Moves(a) && !Moves(b))
                        continue;
                    touching.Add((a, b));
                    bool first = !sTouching.Contains((a, b));
                    if (trigger)
                        Notify(a, b, first ? "OnTriggerEnter" : "OnTriggerStay");
                    else if (first)
                        Notify(a, b, "OnCollisionEnter");
                }
            foreach ((Collider a, Collider b) in sTouching)
                if (!touching.Contains((a, b)) && (a.isTrigger || b.isTrigger))
                    Notify(a, b, "OnTriggerExit");
            sTouching = touching;
        }

        private static bool Moves(Collider c) => c.GetComponent<Rigidbody>() is Rigidbody body && !body.isKinematic;

        private static void Notify(Collider a, Collider b, string message)
        {
            Engine.SendTo(a.gameObject, message, b);
            Engine.SendTo(b.gameObject, message, a);
        }

        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            // Every collider is treated as an unrotated box the size of its localScale, ignoring
            // parent scale, whereas a Unity BoxCollider uses its size, centre, rotation and lossy
            // scale.
            Vector3 size = (a.transform.localScale + b.transform.localScale) * 0.5f;
            return Mathf.Abs(d.x) < size.x && Mathf.Abs(d.y) < size.y && Mathf.Abs(d.z) < size.z;
        }

        // The nearest non-trigger box the ray enters; boxes that hold the origin are skipped.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = default;
            direction = direction.normalized;
            float nearest = float.MaxValue;
            foreach (Collider c in Engine.All<Collider>().Where(c => !c.isTrigger))
            {
                Vector3 min = c.transform.position - c.transform.localScale * 0.5f;
                Vector3 max = c.transform.position + c.transform.localScale * 0.5f;
                float enter = 0f, exit = float.MaxValue;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    inside &= origin[axis] > min[axis] && origin[axis] < max[axis];
                    if (Mathf.Abs(direction[axis]) < 1e-6f)
                    {
                        if (origin[axis] < min[axis] || origin[axis] > max[axis])
                            exit = -1f;
                        continue;
                    }
                    float t1 = (min[axis] - origin[axis]) / direction[axis], t2 = (max[axis] - origin[axis]) / direction[axis];
                    enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                    exit = System.Math.Min(exit, System.Math.Max(t1, t2));
                }
                if (inside || enter > exit || enter >= nearest)
                    continue;
                nearest = enter;
                hit.point = origin + direction * enter;
                hit.distance = enter;
            }
            return nearest < float.MaxValue;
        }
    }
}
