// Stand-in for Unity's engine: plain 2D physics with axis-aligned boxes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum CollisionDetectionMode2D { Discrete, Continuous }
    public enum RigidbodySleepMode2D { NeverSleep, StartAwake, StartAsleep }
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public Vector2 velocity;
        public float gravityScale = 1, mass = 1, angularDrag;
        public bool simulated = true, freezeRotation;
        /// <summary>
        /// collisionDetectionMode, sleepMode, angularDrag and freezeRotation are only stored here,
        /// since Step never reads them. Unity uses them in its simulation.
        /// </summary>
        public CollisionDetectionMode2D collisionDetectionMode;
        public RigidbodySleepMode2D sleepMode;
        public bool isKinematic
        {
            get => bodyType == RigidbodyType2D.Kinematic;
            set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
        }
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);
        internal bool Dynamic => simulated && bodyType == RigidbodyType2D.Dynamic;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; t is not null; t = t.p)
                {
                    var r = t.go.GetComponent<Rigidbody2D>();
                    if (r != null) return r;
                }
                return null;
            }
        }
        internal Vector2 Center => (Vector2)transform.position + offset;
        internal virtual Vector2 Half => Vector2.zero;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Half => size / 2;
    }

    public class SpringJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public Vector2 connectedAnchor;
        public float frequency = 1.5f, dampingRatio = 0.5f;
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other) => collider = other;
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider?.transform;
    }

    public static class Physics2D
    {
        internal static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

        static Collider2D[] Colliders() => Engine.Live<Collider2D>().Where(c => c.enabled).ToArray();

        // Only the zero-length case: every collider whose box holds the point.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            // direction and distance are ignored here. Unity's RaycastAll returns the colliders
            // hit along direction within distance.
            return Colliders().Where(c =>
            {
                Vector2 d = origin - c.Center, h = c.Half;
                return Mathf.Abs(d.x) <= h.x && Mathf.Abs(d.y) <= h.y;
            }).Select(c => new RaycastHit2D { collider = c }).ToArray();
        }

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (var j in Engine.Live<SpringJoint2D>())
            {
                var b = j.connectedBody;
                if (!j.enabled || b == null || !b.Dynamic || !b.go.Live) continue;
                float w = 2 * Mathf.PI * j.frequency;
                // Unity's spring acts on both bodies and keeps a rest distance. This stub pulls
                // only the connected body (plus its anchor) toward the joint's own position, with
                // zero rest length.
                Vector2 d = (Vector2)j.transform.position - ((Vector2)b.transform.position + j.connectedAnchor);
                b.velocity += (d * (w * w) - b.velocity * (2 * j.dampingRatio * w)) * dt;
            }
            foreach (var b in Engine.Live<Rigidbody2D>())
            {
                if (!b.simulated || b.bodyType == RigidbodyType2D.Static) continue;
                // Gravity is a fixed -9.81 times gravityScale here. Unity takes it from the
                // settable Physics2D.gravity.
                if (b.bodyType == RigidbodyType2D.Dynamic) b.velocity.y += -9.81f * b.gravityScale * dt;
                b.transform.position += new Vector3(b.velocity.x * dt, b.velocity.y * dt, 0);
            }

            var cols = Colliders();
            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < cols.Length; i++)
            {
                for (int k = i + 1; k < cols.Length; k++)
                {
                    Collider2D a = cols[i], c = cols[k];
                    Rigidbody2D ra = a.attachedRigidbody, rc = c.attachedRigidbody;
                    bool da = ra != null && ra.Dynamic, dc = rc != null && rc.Dynamic;
                    if ((ra is not null && ReferenceEquals(ra, rc)) || !(da || dc)) continue;
                    Vector2 d = a.Center - c.Center;
                    float ox = a.Half.x + c.Half.x - Mathf.Abs(d.x), oy = a.Half.y + c.Half.y - Mathf.Abs(d.y);
                    if (ox <= 0 || oy <= 0) continue;
                    bool trigger = a.isTrigger || c.isTrigger;
                    now[(a, c)] = trigger;
                    if (trigger) continue;
                    // Push the dynamic body (the first if both are) out along the axis of least penetration.
                    var body = da ? ra : rc;
                    if (!da) d = -d;
                    if (ox < oy)
                    {
                        float s = d.x >= 0 ? 1 : -1;
                        body.transform.position += new Vector3(s * ox, 0, 0);
                        if (body.velocity.x * s < 0) body.velocity.x = 0;
                    }
                    else
                    {
                        float s = d.y >= 0 ? 1 : -1;
                        body.transform.position += new Vector3(0, s * oy, 0);
                        if (body.velocity.y * s < 0) body.velocity.y = 0;
                    }
                }
            }
            var old = contacts;
            contacts = now;
            // Only Enter and Exit messages are sent here. Unity also sends Stay messages on each
            // step that a contact lasts.
            foreach (var p in now) if (!old.ContainsKey(p.Key)) Tell(p.Key, p.Value, "Enter2D");
            foreach (var p in old) if (!now.ContainsKey(p.Key)) Tell(p.Key, p.Value, "Exit2D");
        }

        static void Tell((Collider2D a, Collider2D b) p, bool trigger, string what)
        {
            if (trigger)
            {
                Engine.SendTo(p.a.go, "OnTrigger" + what, p.b);
                Engine.SendTo(p.b.go, "OnTrigger" + what, p.a);
            }
            else
            {
                Engine.SendTo(p.a.go, "OnCollision" + what, new Collision2D(p.b));
                Engine.SendTo(p.b.go, "OnCollision" + what, new Collision2D(p.a));
            }
        }
    }
}
