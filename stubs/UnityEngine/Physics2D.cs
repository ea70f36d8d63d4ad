// Stand-in for Unity (not Unity itself): box colliders and raycasts without a simulation. Engine sends
// OnTriggerEnter2D when two boxes start to overlap; IgnoreLayerCollision plays the collision matrix.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                // Rotation and offset play no part here, unlike Unity's BoxCollider2D, whose
                // bounds enclose the rotated box at its offset.
                return new Bounds(transform.position, new Vector3(size.x * Mathf.Abs(scale.x), size.y * Mathf.Abs(scale.y)));
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<int> ignored = new HashSet<int>();

        internal static int Pair(int a, int b) { return Math.Min(a, b) * 32 + Math.Max(a, b); }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore)
                ignored.Add(Pair(layer1, layer2));
            else
                ignored.Remove(Pair(layer1, layer2));
        }

        /// <summary>The nearest box on a layer in the mask that the ray meets within distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Vector2 d = direction / length;
            // A miss returns a null collider with distance float.MaxValue in this stub, whereas
            // Unity's empty hit has distance 0.
            RaycastHit2D best = new RaycastHit2D { distance = float.MaxValue };
            foreach (Collider2D c in Engine.objects.Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0)
                         .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled))
            {
                Bounds b = c.bounds;
                float near = 0f, far = distance;
                if (!Slab(origin.x, d.x, b.min.x, b.max.x, ref near, ref far) || !Slab(origin.y, d.y, b.min.y, b.max.y, ref near, ref far))
                    continue;
                if (near < best.distance)
                    best = new RaycastHit2D { collider = c, distance = near };
            }
            return best;
        }

        static bool Slab(float start, float step, float min, float max, ref float near, ref float far)
        {
            if (step == 0f)
                return start >= min && start <= max;
            float t1 = (min - start) / step, t2 = (max - start) / step;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
