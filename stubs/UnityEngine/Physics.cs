// Stand-in for the Unity engine's 2D physics: bodies and colliders held as values, and a raycast against collider boxes. No solver.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public float gravityScale = 1;

        public bool isKinematic;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Vector2 size = new Vector2(1, 1);
    }

    public class CapsuleCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (var o in Engine.objects)
            {
                var box = o.GetComponent<Collider2D>();
                if (box == null || !box.enabled || !o.alive || (layerMask & 1 << o.layer) == 0)
                {
                    continue;
                }
                // Every collider is tested as an axis-aligned box of its size, ignoring its shape
                // and rotation, unlike Unity, which casts against the real shape.
                float entry = Entry(origin, direction * distance, o.transform.position, box.size);
                if (entry < nearest)
                {
                    nearest = entry;
                    hit.collider = box;
                }
            }
            return hit;
        }

        // Where, from 0 to 1, the segment from p along d enters the box, or MaxValue if it misses it.
        static float Entry(Vector2 p, Vector2 d, Vector2 center, Vector2 size)
        {
            float enter = 0, exit = 1;
            Clip(p.x, d.x, center.x, size.x / 2, ref enter, ref exit);
            Clip(p.y, d.y, center.y, size.y / 2, ref enter, ref exit);
            return enter <= exit ? enter : float.MaxValue;
        }

        static void Clip(float p, float d, float center, float half, ref float enter, ref float exit)
        {
            if (d == 0)
            {
                exit = Math.Abs(p - center) <= half ? exit : -1;
                return;
            }
            float a = (center - half - p) / d, b = (center + half - p) / d;
            enter = Math.Max(enter, Math.Min(a, b));
            exit = Math.Min(exit, Math.Max(a, b));
        }
    }
}
