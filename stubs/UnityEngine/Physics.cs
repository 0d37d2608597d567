// A plain stand-in for the engine's API, so that the scripts run without the engine.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        // An axis-aligned box of this size, centred on the object.
        public Vector3 size = new Vector3(1, 1, 1);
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
                if (c.enabled && c.gameObject.activeSelf && c.bounds.IntersectRay(ray, out var distance)
                    && distance > 0 && distance <= maxDistance)
                {
                    maxDistance = distance;
                    hit.collider = c;
                }
            return hit.collider != null;
        }
    }
}
