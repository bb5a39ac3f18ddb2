// Stand-in for Unity's engine: colliders, Rigidbody, joints, Physics.Raycast against collider bounds,
// LayerMask, and the per-frame trigger/collision messages found from overlapping world bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
                    if (rb != null)
                    {
                        return rb;
                    }
                }
                return null;
            }
        }

        internal virtual Bounds LocalBounds()
        {
            return new Bounds(Vector3.zero, Vector3.one);
        }

        // World axis-aligned bounds of the local shape.
        public Bounds bounds
        {
            get
            {
                Bounds lb = LocalBounds();
                Vector3 min = lb.min, max = lb.max;
                Bounds b = new Bounds(transform.TransformPoint(min), Vector3.zero);
                for (int i = 1; i < 8; i++)
                {
                    b.Encapsulate(transform.TransformPoint(new Vector3((i & 1) == 0 ? min.x : max.x, (i & 2) == 0 ? min.y : max.y, (i & 4) == 0 ? min.z : max.z)));
                }
                return b;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override Bounds LocalBounds()
        {
            return new Bounds(center, size);
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Bounds LocalBounds()
        {
            return new Bounds(Vector3.zero, Vector3.one * (radius * 2f));
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity = Vector3.zero;
        public bool isKinematic;

        public void Sleep()
        {
            velocity = Vector3.zero;
        }
    }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
        Rigidbody linked;
        Vector3 offset;
        Quaternion turn;

        // A free body keeps the pose it had in the connected body's frame when it was linked.
        internal void Follow()
        {
            if (connectedBody != linked)
            {
                linked = connectedBody;
                if (linked != null)
                {
                    offset = linked.transform.InverseTransformPoint(transform.position);
                    turn = Quaternion.Inverse(linked.transform.rotation) * transform.rotation;
                }
            }
            Rigidbody own = GetComponent<Rigidbody>();
            if (linked != null && own != null && !own.isKinematic)
            {
                transform.position = linked.transform.TransformPoint(offset);
                transform.rotation = linked.transform.rotation * turn;
            }
        }
    }

    public class CharacterJoint : Joint
    {
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody
        {
            get { return collider.attachedRigidbody; }
        }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int v)
        {
            LayerMask m = new LayerMask();
            m.value = v;
            return m;
        }

        // Named layers beyond Unity's built-in ones get the next free index on first use.
        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            if (i < 0 && names.Count < 32)
            {
                names.Add(layerName);
                i = names.Count - 1;
            }
            return i;
        }

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < names.Count ? names[layer] : "";
        }

        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string n in layerNames)
            {
                int l = NameToLayer(n);
                if (l >= 0)
                {
                    m |= 1 << l;
                }
            }
            return m;
        }
    }

    public static class Physics
    {
        static Dictionary<long, KeyValuePair<Collider, Collider>> contacts = new Dictionary<long, KeyValuePair<Collider, Collider>>();

        internal static void ResetState()
        {
            contacts.Clear();
        }

        static List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in EngineHost.LiveObjects())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is Collider && ((Collider)c).enabled && !c.destroyed)
                        {
                            list.Add((Collider)c);
                        }
                    }
                }
            }
            return list;
        }

        // Moves free rigidbodies by their velocity, then sends trigger and collision messages.
        internal static void Step()
        {
            foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
            {
                if (!rb.isKinematic && rb.velocity != Vector3.zero)
                {
                    rb.transform.position += rb.velocity * Time.deltaTime;
                }
            }
            foreach (Joint joint in Object.FindObjectsOfType<Joint>())
            {
                joint.Follow();
            }
            List<Collider> cols = Colliders();
            Dictionary<long, KeyValuePair<Collider, Collider>> now = new Dictionary<long, KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < cols.Count; i++)
            {
                Bounds bi = cols[i].bounds;
                Rigidbody ri = cols[i].attachedRigidbody;
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject || (ri != null && ri == b.attachedRigidbody) || !bi.Intersects(b.bounds))
                    {
                        continue;
                    }
                    if (a.instanceId > b.instanceId)
                    {
                        Collider t = a;
                        a = b;
                        b = t;
                    }
                    now[((long)a.instanceId << 32) | (uint)b.instanceId] = new KeyValuePair<Collider, Collider>(a, b);
                }
            }
            foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> p in now)
            {
                Collider a = p.Value.Key, b = p.Value.Value;
                bool was = contacts.ContainsKey(p.Key);
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a, b, was ? "OnTriggerStay" : "OnTriggerEnter");
                }
                else if (!was)
                {
                    Send(a, b, "OnCollisionEnter");
                }
            }
            foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> p in contacts)
            {
                Collider a = p.Value.Key, b = p.Value.Value;
                if (!now.ContainsKey(p.Key) && (a.isTrigger || b.isTrigger) && a && b)
                {
                    Send(a, b, "OnTriggerExit");
                }
            }
            contacts = now;
        }

        static void Send(Collider a, Collider b, string message)
        {
            Deliver(a, b, message);
            Deliver(b, a, message);
        }

        static void Deliver(Collider self, Collider other, string message)
        {
            object arg = other;
            if (message.StartsWith("OnCollision"))
            {
                Collision c = new Collision();
                c.collider = other;
                arg = c;
            }
            List<GameObject> targets = new List<GameObject> { self.gameObject };
            Rigidbody rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject)
            {
                targets.Add(rb.gameObject);
            }
            foreach (GameObject go in targets)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour && !c.destroyed)
                    {
                        EngineHost.CallMessage(c, message, arg, true);
                    }
                }
            }
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, maxDistance, layerMask);
        }

        // Nearest crossing of the ray with an enabled collider's world bounds on the masked layers.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            bool any = false;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                Bounds b = c.bounds;
                float tmin = 0f, tmax = maxDistance;
                int axis = -1;
                float sign = 0f;
                bool miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    float o = origin[k], dk = d[k], lo = b.min[k], hi = b.max[k];
                    if (Math.Abs(dk) < 1e-8f)
                    {
                        miss = o < lo || o > hi;
                        continue;
                    }
                    float t1 = (lo - o) / dk, t2 = (hi - o) / dk;
                    float s = -1f;
                    if (t1 > t2)
                    {
                        float t = t1;
                        t1 = t2;
                        t2 = t;
                        s = 1f;
                    }
                    if (t1 > tmin)
                    {
                        tmin = t1;
                        axis = k;
                        sign = s;
                    }
                    tmax = Math.Min(tmax, t2);
                    miss = tmin > tmax;
                }
                if (miss || (any && tmin >= hitInfo.distance))
                {
                    continue;
                }
                any = true;
                hitInfo.distance = tmin;
                hitInfo.point = origin + d * tmin;
                Vector3 n = Vector3.zero;
                if (axis >= 0)
                {
                    n[axis] = sign;
                }
                hitInfo.normal = n;
                hitInfo.collider = c;
            }
            return any;
        }
    }
}
