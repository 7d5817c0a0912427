// A plain stand-in for the Unity engine: bodies, box colliders and rays, only the members the
// scripts and the host call. Host.Frame moves the bodies and sends the contact messages.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    // An axis-aligned box of localScale around position.
    public class Collider : Component
    {
        public bool isTrigger;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            Vector3 s = (transform.localScale + other.transform.localScale) * 0.5f;
            return System.Math.Abs(d.x) < s.x && System.Math.Abs(d.y) < s.y && System.Math.Abs(d.z) < s.z;
        }

        /// <summary>
        /// Only point is filled here; in Unity the hit also carries distance, normal and the
        /// collider, and a ray whose origin lies inside the box hits at that origin here, whereas
        /// Unity reports no hit.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] center = { transform.position.x, transform.position.y, transform.position.z };
            float[] half = { transform.localScale.x / 2, transform.localScale.y / 2, transform.localScale.z / 2 };
            float near = 0, far = maxDistance;
            for (int i = 0; i < 3; ++i)
            {
                if (direction[i] == 0)
                {
                    if (System.Math.Abs(origin[i] - center[i]) > half[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (center[i] - half[i] - origin[i]) / direction[i];
                float t2 = (center[i] + half[i] - origin[i]) / direction[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
                if (near > far)
                {
                    return false;
                }
            }
            hitInfo.point = ray.origin + ray.direction * near;
            return true;
        }
    }

    public class Collision
    {
        // The other object of the contact.
        public GameObject gameObject;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }
}
