// Stand-in for the Unity engine (UnityEngine): 2D bodies, box colliders and the collision and trigger messages.
namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        internal bool grounded;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = velocity + (mode == ForceMode2D.Impulse ? force : force * Time.deltaTime);
        }
        // Rotation is not drawn here, so spin is not kept.
        public void AddTorque(float torque) { }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        // World box: min and max corners around the object's world position.
        internal void Bounds(Vector3 shift, out Vector2 min, out Vector2 max)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position + shift;
            Vector2 h = new Vector2(Mathf.Abs(size.x * s.x) / 2f, Mathf.Abs(size.y * s.y) / 2f);
            min = (Vector2)c - h;
            max = (Vector2)c + h;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; private set; }
        public Collision2D(GameObject other) { gameObject = other; }
    }
}
