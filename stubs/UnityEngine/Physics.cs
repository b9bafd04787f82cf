// A plain stand-in for the Unity engine, not Unity: bodies and colliders, with no gravity and no collisions.
namespace UnityEngine
{
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        private Vector3 velocity;

        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;

        /// <summary>
        /// Unity divides the force by mass; this stub ignores mass.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;

        // Each frame a free body moves on at its velocity
        internal void Move()
        {
            if (!isKinematic && constraints != RigidbodyConstraints.FreezeAll)
            {
                transform.position += velocity * Time.deltaTime;
            }
        }
    }

    public class Collider : Component
    {
    }
}
