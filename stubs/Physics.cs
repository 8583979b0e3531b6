// Stand-in for the game engine's physics: axis-aligned boxes (centre at the position, size the
// localScale, rotation ignored), rigidbodies moved by their forces with no built-in gravity,
// push-out contacts with collision messages, and raycasts. Only the members that src/ uses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>Contacts of the last step: a rigidbody's collider and the collider it touches.</summary>
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Colliders() =>
            Engine.objects.Select(o => o.collider).Where(c => c != null && c.enabled).ToList();

        static float[] Min(Collider c) => Corner(c, -0.5f);
        static float[] Max(Collider c) => Corner(c, 0.5f);

        static float[] Corner(Collider c, float side)
        {
            Vector3 p = c.transform.position, s = c.transform.localScale;
            return new[] { p.x + side * s.x, p.y + side * s.y, p.z + side * s.z };
        }

        /// <summary>How deep the two boxes overlap on each axis; negative where they are apart.</summary>
        static float[] Overlap(Collider a, Collider b)
        {
            float[] amin = Min(a), amax = Max(a), bmin = Min(b), bmax = Max(b);
            return Enumerable.Range(0, 3).Select(i => Math.Min(amax[i], bmax[i]) - Math.Max(amin[i], bmin[i])).ToArray();
        }

        static bool Overlaps(float[] o) => o.All(d => d > 1e-5f);

        static float[] Get(Vector3 v) => new[] { v.x, v.y, v.z };

        static Vector3 Set(Vector3 v, int axis, float value) => new Vector3(
            axis == 0 ? value : v.x, axis == 1 ? value : v.y, axis == 2 ? value : v.z);

        /// <summary>
        /// Moves each rigidbody by its forces, pushes it out of the boxes it then overlaps (the
        /// deepest first) and sends OnCollisionExit, OnCollisionEnter and OnCollisionStay.
        /// </summary>
        internal static void Step(float dt)
        {
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach (Rigidbody body in Engine.objects.Select(o => o.rigidbody).Where(b => b != null).ToList())
            {
                body.velocity += body.force / body.mass * dt;
                body.force = new Vector3(0, 0, 0);
                Transform t = body.transform;
                t.position += body.velocity * dt;
                Collider own = body.collider;
                if (own == null || !own.enabled)
                {
                    continue;
                }
                List<Collider> others = Colliders().Where(c => c != own)
                    .OrderByDescending(c => Overlap(own, c).Aggregate(1f, (v, d) => v * Math.Max(d, 0))).ToList();
                foreach (Collider other in others)
                {
                    float[] o = Overlap(own, other);
                    if (!Overlaps(o))
                    {
                        continue;
                    }
                    int axis = Array.IndexOf(o, o.Min());
                    float sign = Get(t.position)[axis] >= Get(other.transform.position)[axis] ? 1 : -1;
                    t.position = Set(t.position, axis, Get(t.position)[axis] + sign * o[axis]);
                    body.velocity = Set(body.velocity, axis, 0);
                    now.Add((own, other));
                }
            }
            foreach ((Collider a, Collider b) in contacts.Where(p => !now.Contains(p)).ToList())
            {
                Send(a, b, "OnCollisionExit");
            }
            foreach ((Collider a, Collider b) in now)
            {
                Send(a, b, contacts.Contains((a, b)) ? "OnCollisionStay" : "OnCollisionEnter");
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Send(Collider a, Collider b, string message)
        {
            foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(s, message, b);
            }
            foreach (MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(s, message, a);
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.PositiveInfinity);

        /// <summary>
        /// The nearest box that the ray enters within distance; a box holding the ray's origin is
        /// skipped. The normal is that of the face entered.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = new RaycastHit();
            float[] o = Get(ray.origin), d = Get(ray.direction);
            foreach (Collider c in Colliders())
            {
                float[] lo = Min(c), hi = Max(c);
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                int axis = -1;
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0)
                    {
                        far = o[i] < lo[i] || o[i] > hi[i] ? float.NegativeInfinity : far;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    if (Math.Min(t1, t2) > near)
                    {
                        near = Math.Min(t1, t2);
                        axis = i;
                    }
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (axis < 0 || near < 0 || near > far || near > distance)
                {
                    continue;
                }
                distance = near;
                hit.collider = c;
                hit.normal = Set(new Vector3(0, 0, 0), axis, d[axis] > 0 ? -1 : 1);
            }
            return hit.collider != null;
        }
    }
}
