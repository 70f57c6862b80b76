// Stand-in for Unity's orthographic Camera and its physics: Physics.Raycast against 3D BoxColliders
// (axis-aligned, no rotation or scale) and the 2D boxes whose overlaps Engine turns into triggers.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// Unlike Unity, which returns the first enabled camera tagged MainCamera, this returns the
        /// first Camera found, with no tag or enabled check.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

        private float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (v.x - .5f) * 2f * orthographicSize * aspect, p.y + (v.y - .5f) * 2f * orthographicSize, p.z + v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 v)
        {
            return ViewportToWorldPoint(new Vector3(v.x / Screen.width, v.y / Screen.height, v.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 p = transform.position;
            return new Vector3(((w.x - p.x) / (2f * orthographicSize * aspect) + .5f) * Screen.width,
                ((w.y - p.y) / (2f * orthographicSize) + .5f) * Screen.height, w.z - p.z);
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>The nearest BoxCollider on a layer in the mask that the ray meets within distance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = distance;
            foreach (BoxCollider box in Engine.objects.Where(go => ((1 << go.layer) & layerMask) != 0).SelectMany(go => go.GetComponents<BoxCollider>()))
            {
                Vector3 c = box.transform.position;
                float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
                float[] min = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 };
                float[] max = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
                float enter = 0f, exit = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0f)
                    {
                        if (o[i] < min[i] || o[i] > max[i]) exit = -1f;
                        continue;
                    }
                    float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                // A ray starting inside a box gets enter 0 and hits that box here, whereas Unity's
                // Raycast does not detect colliders that contain its origin.
                if (enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x + offset.x - b.x - other.offset.x) < (size.x + other.size.x) / 2
                && Math.Abs(a.y + offset.y - b.y - other.offset.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Rigidbody2D : Component { }
}
