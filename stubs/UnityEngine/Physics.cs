// A plain stand-in for the engine's API, written from what the scripts call, so that they run
// without the engine. Colliders are axis-aligned boxes centred on their objects; it simulates
// nothing by itself: a host moves rigidbodies and sends the trigger messages.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = Vector3.one;
        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class BoxCollider : Collider { }

    public class CharacterController : Collider
    {
        // Moves by motion, not below the ground plane y = 0.
        public void Move(Vector3 motion)
        {
            var p = transform.position + motion;
            transform.position = new Vector3(p.x, Math.Max(p.y, 0), p.z);
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;

        public void AddForce(float x, float y, float z) => velocity += new Vector3(x, y, z) * (Time.deltaTime / mass);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collision
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest enabled collider in play that the ray enters; a box that holds the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            var ray = new Ray(origin, direction);
            foreach (var c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && c.gameObject.activeSelf && !c.bounds.Contains(origin)
                    && c.bounds.IntersectRay(ray, out var distance) && distance <= maxDistance)
                {
                    maxDistance = distance;
                    hit.collider = c;
                }
            return hit.collider != null;
        }
    }
}
